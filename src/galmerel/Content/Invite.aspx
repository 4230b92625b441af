<%@ Page Language="C#" Inherits="CN_galmerel_Content_Invite" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>面试邀请</title></head>
<body>
<h3>面试邀请</h3>
<p>企业邀请您参加视频面试，请在约定时间进入视频房间。</p>
</body>
</html>
