/*
 * Shows the logged-in user's video rooms, selected by ComapnyID equal to their user ID, in a grid
 * of ten rows per page. On the first load, a non-empty ID query value deletes that room after its
 * owner is compared with the user, and then the list is rebuilt. Bind picks the page from a posted
 * DropDownList1 value or the CurrentPage query value. GetStatus, GetJobname and Geturllink are
 * called per row to turn stored values into display text and an entry link whose target depends on
 * the room's Ristrue flag and the user's group.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ZoomLa.BLL;
using ZoomLa.Common;
using ZoomLa.Model;

public partial class CN_galmerel_CompanyHouseManage : System.Web.UI.Page
{
    /// <summary>
    /// Shared by the delete step, the list query and Geturllink, which reads each room by its ID.
    /// </summary>
    B_VideoHouse vll = new B_VideoHouse();
    B_User buser = new B_User();
    B_VJobInfo jll = new B_VJobInfo();
    B_Group gll = new B_Group();
    protected void Page_Load(object sender, EventArgs e)
    {

        function.SetPageNoCache();
        buser.CheckIsLogin();//效验是否登录
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["ID"]))
            {
                // Compares the room's ComapnyID with the logged-in user's ID before the delete
                // below.
                if (vll.GetSelect(Convert.ToInt32(Request.QueryString["ID"])).ComapnyID != buser.GetLogin().UserID)
                {
                    function.WriteErrMsg("您没有权限删除此视频房间");
                }
                vll.GetDelete(Convert.ToInt32(Request.QueryString["ID"]));
                Response.Write("<script>alert('删除成功！');</script>");
            }
            int i = buser.GetLogin().UserID;
            // The list holds only rows whose ComapnyID equals the current user's ID.
            DataTable dd = vll.Select_Where("ComapnyID=" + i.ToString(), "*", "");
            Bind(dd);
            if (dd != null)
            {
                dd.Dispose();
            }
        }

    }
    /// <summary>
    /// Binds one page of the table through a PagedDataSource rather than the grid's own paging. For
    /// example, CurrentPage=3 gives PageIndex 3 and CurrentPageIndex 2, which shows rows 21 to 30.
    /// </summary>
    private void Bind(DataTable dd)
    {
        int page;
        // A posted DropDownList1 value takes precedence over the query string. Convert.ToInt32 of
        // a null string returns 0, so a missing value ends up as page 1, while non-numeric text
        // throws.
        if (Request.Form["DropDownList1"] != null)
        {
            page = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            page = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        int PageIndex = page;
        // Zero or negative page numbers are clamped to the first page.
        if (PageIndex <= 0)
        {
            PageIndex = 1;
        }
        DataTable dtt = dd;
        PagedDataSource objpds2 = new PagedDataSource();
        objpds2.DataSource = dtt.DefaultView;
        objpds2.AllowPaging = true;
        objpds2.PageSize = 10;
        objpds2.CurrentPageIndex = PageIndex - 1;
        this.gvCard.DataSource = objpds2;
        this.gvCard.DataBind();
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Maps "0" and "1" to their status labels. Any other value, including null, gives an empty
    /// string.
    /// </summary>
    protected string GetStatus(string status)
    {
        string str = "";
        switch (status)
        {
            case "0":
                str = "未审核";
                break;
            case "1":
                str = "已审核";
                break;
            default:
                break;
        }
        return str;
    }

    protected string GetJobname(string jobid)
    {
        int id = DataConverter.CLng(jobid);
        string str = jll.GetSelect(id).Jname;
        return str;
    }

    /// <summary>
    /// Builds the per-row entry link. A room with Ristrue other than 1 always gets grey, unlinked
    /// text. In a group whose CompanyGroup is 1, only the room's owner gets a VideoChat.aspx link.
    /// Users in any other group get a VideoChatClient.aspx link. Both links carry the room ID and
    /// its RJob value.
    /// </summary>
    protected string Geturllink(string rid)
    {
        int id = DataConverter.CLng(rid);
        M_VideoHouse vinfo = vll.GetSelect(id);
        if (vll.GetSelect(id).Ristrue == 1)
        {
            if (gll.GetByID(buser.GetLogin().GroupID).CompanyGroup == 1)
            {
                if (buser.GetLogin().UserID == vinfo.ComapnyID)
                {
                    return " <a href=\"../Flex/VideoChat.aspx?Rid=" + rid + "&Jid=" + vinfo.RJob + "\">进入房间</a>";
                }
                else
                {
                    return "<font color=#ccccc>进入房间</font>";
                }
            }
            else
            {
                return " <a href=\"../Flex/VideoChatClient.aspx?Rid=" + rid + "&Jid=" + vinfo.RJob + "\">进入房间</a>";
            }
        }
        else
        {
            return "<font color=#ccccc>进入房间</font>";
        }
    }
    /// <summary>
    /// Stores the new grid page index, repeats the login check and rebuilds the list. The page
    /// shown is still chosen by Bind from the form or query values.
    /// </summary>
    protected void gvCard_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        this.gvCard.PageIndex = e.NewPageIndex;
        function.SetPageNoCache();
        buser.CheckIsLogin();//效验是否登录
        // Paging events arrive on a postback, so this delete branch runs only if IsPostBack is
        // false.
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["ID"]))
            {
                vll.GetDelete(Convert.ToInt32(Request.QueryString["ID"]));
                Response.Write("<script>alert('删除成功！');</script>");
            }
        }
        int i = buser.GetLogin().UserID;
        DataTable dd = vll.Select_Where("ComapnyID=" + i.ToString(), "*", "");
        Bind(dd);
    }
}
