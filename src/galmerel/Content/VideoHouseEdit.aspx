<%@ Page Language="C#" Inherits="ASP.CN_galmerel_Content_VideoHouseEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>视频房间</title></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="Hidd" runat="server" />
<h3>修改视频房间</h3>
<p>房间名称：<asp:TextBox ID="txtHouseName" runat="server" />
<asp:RequiredFieldValidator ID="RFHouseName" runat="server" ControlToValidate="txtHouseName" ErrorMessage="请输入房间名称" /></p>
<p>面试职位：<asp:DropDownList ID="Position" runat="server" /></p>
<p>房间人数：<asp:DropDownList ID="dlHousePersonNum" runat="server">
<asp:ListItem Value="5">1-5人</asp:ListItem><asp:ListItem Value="10">6-10人</asp:ListItem><asp:ListItem Value="30">11-30人</asp:ListItem>
</asp:DropDownList></p>
<asp:Button ID="EBtnSubmit" runat="server" Text="修改" OnClick="EBtnSubmit_Click" />
</form>
</body>
</html>
