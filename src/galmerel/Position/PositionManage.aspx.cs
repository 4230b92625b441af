/*
 * Lists the logged-in user's job postings, selected by JSclass equal to their user ID, in a paged
 * grid. When the query has menu=del, the job given by ID is deleted if the user owns it, along
 * with every video room application whose RJob is that job. Because nothing checks IsPostBack,
 * this runs on each request that carries the query. Page_Load and every event handler reload the
 * list and call Bind, which takes the page number and page size from form or query values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
 
using ZoomLa.BLL;
using ZoomLa.Common;
using ZoomLa.Model;



public partial class CN_galmerel_Position_PositionManage : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_VJobInfo vll = new B_VJobInfo();
    M_VJobInfo vinfo = new M_VJobInfo();
    B_VideoInfo ill = new B_VideoInfo();
    M_VideoInfo iinfo = new M_VideoInfo();
    B_VideoHouseApply vpp = new B_VideoHouseApply();
    B_VideoHouse hll = new B_VideoHouse();
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        M_UserInfo mu = buser.GetLogin();
        if (mu.IsNull)
            Response.Redirect("Login.aspx");
        if (Request.QueryString["menu"] != null)
        {
            string menu = Request.QueryString["menu"];
            switch (menu)
            {
                case "del":
                    int id = DataConverter.CLng(Request.QueryString["ID"]);
                    // A job owned by someone else is left alone, and the list is shown unchanged.
                    if (vll.GetSelect(id).JSclass != mu.UserID)
                        break;
                    this.vll.GetDelete(id);
                    // Applications referring to the deleted job are removed with it. Rows in the
                    // video house table are not touched here.
                    this.vpp.Delete_Where("RJob=" + id);
                    break;
            }
        }
        int i = buser.GetLogin().UserID;
        DataTable dd = vll.SelByField("JSclass", i.ToString());
        Bind(dd);

    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {

        int i = buser.GetLogin().UserID;
        DataTable dd = vll.SelByField("JSclass", i.ToString());
        Bind(dd);
    }
    /// <summary>
    /// Page number: a posted DropDownList1 takes precedence over the CurrentPage query, and a
    /// missing or non-positive value becomes 1. Page size: a query txtPage is applied first and a
    /// posted txtPage replaces it. With neither, the PagedDataSource default of 10 holds. For
    /// example, txtPage=20 and CurrentPage=2 give CurrentPageIndex 1, which shows rows 21 to 40.
    /// </summary>
    private void Bind(DataTable dd)
    {
        int page;
        if(Request.Form["DropDownList1"]!=null)
        {
            page = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            page = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        int PageIndex = page;
        if (PageIndex <= 0)
        {
            PageIndex = 1;
        }
        DataTable dtt = dd;
        PagedDataSource objpds2 = new PagedDataSource();
        objpds2.DataSource = dtt.DefaultView;
        objpds2.AllowPaging = true;
        if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
        {
            objpds2.PageSize = Convert.ToInt32(Request.QueryString["txtPage"]);
        }
        if (Request.Form["txtPage"] != null && Request.Form["txtPage"] != "")
        {
            objpds2.PageSize = Convert.ToInt32(Request.Form["txtPage"]);
        }
        objpds2.CurrentPageIndex = PageIndex - 1;
        this.gvCard.DataSource = objpds2;
        this.gvCard.DataBind();

    }

    /// <summary>
    /// Rebinds with the new page size. Bind does not read ViewState["page"], so the page number
    /// still comes from the form or query.
    /// </summary>
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
         int i = buser.GetLogin().UserID;
        DataTable dd = vll.SelByField("JSclass", i.ToString());
         ViewState["page"] = "1";
        Bind(dd);
    }
    /// <summary>
    /// Repeats Page_Load's login check, delete handling and rebinding. The page shown comes from
    /// Bind's form or query values, not from e.NewPageIndex.
    /// </summary>
    protected void gvCard_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        buser.CheckIsLogin();
        M_UserInfo mu = buser.GetLogin();
        if (mu.IsNull)
            Response.Redirect("Login.aspx");
        if (Request.QueryString["menu"] != null)
        {
            string menu = Request.QueryString["menu"];
            switch (menu)
            {
                case "del":
                    int id = DataConverter.CLng(Request.QueryString["ID"]);
                    if (vll.GetSelect(id).JSclass != mu.UserID)
                        break;
                    this.vll.GetDelete(id);
                    this.vpp.Delete_Where("RJob=" + id);
                    break;

            }
        }
        int i = buser.GetLogin().UserID;
        DataTable dd = vll.SelByField("JSclass", i.ToString());

        Bind(dd);
    }
}
