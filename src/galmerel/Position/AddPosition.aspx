<%@ Page Language="C#" Inherits="CN_galmerel_Position_AddPosition" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>职位</title></head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="txtTitle" runat="server" /></h3>
<p>职位名称：<asp:TextBox ID="Jname" runat="server" /></p>
<p>招聘人数：<asp:TextBox ID="Jnum" runat="server" /></p>
<p>工作地点：<asp:TextBox ID="Jadd" runat="server" /></p>
<p>截止日期：<asp:TextBox ID="Jendtime" runat="server" /></p>
<p>职位描述：<asp:TextBox ID="Jinfo" runat="server" TextMode="MultiLine" /></p>
<asp:Button ID="EBtnSubmit" runat="server" Text="提交" OnClick="EBtnSubmit_Click" />
</form>
</body>
</html>
