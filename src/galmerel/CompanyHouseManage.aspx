<%@ Page Language="C#" Inherits="CN_galmerel_CompanyHouseManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>视频房间管理</title></head>
<body>
<form id="form1" runat="server">
<ZL:ExGridView ID="gvCard" runat="server" AutoGenerateColumns="false" OnPageIndexChanging="gvCard_PageIndexChanging">
<Columns>
<asp:BoundField HeaderText="房间名称" DataField="Rname" />
<asp:TemplateField HeaderText="面试职位"><ItemTemplate><%# GetJobname(Eval("RJob").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="房间人数" DataField="RMaxSize" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("Ristrue").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><%# Geturllink(Eval("Rid").ToString()) %>
<a href="Content/VideoHouseEdit.aspx?EidteID=<%# Eval("Rid") %>">修改</a> <a href="?ID=<%# Eval("Rid") %>">删除</a>
</ItemTemplate></asp:TemplateField>
</Columns>
</ZL:ExGridView>
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
</form>
</body>
</html>
