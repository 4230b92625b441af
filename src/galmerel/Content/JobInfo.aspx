<%@ Page Language="C#" Inherits="CN_galmerel_Content_JobInfo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>职位信息</title></head>
<body>
<h3><%= jname %></h3>
<p>招聘人数：<%= jnum %></p>
<p>工作地点：<%= jadd %></p>
<p>截止日期：<%= jendtime %></p>
<p>职位描述：<%= jinfo %></p>
</body>
</html>
