<%@ Page Language="C#" Inherits="CN_galmerel_Position_PositionManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>职位管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="AddPosition.aspx">添加职位</a></p>
<ZL:ExGridView ID="gvCard" runat="server" AutoGenerateColumns="false" OnPageIndexChanging="gvCard_PageIndexChanging">
<Columns>
<asp:BoundField HeaderText="职位名称" DataField="Jname" />
<asp:BoundField HeaderText="招聘人数" DataField="Jnum" />
<asp:BoundField HeaderText="工作地点" DataField="Jadd" />
<asp:BoundField HeaderText="截止日期" DataField="Jendtime" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="AddPosition.aspx?PositionID=<%# Eval("Jid") %>">修改</a>
<a href="../Content/JobInfo.aspx?ID=<%# Eval("Jid") %>">查看</a>
<a href="?menu=del&amp;ID=<%# Eval("Jid") %>">删除</a>
</ItemTemplate></asp:TemplateField>
</Columns>
</ZL:ExGridView>
<p>每页显示 <asp:TextBox ID="txtPage" runat="server" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" /> 条</p>
</form>
</body>
</html>
