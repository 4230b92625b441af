/*
 * Follows a video room through its life with the company, company2, person and admin accounts. A
 * company applies for a room for a position and edits or deletes the application; the
 * administrator approves it into a room, then closes, reopens, sends back or deletes it. Site's
 * Apply and Approve return the application id and the room id, which later steps pass in query
 * strings. Other tests check that a second pending application, a personal account and another
 * company are refused and leave the first company's data in place.
 */
using Xunit;
using static Site;

public class RoomTests
{
    [Fact]
    public async Task ApplicationIsListedChangedAndDeleted()
    {
        string room = Unique("房间");
        int id = await Apply(await AddPosition(Unique("职位")), room);
        // A fresh application shows as unreviewed in the company's list.
        Assert.Contains("未审核", await Get("company", "VideoHouseApplyManage.aspx"));
        string changed = Unique("新房间");
        string answer = await Post("company", "Content/VideoHouseApply.aspx?EidteID=" + id,
            new[] { "txtHouseName=" + changed, "dlHousePersonNum=30", "EBtnSubmit=修改" });
        Assert.Contains("修改房间信息成功", answer);
        // The success answer is a script that moves on to the list; Next follows it as a browser
        // would.
        string list = await Next("company", "Content/VideoHouseApply.aspx", answer);
        // The edited row must keep the same id and show the new name and the 30 chosen in
        // dlHousePersonNum.
        Assert.Equal(id, Number(list, changed + "</td>.*?<td>30</td>.*?EidteID=(\\d+)"));
        // The trailing "<" checks that no cell ends with the old name.
        Assert.DoesNotContain(room + "<", list);
        // Opening the manage page with ID deletes the application, so its own response no longer
        // lists it.
        Assert.DoesNotContain(changed, await Get("company", "VideoHouseApplyManage.aspx?ID=" + id));
    }

    [Fact]
    public async Task ApplicationIsRefusedForPendingPositionAndPersonalUser()
    {
        int jid = await AddPosition(Unique("职位"));
        await Apply(jid, Unique("房间"));
        // The position already has an application under review, so a second one is refused.
        Assert.Contains("该房间正在审核中", await Post("company", "Content/VideoHouseApply.aspx",
            new[] { "txtHouseName=" + Unique("房间"), "Position=" + jid, "dlHousePersonNum=5", "EBtnSubmit=申请" }));
        // A personal account is refused as soon as it opens the apply page.
        Assert.Contains("您没有申请或修改视频房间权限", await Get("person", "Content/VideoHouseApply.aspx"));
    }

    [Fact]
    public async Task AnotherCompanysApplicationAndRoomAreNotChangedOrDeleted()
    {
        string room = Unique("房间"), other = Unique("房间");
        int id = await Apply(await AddPosition(Unique("职位")), room);
        int rid = await Approve(await Apply(await AddPosition(Unique("职位")), other), other);
        // company2 tries to delete the company's application and room by id, and each attempt must
        // be refused.
        Assert.Contains("您没有权限删除此视频房间", await Get("company2", "VideoHouseApplyManage.aspx?ID=" + id));
        Assert.Contains("您没有权限删除此视频房间", await Get("company2", "CompanyHouseManage.aspx?ID=" + rid));
        Assert.Contains("您没有权限修改此视频房间", await Post("company2", "Content/VideoHouseEdit.aspx",
            new[] { "rid=" + rid, "txtHouseName=" + Unique("房间"), "dlHousePersonNum=5", "EBtnSubmit=修改" }));
        // company2 has no position that could have a room, then one
        Assert.Contains("没有可申请视频房间的职位", await Post("company2", "Content/VideoHouseApply.aspx",
            new[] { "txtHouseName=" + Unique("房间"), "dlHousePersonNum=5", "EBtnSubmit=申请" }));
        int jid = await AddPosition(Unique("职位"), "company2");
        // Even with a position of its own, company2 cannot point rid at the company's application.
        Assert.Contains("您没有权限修改此视频房间", await Post("company2", "Content/VideoHouseApply.aspx",
            new[] { "rid=" + id, "txtHouseName=" + Unique("房间"), "Position=" + jid, "dlHousePersonNum=5", "EBtnSubmit=申请" }));
        // Deleting company2's position must not touch the company's records, which the two lists
        // below confirm.
        await Get("company2", "Position/PositionManage.aspx?menu=del&ID=" + jid);
        Assert.Contains(room, await Get("company", "VideoHouseApplyManage.aspx"));
        Assert.Contains(other, await Get("company", "CompanyHouseManage.aspx"));
    }

    [Fact]
    public async Task ApprovedRoomIsListedWithEnterLinkAndLeavesTheApplyList()
    {
        string job = Unique("职位"), room = Unique("房间");
        int jid = await AddPosition(job);
        int rid = await Approve(await Apply(jid, room), room);
        // Approval takes the application off the administrator's verify list.
        Assert.DoesNotContain(room, await Get("admin", "Content/VideoHouseVerify.aspx"));
        string rooms = await Get("company", "CompanyHouseManage.aspx");
        // Newlines are stripped so the pattern reads one line. It expects the room name, position
        // name, reviewed status and an enter link carrying both ids, in that order.
        Assert.Matches(room + "</td><td>" + job + "</td>.*?已审核.*?VideoChat.aspx\\?Rid=" + rid + "&Jid=" + jid, rooms.Replace("\n", ""));
        // A position that has a room is no longer offered on the apply page.
        Assert.DoesNotContain(job, await Get("company", "Content/VideoHouseApply.aspx"));
        await Get("company", "Position/PositionManage.aspx?menu=del&ID=" + jid);
        // The room outlives its position.
        Assert.Contains(room, await Get("company", "CompanyHouseManage.aspx"));
    }

    [Fact]
    public async Task ApprovingWhenThePositionHasARoomIsRefused()
    {
        // an application that is gone reads as an empty one (no position, no company): the first approval opens
        // a room for it, the second finds that room
        await Get("admin", "Content/VideoHouseVerify.aspx?menu=open&id=999999");
        Assert.Contains("审核失败！该职位已开设房间", await Get("admin", "Content/VideoHouseVerify.aspx?menu=open&id=999999"));
    }

    [Fact]
    public async Task AdministratorClosesOpensAndSendsBackARoom()
    {
        string room = Unique("房间");
        int rid = await Approve(await Apply(await AddPosition(Unique("职位")), room), room);
        // Closing a room flips its action link to open, and opening flips it back to close. The
        // closing quote pins the id, so 12 does not also match 123.
        Assert.Contains("menu=open&id=" + rid + "\"", await Get("admin", "Content/GalmerelHouse.aspx?menu=close&id=" + rid));
        Assert.Contains("menu=close&id=" + rid + "\"", await Get("admin", "Content/GalmerelHouse.aspx?menu=open&id=" + rid));
        // Sending a room back removes it from the room list. It also returns the application to
        // the verify list and to unreviewed in the company's list.
        Assert.DoesNotContain(room, await Get("admin", "Content/GalmerelHouse.aspx?menu=reok&id=" + rid));
        Assert.Contains(room, await Get("admin", "Content/VideoHouseVerify.aspx"));
        Assert.Contains("未审核", await Get("company", "VideoHouseApplyManage.aspx"));
    }

    [Fact]
    public async Task AdministratorDeletesApplicationAndRoom()
    {
        string room = Unique("房间"), other = Unique("房间");
        int rid = await Approve(await Apply(await AddPosition(Unique("职位")), room), room);
        // Each delete action is checked through the list that action returns.
        Assert.DoesNotContain(room, await Get("admin", "Content/GalmerelHouse.aspx?menu=del&id=" + rid));
        int id = await Apply(await AddPosition(Unique("职位")), other);
        Assert.DoesNotContain(other, await Get("admin", "Content/VideoHouseVerify.aspx?menu=del&id=" + id));
    }

    [Fact]
    public async Task CompanyChangesAndDeletesItsRoom()
    {
        string room = Unique("房间"), changed = Unique("新房间");
        int rid = await Approve(await Apply(await AddPosition(Unique("职位")), room), room);
        string answer = await Post("company", "Content/VideoHouseEdit.aspx?EidteID=" + rid,
            new[] { "txtHouseName=" + changed, "dlHousePersonNum=5", "EBtnSubmit=修改" });
        Assert.Contains("修改房间信息成功", answer);
        // Next follows the redirect after the edit; the row must keep the room id and show 5
        // people.
        Assert.Equal(rid, Number(await Next("company", "Content/VideoHouseEdit.aspx", answer), changed + "</td>.*?<td>5</td>.*?EidteID=(\\d+)"));
        // A GET with ID deletes the room, so the company's list no longer shows it.
        Assert.DoesNotContain(changed, await Get("company", "CompanyHouseManage.aspx?ID=" + rid));
    }

    [Fact]
    public async Task CompanyIsRefusedByAdministratorPages()
    {
        // Each administrator page refuses a company account with the same message.
        Assert.Contains("管理员不存在或未登录", await Get("company", "Content/VideoHouseVerify.aspx"));
        Assert.Contains("管理员不存在或未登录", await Get("company", "Content/GalmerelHouse.aspx"));
        Assert.Contains("管理员不存在或未登录", await Get("company", "Content/VideoVerify.aspx"));
    }
}
