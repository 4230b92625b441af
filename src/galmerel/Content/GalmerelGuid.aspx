<%@ Page Language="C#" Inherits="ASP.CN_galmerel_Content_GalmerelGuid" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>视频面试指南</title></head>
<body>
<form id="formGuide" runat="server">
<h3>视频面试指南</h3>
<ol>
<li>企业发布职位，为职位申请视频房间，等待管理员审核。</li>
<li>审核通过后，企业在视频房间管理中进入房间。</li>
<li>企业与个人都可上传视频，视频经管理员审核后发布。</li>
</ol>
</form>
</body>
</html>
