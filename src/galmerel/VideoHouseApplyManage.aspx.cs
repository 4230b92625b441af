/*
 * Lists the signed-in company's video room applications ten to a page. On a first load it can also
 * delete one, when the query string carries an ID. Page_Load checks the login, handles that
 * delete, loads the applications whose ComapnyID equals the user's ID and hands the table to Bind.
 * Bind pages the table and fills the total, the page labels, the link labels and the page
 * dropdown. Choosing a page in the dropdown redirects to this page with Currentpage, so paging
 * comes back as a first load. GetStatus and GetJobname turn a row's status code and job id into
 * display text.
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
    public class CN_galmerel_VideoHouseApplyManage : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.HiddenField Hidd;
        
        protected global::System.Web.UI.WebControls.Repeater gvCard;
        
        protected global::System.Web.UI.WebControls.Label Allnum;
        
        protected global::System.Web.UI.WebControls.Label Toppage;
        
        protected global::System.Web.UI.WebControls.Label Nextpage;
        
        protected global::System.Web.UI.WebControls.Label Downpage;
        
        protected global::System.Web.UI.WebControls.Label Endpage;
        
        protected global::System.Web.UI.WebControls.Label Nowpage;
        
        protected global::System.Web.UI.WebControls.Label PageSize;
        
        protected global::System.Web.UI.WebControls.Label pagess;
        
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        
        /// <summary>
        /// Application data access, used for the ownership check, the delete and the company's
        /// list.
        /// </summary>
        private ZoomLa.BLL.B_VideoHouseApply vll = new ZoomLa.BLL.B_VideoHouseApply();
        
        private ZoomLa.BLL.B_User buser = new ZoomLa.BLL.B_User();
        
        /// <summary>
        /// Position data, read only by GetJobname to show a position's name.
        /// </summary>
        private ZoomLa.BLL.B_VJobInfo jll = new ZoomLa.BLL.B_VJobInfo();
        
        protected void Page_Load(object sender, System.EventArgs e) {
            ZoomLa.Common.function.SetPageNoCache();
            // Runs before the delete and the list, which both use the ID that GetLogin returns.
            buser.CheckIsLogin();
            if (!IsPostBack) {
                if (!string.IsNullOrEmpty(Request.QueryString["ID"])) {
                    // The application's ComapnyID must equal the signed-in user's ID; otherwise
                    // the refusal message is written.
                    if (vll.GetSelect(System.Convert.ToInt32(Request.QueryString["ID"])).ComapnyID != buser.GetLogin().UserID) {
                        ZoomLa.Common.function.WriteErrMsg("您没有权限删除此视频房间");
                    }
                    vll.GetDelete(System.Convert.ToInt32(Request.QueryString["ID"]));
                    Response.Write("<script>alert(\'删除成功！\');</script>");
                }
                int userID = buser.GetLogin().UserID;
                // userID is an int, so the filter text is a plain number, for example
                // ComapnyID=42.
                System.Data.DataTable dt = vll.Select_Where(("ComapnyID=" + userID), "*", "");
                Bind(dt);
            }
        }
        
        private void Bind(System.Data.DataTable dd) {
            int currentpage;
            // A posted dropdown value wins over the query string. Query-string keys are read
            // case-insensitively, so the Currentpage links built below land here. A missing value
            // converts to 0.
            if (!(Request.Form["DropDownList1"] == null)) {
                currentpage = System.Convert.ToInt32(Request.Form["DropDownList1"]);
            }
            else {
                currentpage = System.Convert.ToInt32(Request.QueryString["CurrentPage"]);
            }
            // Turns 0 and negatives into page 1; the first-page link sends Currentpage=0 and
            // relies on this.
            if ((currentpage <= 0)) {
                currentpage = 1;
            }
            System.Data.DataTable dt = dd;
            System.Web.UI.WebControls.PagedDataSource objpds = new System.Web.UI.WebControls.PagedDataSource();
            objpds.DataSource = dt.DefaultView;
            objpds.AllowPaging = true;
            objpds.PageSize = 10;
            // PagedDataSource counts pages from zero, so page 1 is index 0.
            objpds.CurrentPageIndex = (currentpage - 1);
            gvCard.DataSource = objpds;
            gvCard.DataBind();
            Allnum.Text = dt.DefaultView.Count.ToString();
            int pagecount = objpds.PageCount;
            int prepage = (currentpage - 1);
            int downpage = (currentpage + 1);
            int endpage = pagecount;
            // Example: 23 rows make 3 pages. On page 3 the next link points back to 3 and is
            // disabled, while the previous link points to 2 and stays enabled. Downpage carries
            // the next-page link and Nextpage the previous-page link.
            if ((pagecount <= currentpage)) {
                downpage = pagecount;
                Downpage.Enabled = false;
            }
            else {
                Downpage.Enabled = true;
            }
            // On page 1 the previous link would carry 0, which the check above also maps to page
            // 1, so that label is disabled.
            if ((prepage <= 0)) {
                prepage = 0;
                Nextpage.Enabled = false;
            }
            else {
                Nextpage.Enabled = true;
            }
            Toppage.Text = "<a href=?Currentpage=0>首页</a>";
            Nextpage.Text = ("<a href=?Currentpage=" + prepage + ">上一页</a>");
            Downpage.Text = ("<a href=?Currentpage=" + downpage + ">下一页</a>");
            Endpage.Text = ("<a href=?Currentpage=" + endpage + ">尾页</a>");
            Nowpage.Text = currentpage.ToString();
            PageSize.Text = pagecount.ToString();
            pagess.Text = objpds.PageSize.ToString();
            // Page numbers are added only on a first load, so binding again does not duplicate
            // them.
            if (!this.Page.IsPostBack) {
                for (int i = 1; (i <= pagecount); i++) {
                    this.DropDownList1.Items.Add(i.ToString());
                }
            }
            this.DropDownList1.SelectedValue = currentpage.ToString();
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
        
        /// <summary>
        /// Turns a dropdown postback into a GET with Currentpage, so Page_Load's first-load branch
        /// binds the chosen page.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e) {
            Response.Redirect(("VideoHouseApplyManage.aspx?Currentpage=" + this.DropDownList1.SelectedValue));
        }
        
        /// <summary>
        /// Maps status "0" to 未审核 and "1" to 已审核; null or any other value yields an empty string.
        /// </summary>
        protected string GetStatus(string status) {
            string st = "";
            if ((status != null)) {
                if ((status == "0")) {
                    st = "未审核";
                }
                else {
                    if ((status == "1")) {
                        st = "已审核";
                    }
                }
            }
            return st;
        }

        /// <summary>
        /// Converts the id with DataConverter.CLng, loads that position and returns its Jname.
        /// </summary>
        protected string GetJobname(string jobid) {
            int JobID = ZoomLa.Common.DataConverter.CLng(jobid);
            string j_title = jll.GetSelect(JobID).Jname;
            return j_title;
        }
    }
}
