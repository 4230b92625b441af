/*
 * Uploads, edits, approves and deletes videos through the AddVideo, CompanyVideo and VideoVerify
 * pages as the company, person and admin accounts. Upload posts a title, a description and a file.
 * UploadedVideo does this as the company and reads the new video's id from its edit link. The
 * tests check file type and size limits, that edits keep the id, that other users are refused,
 * that personal uploads stay off the company list, and that a few plain pages render.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static Site;

public class VideoTests
{
    static async Task<string> Upload(string user, string path, string title, string fileName, byte[] file)
    {
        // The file, when given, is sent as FileUpload1; btnUpload names the button that submits
        // the form.
        return await Post(user, path, new[] { "txtVn=" + title, "txtVd=视频简介", "btnUpload=上传" }, fileName, file);
    }

    static async Task<int> UploadedVideo(string title)
    {
        Assert.Contains("上传成功", await Upload("company", "Content/AddVideo.aspx", title, "a.mp4", new byte[] { 0, 0, 0, 24 }));
        // The id is read from the row's AddVideo.aspx?ID= link, the same page that edits the
        // video.
        return Number(await Get("company", "CompanyVideo.aspx"), title + "</td>.*?AddVideo.aspx\\?ID=(\\d+)");
    }

    [Fact]
    public async Task UploadedVideoIsListedAndServed()
    {
        string title = Unique("宣传片");
        // The content ends with the title, so the served file can only match this upload.
        byte[] bytes = Encoding.ASCII.GetBytes("....ftypmp42" + title);
        Assert.Contains("上传成功", await Upload("company", "Content/AddVideo.aspx", title, "intro.MP4", bytes));
        // The upload was named .MP4, but the list must link a lowercase .mp4 under video/ with a
        // name made of digits.
        Match url = Regex.Match(await Get("company", "CompanyVideo.aspx"), title + "</td>.*?/CN/galmerel/(video/\\d+\\.mp4)", RegexOptions.Singleline);
        // Fetching that path must return exactly the bytes that were sent.
        Assert.Equal(Encoding.ASCII.GetString(bytes), await Get("company", url.Groups[1].Value));
    }

    [Fact]
    public async Task WrongExtensionAndOversizeAreRefused()
    {
        string bad = Unique("坏"), big = Unique("大");
        Assert.Contains("上传文件格式不正确", await Upload("company", "Content/AddVideo.aspx", bad, "a.exe", new byte[10]));
        // 10240 * 1024 + 1 = 10,485,761 bytes, one byte over 10 MiB; the 10-byte .exe above fails
        // on its type instead.
        Assert.Contains("文件大小超过限定文件大小", await Upload("company", "Content/AddVideo.aspx", big, "a.mp4", new byte[10240 * 1024 + 1]));
        // Neither refused upload may appear in the list.
        string list = await Get("company", "CompanyVideo.aspx");
        Assert.DoesNotContain(bad, list);
        Assert.DoesNotContain(big, list);
    }

    [Fact]
    public async Task ChangeWithoutAndWithAFileKeepsTheVideo()
    {
        int vid = await UploadedVideo(Unique("宣传片"));
        string title = Unique("新标题");
        // Without a file the edit reports a change, and the row keeps its id with the new title
        // and description.
        Assert.Contains("修改成功", await Post("company", "Content/AddVideo.aspx?ID=" + vid, new[] { "txtVn=" + title, "txtVd=新简介", "btnUpload=上传" }));
        Assert.Equal(vid, Number(await Get("company", "CompanyVideo.aspx"), title + "</td><td>新简介</td>.*?ID=(\\d+)"));
        title = Unique("新文件");
        // With a file, even of another type, the same id now shows the .flv file.
        Assert.Contains("上传成功", await Upload("company", "Content/AddVideo.aspx?ID=" + vid, title, "b.flv", new byte[] { 1, 2 }));
        Assert.Equal(vid, Number(await Get("company", "CompanyVideo.aspx"), title + "</td>.*?\\.flv.*?ID=(\\d+)"));
    }

    [Fact]
    public async Task AnotherUsersVideoIsNotChanged()
    {
        string title = Unique("宣传片");
        int vid = await UploadedVideo(title);
        Assert.Contains("您没有权限修改此视频", await Post("person", "Content/AddVideo.aspx?ID=" + vid, new[] { "txtVn=" + Unique("标题"), "txtVd=简介", "btnUpload=上传" }));
        // The person is refused both with and without a file, and the company's title stays in
        // place.
        Assert.Contains("您没有权限修改此视频", await Upload("person", "Content/AddVideo.aspx?ID=" + vid, Unique("标题"), "c.mp4", new byte[] { 5 }));
        Assert.Contains(title, await Get("company", "CompanyVideo.aspx"));
    }

    [Fact]
    public async Task PersonalUploadIsNotACompanyVideo()
    {
        string title = Unique("简历");
        Assert.Contains("上传成功", await Upload("person", "Content/AddVideo.aspx", title, "me.mp4", new byte[] { 3 }));
        // A personal upload succeeds yet stays off the company list, while still reaching the
        // administrator's verify list.
        Assert.DoesNotContain(title, await Get("person", "CompanyVideo.aspx"));
        Assert.Contains(title, await Get("admin", "Content/VideoVerify.aspx"));
    }

    [Fact]
    public async Task AdministratorApprovesAndDeletesVideos()
    {
        string title = Unique("宣传片");
        int vid = await UploadedVideo(title);
        Assert.Matches(title + "</td>.*?待审核", (await Get("admin", "Content/VideoVerify.aspx")).Replace("\n", ""));
        // ok= approves the video and del= deletes it, and each is checked through the page it
        // returns.
        Assert.Matches(title + "</td>.*?审核通过</td>", (await Get("admin", "Content/VideoVerify.aspx?ok=" + vid)).Replace("\n", ""));
        Assert.Contains(title, await Get("company", "CompanyVideo.aspx"));
        Assert.DoesNotContain(title, await Get("admin", "Content/VideoVerify.aspx?del=" + vid));
    }

    [Fact]
    public async Task PlainPagesAnswerASignedInUser()
    {
        // Each page only has to answer a signed-in person with its expected text.
        Assert.Contains("面试邀请", await Get("person", "Content/Invite.aspx"));
        Assert.Contains("formGuide", await Get("person", "Content/GalmerelGuid.aspx"));
        Assert.Contains("面试房间", await Get("person", "Content/InterViewHouse.aspx?ViewID=1"));
    }
}
