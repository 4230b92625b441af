/*
 * Drives the position pages as the company, person and admin accounts through Site's helpers. It
 * checks that a position can be added, paged, edited, deleted together with its room applications,
 * and kept from other users.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Site;

public class PositionTests
{
    /// <summary>
    /// A page size of 100 keeps every position the tests add on the first page of the list.
    /// </summary>
    const string List = "Position/PositionManage.aspx?txtPage=100";

    [Fact]
    public async Task AddedPositionIsListedAndShown()
    {
        string name = Unique("前端工程师");
        int id = await AddPosition(name);
        string info = await Get("company", "Content/JobInfo.aspx?ID=" + id);
        Assert.Contains(name, info);
        Assert.Contains("北京", info);
    }

    [Fact]
    public async Task PageSizeComesFromTxtPage()
    {
        // Two new positions guarantee at least two rows, so a page size of 1 must show exactly one
        // PositionID link.
        await AddPosition(Unique("职位"));
        await AddPosition(Unique("职位"));
        Assert.Single(Regex.Matches(await Get("company", "Position/PositionManage.aspx?txtPage=1"), "PositionID="));
    }

    [Fact]
    public async Task EditChangesThatPosition()
    {
        int id = await AddPosition(Unique("职位"));
        // Counted before the edit, so the later count shows that the edit changed the row in place
        // rather than adding one.
        int rows = Regex.Matches(await Get("company", List), "PositionID=").Count;
        string name = Unique("后端工程师");
        Assert.Contains("操作成功", await Post("company", "Position/AddPosition.aspx?PositionID=" + id,
            new[] { "Jname=" + name, "Jnum=5", "Jadd=上海", "Jendtime=2027-02-28", "Jinfo=新描述", "EBtnSubmit=提交" }));
        string list = await Get("company", List);
        Assert.Equal(id, Number(list, name + "</td>.*?PositionID=(\\d+)"));
        Assert.Equal(rows, Regex.Matches(list, "PositionID=").Count);
        Assert.Contains("上海", await Get("company", "Content/JobInfo.aspx?ID=" + id));
    }

    [Fact]
    public async Task DeleteRemovesPositionAndItsApplications()
    {
        string name = Unique("职位"), room = Unique("房间");
        int id = await AddPosition(name);
        await Apply(id, room);
        // The delete request's own response must already lack the position, and the position's
        // room application must be gone too.
        Assert.DoesNotContain(name, await Get("company", "Position/PositionManage.aspx?txtPage=100&menu=del&ID=" + id));
        Assert.DoesNotContain(room, await Get("company", "VideoHouseApplyManage.aspx"));
    }

    [Fact]
    public async Task AnotherUsersPositionIsNotChangedOrDeleted()
    {
        string name = Unique("职位");
        int id = await AddPosition(name);
        Assert.Contains("您没有权限修改此职位", await Post("person", "Position/AddPosition.aspx?PositionID=" + id,
            new[] { "Jname=" + Unique("职位"), "Jnum=1", "Jadd=上海", "Jendtime=2027-02-28", "Jinfo=描述", "EBtnSubmit=提交" }));
        // The person's delete answer is not checked; only the company's list afterwards shows that
        // the position survived.
        await Get("person", "Position/PositionManage.aspx?menu=del&ID=" + id);
        Assert.Contains(name, await Get("company", List));
    }

    [Fact]
    public async Task NameNotInUserTableIsRefused()
    {
        // The admin account must get the refusal and no form to submit.
        string page = await Get("admin", "Position/AddPosition.aspx");
        Assert.Contains("用户不存在或未登录", page);
        Assert.DoesNotContain("EBtnSubmit", page);
    }
}
