<%@ Page Language="C#" Inherits="ASP.CN_galmerel_Content_AddVideo" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>上传视频</title></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="Hidd" runat="server" />
<h3><asp:Label ID="txtTitle" runat="server" Text="上传视频" /></h3>
<p>视频文件：<asp:FileUpload ID="FileUpload1" runat="server" /></p>
<p>视频名称：<asp:TextBox ID="txtVn" runat="server" />
<asp:RequiredFieldValidator ID="RFVn" runat="server" ControlToValidate="txtVn" ErrorMessage="请输入视频名称" /></p>
<p>视频简介：<asp:TextBox ID="txtVd" runat="server" TextMode="MultiLine" /></p>
<asp:Button ID="btnUpload" runat="server" Text="上传" OnClick="btnUpload_Click" />
</form>
</body>
</html>
