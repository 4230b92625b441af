<%@ Page Language="C#" Inherits="ASP.CN_galmerel_Content_GalmerelHouse" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>视频房间</title></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="Hidd" runat="server" />
<ZL:ExGridView ID="gvCard" runat="server" AutoGenerateColumns="false" OnPageIndexChanging="gvCard_PageIndexChanging">
<Columns>
<asp:BoundField HeaderText="房间名称" DataField="Rname" />
<asp:TemplateField HeaderText="面试职位"><ItemTemplate><%# Getjobname(Eval("RJob").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><%# Getbotton(Eval("Rid").ToString()) %>
<a href="?menu=del&amp;id=<%# Eval("Rid") %>">删除</a> <a href="?menu=reok&amp;id=<%# Eval("Rid") %>">取消审核</a>
</ItemTemplate></asp:TemplateField>
</Columns>
</ZL:ExGridView>
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
</form>
</body>
</html>
