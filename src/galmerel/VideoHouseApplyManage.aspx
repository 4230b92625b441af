<%@ Page Language="C#" Inherits="ASP.CN_galmerel_VideoHouseApplyManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>视频房间申请</title></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="Hidd" runat="server" />
<p><a href="Content/VideoHouseApply.aspx">申请视频房间</a></p>
<table border="1">
<tr><th>房间名称</th><th>面试职位</th><th>房间人数</th><th>状态</th><th>申请时间</th><th>操作</th></tr>
<asp:Repeater ID="gvCard" runat="server"><ItemTemplate>
<tr><td><%# Eval("Rname") %></td><td><%# GetJobname(Eval("RJob").ToString()) %></td><td><%# Eval("RMaxSize") %></td>
<td><%# GetStatus(Eval("Ristrue").ToString()) %></td><td><%# Eval("Addtime") %></td>
<td><a href="Content/VideoHouseApply.aspx?EidteID=<%# Eval("Rid") %>">修改</a> <a href="?ID=<%# Eval("Rid") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>共<asp:Label ID="Allnum" runat="server" />条 <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
<asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页 每页<asp:Label ID="pagess" runat="server" />条
转到<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />页</p>
</form>
</body>
</html>
