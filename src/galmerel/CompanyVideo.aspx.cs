/*
 * Lists the logged-in user's videos in a paged grid. Page_Load and the grid's page-change handler
 * each check the login, query the videos whose ComapnyID equals the user's UserID, and pass the
 * table to Bind. Bind wraps the table in a PagedDataSource of ten rows and binds it to gvVideo. It
 * takes the page number from the posted DropDownList1 value or, failing that, from the CurrentPage
 * query value.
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
    public class CN_galmerel_CompanyVideo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.HiddenField Hidd;
        
        protected global::Controls.ExGridView gvVideo;
        
        protected ZoomLa.BLL.B_User buser = new ZoomLa.BLL.B_User();
        
        protected ZoomLa.BLL.B_VideoInfo bll = new ZoomLa.BLL.B_VideoInfo();
        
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
            buser.CheckIsLogin();
            ZoomLa.Model.M_UserInfo mu = buser.GetLogin();
            // Response.Redirect with only a URL ends the response, so no listing is built for a
            // visitor without a login.
            if (mu.IsNull) {
                Response.Redirect("Login.aspx");
            }
            if (!IsPostBack) {
                System.Data.DataTable dt = bll.Select_Where(("ComapnyID=" + buser.GetLogin().UserID), "*", "");
                Bind(dt);
                if ((dt != null)) {
                    dt.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Expects a non-null table, since it reads dt.DefaultView. A missing DropDownList1 and a
        /// missing CurrentPage both reach Convert.ToInt32(null), which is 0, and are raised to page
        /// 1. A non-numeric value makes Convert.ToInt32 throw.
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
            // Page numbers are 1-based and the index is 0-based: CurrentPage=3 gives index 2,
            // which with PageSize 10 shows rows 21 to 30.
            objpds.CurrentPageIndex = (currentpage - 1);
            gvVideo.DataSource = objpds;
            gvVideo.DataBind();
        }
        
        protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e) {
        }
        
        protected void gvVideo_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
            gvVideo.PageIndex = e.NewPageIndex;
            buser.CheckIsLogin();
            ZoomLa.Model.M_UserInfo mu = buser.GetLogin();
            if (mu.IsNull) {
                Response.Redirect("Login.aspx");
            }
            if (IsPostBack) {
                System.Data.DataTable dt = bll.Select_Where(("ComapnyID=" + buser.GetLogin().UserID), "*", "");
                Bind(dt);
            }
        }
    }
}
