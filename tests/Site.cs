using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The site that "./run.sh test" serves, used as a browser would, signed in as a stand-in account (password = name).</summary>
static class Site
{
    const string Root = "http://127.0.0.1:8080/CN/galmerel/";
    /// <summary>
    /// One client serves every request. Parallel runs are turned off because the tests share
    /// accounts and site data.
    /// </summary>
    static readonly HttpClient Http = new HttpClient();

    public static async Task<string> Get(string user, string path)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, Root + path);
        return await Send(user, request);
    }

    /// <summary>Loads the page, then submits its form: its hidden fields (unless given), the given "name=value" fields and, if given, a file as FileUpload1.</summary>
    public static async Task<string> Post(string user, string path, string[] fields, string fileName = null, byte[] file = null)
    {
        var form = new MultipartFormDataContent();
        // Hidden fields such as view state come from a fresh GET of the same page so the postback
        // is accepted. A field given by the caller replaces the hidden one of that name.
        foreach (Match input in Regex.Matches(await Get(user, path), "<input type=\"hidden\"[^>]*>"))
            if (!fields.Any(field => field.StartsWith(Attribute(input.Value, "name") + "=")))
                form.Add(new StringContent(WebUtility.HtmlDecode(Attribute(input.Value, "value"))), Attribute(input.Value, "name"));
        foreach (string field in fields)
            form.Add(new StringContent(field.Substring(field.IndexOf('=') + 1)), field.Substring(0, field.IndexOf('=')));
        if (file != null)
            form.Add(new ByteArrayContent(file), "FileUpload1", fileName);
        return await Send(user, new HttpRequestMessage(HttpMethod.Post, Root + path) { Content = form });
    }

    /// <summary>The number in the first group of pattern, matched across lines.</summary>
    public static int Number(string html, string pattern)
    {
        // Singleline lets ".*?" span the line breaks between table cells.
        Match m = Regex.Match(html, pattern, RegexOptions.Singleline);
        Assert.True(m.Success, "no match for " + pattern);
        return int.Parse(m.Groups[1].Value);
    }

    public static string Unique(string prefix)
    {
        // Eight hex characters of a new GUID keep names from different runs apart. That lets
        // Contains checks match only this test's rows.
        return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    public static async Task<int> AddPosition(string name, string user = "company")
    {
        Assert.Contains("操作成功", await Post(user, "Position/AddPosition.aspx",
            new[] { "Jname=" + name, "Jnum=3", "Jadd=北京", "Jendtime=2027-01-31", "Jinfo=职位描述", "EBtnSubmit=提交" }));
        // This relies on the new name's row coming before the first PositionID link that follows
        // it.
        return Number(await Get(user, "Position/PositionManage.aspx?txtPage=100"), name + "</td>.*?PositionID=(\\d+)");
    }

    /// <summary>The company applies for a room for its position jid; returns the application's id.</summary>
    public static async Task<int> Apply(int jid, string room)
    {
        string answer = await Post("company", "Content/VideoHouseApply.aspx",
            new[] { "txtHouseName=" + room, "Position=" + jid, "dlHousePersonNum=10", "EBtnSubmit=申请" });
        Assert.Contains("申请房间成功", answer);
        return Number(await Next("company", "Content/VideoHouseApply.aspx", answer), room + "</td>.*?EidteID=(\\d+)");
    }

    /// <summary>The administrator approves the application; returns the room's id.</summary>
    public static async Task<int> Approve(int application, string room)
    {
        Assert.Contains("审核通过成功", await Get("admin", "Content/VideoHouseVerify.aspx?menu=open&id=" + application));
        return Number(await Get("admin", "Content/GalmerelHouse.aspx"), room + "</td>.*?menu=del&amp;id=(\\d+)");
    }

    /// <summary>The page that the answer's script goes on to (location.href), opened as the browser would.</summary>
    public static async Task<string> Next(string user, string path, string answer)
    {
        // The target is resolved against the page's URL, then Root is cut off because Get adds it
        // back. For example, "Content/VideoHouseApply.aspx" with target "VideoHouseApply.aspx?x=1"
        // gives "Content/VideoHouseApply.aspx?x=1".
        string target = Regex.Match(answer, "location.href='([^']*)'").Groups[1].Value;
        return await Get(user, new Uri(new Uri(Root + path), target).AbsoluteUri.Substring(Root.Length));
    }

    static string Attribute(string tag, string name)
    {
        // The leading space keeps "name" from matching the tail of a longer attribute name.
        return Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value;
    }

    static async Task<string> Send(string user, HttpRequestMessage request)
    {
        // Basic authentication, with the account name used as both user and password.
        request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + user)));
        HttpResponseMessage response = await Http.SendAsync(request);
        string body = await response.Content.ReadAsStringAsync();
        // A non-success status fails the test and shows the status, the URL and the page body.
        Assert.True(response.IsSuccessStatusCode, (int)response.StatusCode + " " + request.RequestUri + "\n" + body);
        return body;
    }
}
