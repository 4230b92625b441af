<%@ Page Language="C#" Inherits="ASP.CN_galmerel_Content_VideoVerify" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>视频审核</title></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="Hidd" runat="server" />
<ZL:ExGridView ID="gvCard" runat="server" AutoGenerateColumns="false" OnPageIndexChanging="gvCard_PageIndexChanging">
<Columns>
<asp:BoundField HeaderText="视频名称" DataField="VidTitle" />
<asp:TemplateField HeaderText="视频"><ItemTemplate><a href="<%# Eval("VideoUrl") %>">观看</a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("State").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="?ok=<%# Eval("Vid") %>">审核通过</a> <a href="?del=<%# Eval("Vid") %>">删除</a>
</ItemTemplate></asp:TemplateField>
</Columns>
</ZL:ExGridView>
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
</form>
</body>
</html>
