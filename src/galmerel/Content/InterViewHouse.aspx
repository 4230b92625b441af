<%@ Page Language="C#" Inherits="ASP.CN_galmerel_Content_InterViewHouse" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>面试房间</title></head>
<body>
<form id="form1" runat="server">
<h3>面试房间</h3>
<p>姓名：<%= UserName %></p>
<p>性别：<%= UserSex %></p>
<p>年龄：<%= UserAge %></p>
</form>
</body>
</html>
