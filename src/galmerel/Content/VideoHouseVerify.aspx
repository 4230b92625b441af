<%@ Page Language="C#" Inherits="CN_galmerel_Content_VideoHouseVerify" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>视频房间审核</title></head>
<body>
<form id="form1" runat="server">
<ZL:ExGridView ID="gvCard" runat="server" AutoGenerateColumns="false" OnPageIndexChanging="gvCard_PageIndexChanging">
<Columns>
<asp:BoundField HeaderText="房间名称" DataField="Rname" />
<asp:TemplateField HeaderText="面试职位"><ItemTemplate><%# Getjobname(Eval("RJob").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="企业" DataField="ComapnyID" />
<asp:BoundField HeaderText="房间人数" DataField="RMaxSize" />
<asp:BoundField HeaderText="申请时间" DataField="Addtime" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="?menu=open&amp;id=<%# Eval("Rid") %>">审核通过</a> <a href="?menu=del&amp;id=<%# Eval("Rid") %>">删除</a>
</ItemTemplate></asp:TemplateField>
</Columns>
</ZL:ExGridView>
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
</form>
</body>
</html>
