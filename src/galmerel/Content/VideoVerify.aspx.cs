/*
 * Lets a logged-in admin review uploaded videos. On the first load, an ok query value marks that
 * video approved by setting State to 1; when ok is absent, a del value deletes the video. The page
 * then lists all videos ten per page through Bind. GetStatus turns a State value into its label.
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
    public class CN_galmerel_Content_VideoVerify : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.HiddenField Hidd;
        
        protected global::Controls.ExGridView gvCard;
        
        /// <summary>
        /// mnvi starts as an empty model and is replaced by the loaded video when an approval runs.
        /// </summary>
        private ZoomLa.BLL.B_VideoInfo bnvi = new ZoomLa.BLL.B_VideoInfo();
        
        private ZoomLa.Model.M_VideoInfo mnvi = new ZoomLa.Model.M_VideoInfo();
        
        private ZoomLa.BLL.B_Admin badmin = new ZoomLa.BLL.B_Admin();
        
        protected void Page_Load(object sender, System.EventArgs e) {
            badmin.CheckIsLogin();
            if (!IsPostBack) {
                // ok takes precedence: when both values are present, only the approval runs. A
                // non-numeric id makes Convert.ToInt32 throw a FormatException.
                if (!string.IsNullOrEmpty(Request.QueryString["ok"])) {
                    mnvi = bnvi.GetSelect(System.Convert.ToInt32(Request.QueryString["ok"]));
                    mnvi.State = 1;
                    bnvi.GetUpdate(mnvi);
                    // The alert does not navigate away, so the action's query value stays in the
                    // address.
                    Response.Write("<script>alert(\'审核通过\');</script>");
                }
                else {
                    if (!string.IsNullOrEmpty(Request.QueryString["del"])) {
                        bnvi.GetDelete(System.Convert.ToInt32(Request.QueryString["del"]));
                        Response.Write("<script>alert(\'删除成功\');</script>");
                    }
                }
                // The list is read after the action, so it already shows the new state or no
                // longer has the removed row.
                System.Data.DataTable dt = bnvi.Select_All();
                Bind(dt);
                if ((dt != null)) {
                    dt.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Picks the page from the posted DropDownList1, else from the CurrentPage query value, and
        /// raises a missing or non-positive value to 1. Page 4 gives index 3 and rows 31 to 40 of
        /// the table.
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
        
        /// <summary>
        /// Maps "0" to the pending-review label and "1" to the approved label. Null and any other
        /// value give an empty string.
        /// </summary>
        protected string GetStatus(string status) {
            string st = "";
            if ((status != null)) {
                if ((status == "0")) {
                    st = "待审核";
                }
                else {
                    if ((status == "1")) {
                        st = "审核通过";
                    }
                }
            }
            return st;
        }
        
        /// <summary>
        /// Sets the grid's new page index, checks the admin login again and rebinds the full video
        /// list.
        /// </summary>
        protected void gvCard_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
            gvCard.PageIndex = e.NewPageIndex;
            badmin.CheckIsLogin();
            if (!IsPostBack) {
                if (!string.IsNullOrEmpty(Request.QueryString["ok"])) {
                    mnvi = bnvi.GetSelect(System.Convert.ToInt32(Request.QueryString["ok"]));
                    mnvi.State = 1;
                    bnvi.GetUpdate(mnvi);
                    Response.Write("<script>alert(\'审核通过\');</script>");
                }
                else {
                    if (!string.IsNullOrEmpty(Request.QueryString["del"])) {
                        bnvi.GetDelete(System.Convert.ToInt32(Request.QueryString["del"]));
                        Response.Write("<script>alert(\'删除成功\');</script>");
                    }
                }
            }
            System.Data.DataTable dt = bnvi.Select_All();
            Bind(dt);
        }
        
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
    }
}
