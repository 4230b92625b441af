<%@ Page Language="C#" Inherits="ASP.CN_galmerel_CompanyVideo" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>企业视频</title></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="Hidd" runat="server" />
<p><a href="Content/AddVideo.aspx">上传视频</a></p>
<ZL:ExGridView ID="gvVideo" runat="server" AutoGenerateColumns="false" OnPageIndexChanging="gvVideo_PageIndexChanging">
<Columns>
<asp:BoundField HeaderText="视频名称" DataField="VidTitle" />
<asp:BoundField HeaderText="视频简介" DataField="Vinfo" />
<asp:TemplateField HeaderText="视频"><ItemTemplate><a href="<%# Eval("VideoUrl") %>">观看</a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="上传时间" DataField="Uploadtime" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="Content/AddVideo.aspx?ID=<%# Eval("Vid") %>">修改</a></ItemTemplate></asp:TemplateField>
</Columns>
</ZL:ExGridView>
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
</form>
</body>
</html>
