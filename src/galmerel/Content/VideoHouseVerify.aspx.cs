/*
 * Lets a signed-in administrator review video room applications. On the first request, a menu
 * query value of open turns the application given by id into a video room and deletes the
 * application, but only when no room exists yet for the same job and company; del just deletes the
 * application. Either action writes a script that shows an alert and sends the browser to another
 * page. Processing then continues, and every remaining application is bound to the grid, ten per
 * page. gvCard_PageIndexChanging runs the same steps on postback.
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
using Controls;
 

public partial class CN_galmerel_Content_VideoHouseVerify :System.Web.UI.Page
{
    B_VideoHouseApply vll = new B_VideoHouseApply();
    M_VideoHouseApply vinfo=new M_VideoHouseApply ();
    B_Admin badmin = new B_Admin();
    B_VJobInfo Jll = new B_VJobInfo();
    B_VideoHouse house = new B_VideoHouse();
    
    protected void Page_Load(object sender, EventArgs e)
    {

        badmin.CheckIsLogin();
        if (!IsPostBack)
        {
            if (Request.QueryString["menu"] != null)
            {
                string menu = Request.QueryString["menu"];
                int id = DataConverter.CLng(Request.QueryString["id"]);
                M_VideoHouseApply vol = vll.GetSelect(id);
            
                switch (menu)
                {
                    case "open":
                        // The filter is built from the application's RJob and ComapnyID, and a
                        // room is created only when it matches no rows.
                        if (house.Select_Where("RJob=" + vol.RJob + " and ComapnyID=" + vol.ComapnyID, "*", "").Rows.Count == 0)
                        {
                            M_VideoHouse vinfo = new M_VideoHouse();
                            vinfo.Addtime = vol.Addtime;
                            vinfo.ComapnyID = vol.ComapnyID;
                            // The new room copies the application's fields, with Expires and
                            // Ristrue fixed at 1.
                            vinfo.Expires = 1;
                            vinfo.Ristrue = 1;
                            vinfo.RJob = vol.RJob;
                            vinfo.RMaxSize = vol.RMaxSize;
                            vinfo.RMinSize = vol.RMinSize;
                            vinfo.Rname = vol.Rname;
                            vinfo.Rusernum = vol.Rusernum;
                            vinfo.Dredgetime = vol.Dredgetime;
                            house.GetInsert(vinfo);
                            // The application is removed only after the room is inserted, so an
                            // approved request leaves the pending list.
                            vll.GetDelete(id);
                            // The alert and redirect happen in the browser, so processing on the
                            // server still continues to the binding below.
                            Response.Write("<script>alert('审核通过成功');location.href='GalmerelHouse.aspx';</script>");
                        }
                        else
                        {
                            Response.Write("<script>alert('审核失败！该职位已开设房间');location.href='VideoHouseVerify.aspx';</script>");
                        }
                        break;
                    case "del":
                        vll.GetDelete(id);
                        Response.Write("<script>alert('删除成功!');location.href='VideoHouseVerify.aspx';</script>");
                        break;
                    default:
                        break;
                }
            }
            DataTable dd = vll.Select_All();
            Bind(dd);
            if (dd != null)
            {
                // The table is disposed only after Bind, which has already handed its rows to the
                // grid through DataBind.
                dd.Dispose();
            }

        }
    }


    /// <summary>
    /// Called with a job id as text, this converts it with DataConverter.CLng and returns that
    /// job's Jname.
    /// </summary>
    protected string Getjobname(string jobid)
    {
        int id = DataConverter.CLng(jobid);
        M_VJobInfo Jinfo =  Jll.GetSelect(id);
        return Jinfo.Jname;
    }

    private void Bind(DataTable dd)
    {
        // The page number comes from the posted DropDownList1 value when present, otherwise from
        // the CurrentPage query value; Convert.ToInt32 gives 0 for a missing value.
        int page;
        if (Request.Form["DropDownList1"] != null)
        {
            page = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            page = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        int PageIndex = page;
        // Zero or negative page numbers fall back to the first page, so a request without a page
        // number shows page 1.
        if (PageIndex <= 0)
        {
            PageIndex = 1;
        }
        DataTable dtt = dd;
        PagedDataSource objpds2 = new PagedDataSource();
        objpds2.DataSource = dtt.DefaultView;
        objpds2.AllowPaging = true;
        objpds2.PageSize = 10;
        // Pages are one-based in the request and zero-based here: CurrentPage=3 gives index 2,
        // which holds rows 21 to 30 of the view.
        objpds2.CurrentPageIndex = PageIndex - 1;
        this.gvCard.DataSource = objpds2;
        this.gvCard.DataBind();

    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void gvCard_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // This records the new grid page, then repeats the menu handling with the query values of
        // the current URL before rebinding.
        this.gvCard.PageIndex = e.NewPageIndex;

                string menu = Request.QueryString["menu"];
                int id = DataConverter.CLng(Request.QueryString["id"]);
                M_VideoHouseApply vol = vll.GetSelect(id);
        switch (menu)
        {
            case "open":
                if (house.Select_Where("RJob=" + vol.RJob + " and ComapnyID=" + vol.ComapnyID, "*", "").Rows.Count == 0)
                {
                    M_VideoHouse vinfo = new M_VideoHouse();
                    vinfo.Addtime = vol.Addtime;
                    vinfo.ComapnyID = vol.ComapnyID;
                    vinfo.Expires = 1;
                    vinfo.Ristrue = 1;
                    vinfo.RJob = vol.RJob;
                    vinfo.RMaxSize = vol.RMaxSize;
                    vinfo.RMinSize = vol.RMinSize;
                    vinfo.Rname = vol.Rname;
                    vinfo.Rusernum = vol.Rusernum;
                    vinfo.Dredgetime = vol.Dredgetime;
                    house.GetInsert(vinfo);
                    vll.GetDelete(id);
                    Response.Write("<script>alert('审核通过成功');location.href='GalmerelHouse.aspx';</script>");
                }
                else
                {
                    Response.Write("<script>alert('审核失败！该职位已开设房间');location.href='VideoHouseVerify.aspx';</script>");
                }
                break;
            case "del":
                vll.GetDelete(id);
                Response.Write("<script>alert('删除成功!');location.href='VideoHouseVerify.aspx';</script>");
                break;
            default:
                break;
        }
        DataTable dd = vll.Select_All();
        Bind(dd);
    }
}
