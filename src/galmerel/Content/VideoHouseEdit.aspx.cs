/*
 * Lets a company user edit one of its own video houses. Page_Load admits only users whose group
 * has CompanyGroup 1 and fills the Position list with that user's jobs on the first load. When
 * EidteID names a house the user owns, it also prefills the form and adds a hidden rid field
 * holding the house's Rid. The submit handler reads that rid back from the posted form, checks
 * ownership again, and updates the name, size limits and time. Without a rid the click does
 * nothing, and a rid of 0 or less gives a not-found message.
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
    public class CN_galmerel_Content_VideoHouseEdit : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.HiddenField Hidd;
        
        protected global::System.Web.UI.WebControls.TextBox txtHouseName;
        
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFHouseName;
        
        protected global::System.Web.UI.WebControls.DropDownList Position;
        
        protected global::System.Web.UI.WebControls.DropDownList dlHousePersonNum;
        
        protected global::System.Web.UI.WebControls.Button EBtnSubmit;
        
        private ZoomLa.BLL.B_User buser = new ZoomLa.BLL.B_User();
        
        private ZoomLa.BLL.B_Group bgroup = new ZoomLa.BLL.B_Group();
        
        private ZoomLa.BLL.B_VideoHouse bnvh = new ZoomLa.BLL.B_VideoHouse();
        
        private ZoomLa.BLL.B_VJobInfo jll = new ZoomLa.BLL.B_VJobInfo();
        
        private ZoomLa.BLL.B_VideoHouse hll = new ZoomLa.BLL.B_VideoHouse();
        
        protected string navi = "申请";
        
        protected void Page_Load(object sender, System.EventArgs e) {
            buser.CheckIsLogin();
            int userID = buser.GetLogin().UserID;
            int getGroupClass = bgroup.GetByID(buser.GetLogin().GroupID).CompanyGroup;
            // Group class 0 and every value other than 1 are refused: the script alerts and goes
            // back, and Response.End stops the request before anything else runs.
            switch (getGroupClass) {
                case 0:
                    Response.Write("<script>alert(\'您没有修改视频房间权限\');history.back();</script>");
                    Response.End();
                    break;
                case 1:
                    if (!IsPostBack) {
                        // The list offers the Jid of each job whose JSclass equals the user's id,
                        // leaving out those whose JSclass appears as an RJob in ZL_VideoHouse, and
                        // shows Jname as the text.
                        System.Data.DataTable listdt = jll.Select_Where((("JSclass=" + userID) 
                                        + " and JSclass not in (select RJob from ZL_VideoHouse)"), "*", "");
                        Position.DataSource = listdt;
                        Position.DataTextField = "Jname";
                        Position.DataValueField = "Jid";
                        Position.DataBind();
                    }
                    break;
                default:
                    Response.Write("<script>alert(\'您没有修改视频房间权限\');history.back();</script>");
                    Response.End();
                    break;
            }
            if (!string.IsNullOrEmpty(Request.QueryString["EidteID"])) {
                if (!IsPostBack) {
                    int nid = ZoomLa.Common.DataConverter.CLng(Request.QueryString["EidteID"]);
                    // Existence is checked with Select_Where on Rid before the full record is
                    // loaded, so an unknown id gives a not-found message instead of a form.
                    System.Data.DataTable dt = bnvh.Select_Where(("Rid=" + nid), "*", "");
                    if ((dt.Rows.Count > 0)) {
                        ZoomLa.Model.M_VideoHouse me = hll.GetSelect(ZoomLa.Common.DataConverter.CLng(Request.QueryString["EidteID"]));
                        if ((me.ComapnyID == userID)) {
                            txtHouseName.Text = me.Rname;
                            Position.SelectedValue = me.RJob.ToString();
                            // The job is shown but disabled, so an edit cannot move the house to
                            // another job.
                            Position.Enabled = false;
                            dlHousePersonNum.SelectedValue = me.RMaxSize.ToString();
                            // The hidden field is added on this first load only. The submit
                            // handler reads its posted value straight from Request.Form under the
                            // name rid, not through a control.
                            System.Web.UI.WebControls.HiddenField txtHid = new System.Web.UI.WebControls.HiddenField();
                            txtHid.ID = "rid";
                            txtHid.Value = me.Rid.ToString();
                            Form.Controls.Add(txtHid);
                            EBtnSubmit.Text = "修改";
                        }
                        else {
                            ZoomLa.Common.function.WriteErrMsg("您没有权限修改此视频房间");
                            return;
                        }
                    }
                    else {
                        ZoomLa.Common.function.WriteErrMsg("找不到该视频房间");
                        return;
                    }
                }
            }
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
        
        protected void EBtnSubmit_Click(object sender, System.EventArgs e) {
            System.Data.DataTable dt;
            ZoomLa.Model.M_VideoHouse mv;
            int vid = ZoomLa.Common.DataConverter.CLng(Position.SelectedValue);
            if (!string.IsNullOrEmpty(Request.Form["rid"])) {
                dt = bnvh.Select_Where(("RJob=" + vid), "RJob", "");
                if ((Request.Form["rid"] != null)) {
                    if ((ZoomLa.Common.DataConverter.CLng(Request.Form["rid"]) > 0)) {
                        int housePersonNum = 0;
                        // RMinSize follows from the chosen maximum: 5 gives 1, 10 gives 6 and 30
                        // gives 11. Choosing 10 therefore stores RMaxSize 10 and RMinSize 6, and
                        // any other value stores RMinSize 0.
                        switch (ZoomLa.Common.DataConverter.CLng(dlHousePersonNum.SelectedValue)) {
                            case 5:
                                housePersonNum = 1;
                                break;
                            case 10:
                                housePersonNum = 6;
                                break;
                            case 30:
                                housePersonNum = 11;
                                break;
                        }
                        mv = hll.GetSelect(ZoomLa.Common.DataConverter.CLng(Request.Form["rid"]));
                        // The rid comes from the posted form, so ownership is checked again
                        // against the stored house before anything is written.
                        if (mv.ComapnyID != buser.GetLogin().UserID) {
                            ZoomLa.Common.function.WriteErrMsg("您没有权限修改此视频房间");
                            return;
                        }
                        mv.Rname = txtHouseName.Text;
                        mv.ComapnyID = buser.GetLogin().UserID;
                        mv.RMaxSize = ZoomLa.Common.DataConverter.CLng(dlHousePersonNum.SelectedValue);
                        mv.RMinSize = housePersonNum;
                        // Addtime is reset to the time of the edit.
                        mv.Addtime = System.DateTime.Now;
                        bnvh.GetUpdate(mv);
                        Response.Write("<script>alert(\'修改房间信息成功！\');location.href=\'../CompanyHouseManage.aspx\';</script>");
                    }
                    else {
                        ZoomLa.Common.function.WriteErrMsg("找不到该视频房间");
                        return;
                    }
                }
            }
        }
    }
}
