/*
 * Lets a logged-in admin manage approved video houses. On the first load, a menu query value
 * together with an id acts on one house. The open and close actions set Expires to 1 or 0, del
 * deletes the house, and reok inserts a copy as an unapproved application and then deletes the
 * house. Each action writes a script that alerts and then navigates to a URL without the menu
 * value, so reloading that page does not repeat it. The page then lists houses with Ristrue=1,
 * highest Rid first, ten per page through Bind. Getbotton builds the open or close link for a
 * house, and Getjobname looks up a job's name.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Caching;
using System.Web.Management;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using ZoomLa.BLL;
using ZoomLa.Common;
using ZoomLa.Components;

namespace ASP {
    public class CN_galmerel_Content_GalmerelHouse : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.HiddenField Hidd;
        
        protected global::Controls.ExGridView gvCard;
        
        private ZoomLa.BLL.B_VideoHouse bnvh = new ZoomLa.BLL.B_VideoHouse();
        
        private ZoomLa.Model.M_VideoHouse mnvh = new ZoomLa.Model.M_VideoHouse();
        
        private ZoomLa.BLL.B_VideoHouseApply yll = new ZoomLa.BLL.B_VideoHouseApply();
        
        private ZoomLa.BLL.B_VJobInfo Jll = new ZoomLa.BLL.B_VJobInfo();
        
        private ZoomLa.BLL.B_Admin badmin = new ZoomLa.BLL.B_Admin();
        
        /// <summary>
        /// Profile and ApplicationInstance give typed access to the request's profile and
        /// application instance.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            badmin.CheckIsLogin();
            if (!IsPostBack) {
                // The action runs before the list is queried, so the grid already reflects the
                // change. The script written here comes ahead of the rendered page in the
                // response.
                if ((Request.QueryString["menu"] != null)) {
                    string vid = Request.QueryString["id"];
                    string menu = Request.QueryString["menu"];
                    // CLng gives 0 for a missing or non-numeric id, so the lookup then uses id 0.
                    ZoomLa.Model.M_VideoHouse mv = bnvh.GetSelect(ZoomLa.Common.DataConverter.CLng(vid));
                    if ((menu != null)) {
                        // Expires is the flag Getbotton reads: 1 shows a close link and anything
                        // else an open link.
                        if ((menu == "open")) {
                            mv.Expires = 1;
                            bnvh.GetUpdate(mv);
                            Response.Write("<script>alert(\'开启成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                        }
                        else {
                            if ((menu == "close")) {
                                mv.Expires = 0;
                                bnvh.GetUpdate(mv);
                                Response.Write("<script>alert(\'关闭成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                            }
                            else {
                                if ((menu == "del")) {
                                    bnvh.GetDelete(mv.Rid);
                                    Response.Write("<script>alert(\'删除成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                                }
                                else {
                                    if ((menu == "reok")) {
                                        // The copy takes the house's name, job, size limits, times
                                        // and ComapnyID. Its Expires and Ristrue are set to 0, and
                                        // the house's Rid is not copied.
                                        ZoomLa.Model.M_VideoHouseApply mvha = new ZoomLa.Model.M_VideoHouseApply();
                                        mvha.Addtime = mv.Addtime;
                                        mvha.ComapnyID = mv.ComapnyID;
                                        mvha.Expires = 0;
                                        mvha.Ristrue = 0;
                                        mvha.RJob = mv.RJob;
                                        mvha.RMaxSize = mv.RMaxSize;
                                        mvha.RMinSize = mv.RMinSize;
                                        mvha.Rname = mv.Rname;
                                        mvha.Dredgetime = mv.Dredgetime;
                                        mvha.Rusernum = mv.Rusernum;
                                        yll.GetInsert(mvha);
                                        bnvh.GetDelete(ZoomLa.Common.DataConverter.CLng(vid));
                                        // Unlike the other actions, this one sends the browser to
                                        // VideoHouseVerify.aspx afterwards.
                                        Response.Write("<script>alert(\'取消审核成功!\');location.href=\'VideoHouseVerify.aspx\';</script>");
                                    }
                                }
                            }
                        }
                    }
                }
                System.Data.DataTable ds = bnvh.Select_Where("Ristrue=1", "*", "Rid desc");
                // Bind reads DefaultView, so it is only called with a table.
                if (ds != null) {
                    Bind(ds);
                    ds.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the toggle link for house rid and looks the house up on each call. For rid "7"
        /// with Expires 1, it returns a close link to GalmerelHouse.aspx?menu=close&amp;id=7; for
        /// any other Expires, it returns an open link. A non-numeric rid is looked up as 0.
        /// </summary>
        protected string Getbotton(string rid) {
            int ck = ZoomLa.Common.DataConverter.CLng(rid);
            ZoomLa.Model.M_VideoHouse mr = bnvh.GetSelect(ck);
            if ((mr.Expires == 1)) {
                string htmlstring = ("<a href=\"GalmerelHouse.aspx?menu=close&id=" + (rid + "\">关闭</a>&nbsp;&nbsp;"));
                return htmlstring;
            }
            else {
                string htmlstring1 = ("<a href=\"GalmerelHouse.aspx?menu=open&id=" + (rid + "\" >开启</a>&nbsp;&nbsp;"));
                return htmlstring1;
            }
        }

        /// <summary>
        /// Converts jobid with CLng, loads that job and returns its Jname.
        /// </summary>
        protected string Getjobname(string jobid) {
            int JobID = ZoomLa.Common.DataConverter.CLng(jobid);
            ZoomLa.Model.M_VJobInfo mvj = Jll.GetSelect(JobID);
            return (mvj.Jname);
        }

        /// <summary>
        /// Shows one 10-row page of the table. The page comes from the posted DropDownList1, else
        /// from the CurrentPage query value. Values that are missing or at most 0 become page 1, so
        /// CurrentPage=2 gives index 1 and rows 11 to 20. A non-numeric value makes Convert.ToInt32
        /// throw.
        /// </summary>
        private void Bind(System.Data.DataTable dd) {
            int currentpage;
            if (!(Request.Form["DropDownList1"] == null)) {
                currentpage = System.Convert.ToInt32(Request.Form["DropDownList1"]);
            }
            else {
                currentpage = System.Convert.ToInt32(Request.QueryString["CurrentPage"]);
            }
            if ((currentpage <= 0)) {
                currentpage = 1;
            }
            System.Data.DataTable dt = dd;
            System.Web.UI.WebControls.PagedDataSource objpds = new System.Web.UI.WebControls.PagedDataSource();
            objpds.DataSource = dt.DefaultView;
            objpds.AllowPaging = true;
            objpds.PageSize = 10;
            objpds.CurrentPageIndex = (currentpage - 1);
            gvCard.DataSource = objpds;
            gvCard.DataBind();
        }

        protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e) {
        }

        protected void txtPage_TextChanged(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Sets the grid's PageIndex to the new index, checks the admin login again, and queries
        /// and binds the approved houses again.
        /// </summary>
        protected void gvCard_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
            gvCard.PageIndex = e.NewPageIndex;
            badmin.CheckIsLogin();
            if (!IsPostBack) {
                if ((Request.QueryString["menu"] != null)) {
                    string vid = Request.QueryString["id"];
                    string menu = Request.QueryString["menu"];
                    ZoomLa.Model.M_VideoHouse mv = bnvh.GetSelect(ZoomLa.Common.DataConverter.CLng(vid));
                    if ((menu != null)) {
                        if ((menu == "open")) {
                            mv.Expires = 1;
                            bnvh.GetUpdate(mv);
                            Response.Write("<script>alert(\'开启成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                        }
                        else {
                            if ((menu == "close")) {
                                mv.Expires = 0;
                                bnvh.GetUpdate(mv);
                                Response.Write("<script>alert(\'关闭成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                            }
                            else {
                                if ((menu == "del")) {
                                    bnvh.GetDelete(mv.Rid);
                                    Response.Write("<script>alert(\'删除成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                                }
                                else {
                                    if ((menu == "reok")) {
                                        ZoomLa.Model.M_VideoHouseApply mvha = new ZoomLa.Model.M_VideoHouseApply();
                                        mvha.Addtime = mv.Addtime;
                                        mvha.ComapnyID = mv.ComapnyID;
                                        mvha.Expires = 0;
                                        mvha.Ristrue = 0;
                                        mvha.RJob = mv.RJob;
                                        mvha.RMaxSize = mv.RMaxSize;
                                        mvha.RMinSize = mv.RMinSize;
                                        mvha.Rname = mv.Rname;
                                        mvha.Dredgetime = mv.Dredgetime;
                                        mvha.Rusernum = mv.Rusernum;
                                        yll.GetInsert(mvha);
                                        bnvh.GetDelete(ZoomLa.Common.DataConverter.CLng(vid));
                                        Response.Write("<script>alert(\'取消审核成功!\');location.href=\'VideoHouseVerify.aspx\';</script>");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The list is queried again on every page change, with the same filter and order as
            // Page_Load.
            System.Data.DataTable ds = bnvh.Select_Where("Ristrue=1", "*", "Rid desc");
            Bind(ds);
        }
    }
}
