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
    
    
    public class CN_galmerel_Content_VideoVerify : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.HiddenField Hidd;
        
        protected global::Controls.ExGridView gvCard;
        
        private ZoomLa.BLL.B_VideoInfo bnvi = new ZoomLa.BLL.B_VideoInfo();
        
        private ZoomLa.Model.M_VideoInfo mnvi = new ZoomLa.Model.M_VideoInfo();
        
        private ZoomLa.BLL.B_Admin badmin = new ZoomLa.BLL.B_Admin();
        
        protected void Page_Load(object sender, System.EventArgs e) {
            badmin.CheckIsLogin();
            if ((IsPostBack != true)) {
                if ((!(string.IsNullOrEmpty(Request.QueryString["ok"])) 
                            == true)) {
                    mnvi = bnvi.GetSelect(System.Convert.ToInt32(Request.QueryString["ok"]));
                    mnvi.State = 1;
                    bnvi.GetUpdate(mnvi);
                    Response.Write("<script>alert(\'审核通过\');</script>");
                }
                else {
                    if ((!(string.IsNullOrEmpty(Request.QueryString["del"])) 
                                == true)) {
                        bnvi.GetDelete(System.Convert.ToInt32(Request.QueryString["del"]));
                        Response.Write("<script>alert(\'删除成功\');</script>");
                    }
                }
                System.Data.DataTable dt = new System.Data.DataTable();
                dt = bnvi.Select_All();
                Bind(dt);
                if ((!(dt == null) 
                            == true)) {
                    dt.Dispose();
                }
                if ((dt != null)) {
                    dt.Dispose();
                }
            }
        }
        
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
        
        protected string GetStatus(string status) {
            string st = "";
            string status1 = status;
            if ((status1 != null)) {
                if ((status1 == "0")) {
                    st = "待审核";
                }
                else {
                    if ((status1 == "1")) {
                        st = "审核通过";
                    }
                }
            }
            return st;
        }
        
        protected void gvCard_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
            gvCard.PageIndex = e.NewPageIndex;
            badmin.CheckIsLogin();
            if ((IsPostBack != true)) {
                if ((!(string.IsNullOrEmpty(Request.QueryString["ok"])) 
                            == true)) {
                    mnvi = bnvi.GetSelect(System.Convert.ToInt32(Request.QueryString["ok"]));
                    mnvi.State = 1;
                    bnvi.GetUpdate(mnvi);
                    Response.Write("<script>alert(\'审核通过\');</script>");
                }
                else {
                    if ((!(string.IsNullOrEmpty(Request.QueryString["del"])) 
                                == true)) {
                        bnvi.GetDelete(System.Convert.ToInt32(Request.QueryString["del"]));
                        Response.Write("<script>alert(\'删除成功\');</script>");
                    }
                }
            }
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = bnvi.Select_All();
            Bind(dt);
        }
        
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
    
    public class CN_galmerel_Content_InterViewHouse : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        public string UserName = "";
        
        protected ZoomLa.BLL.B_User buser = new ZoomLa.BLL.B_User();
        
        public string UserSex = "";
        
        public string UserAge = "";
        
        protected void Page_Load(object sender, System.EventArgs e) {
            buser.CheckIsLogin();
            if ((!(string.IsNullOrEmpty(Request.QueryString["ViewID"])) 
                        == true)) {
                int RoomID = System.Convert.ToInt32(Request.QueryString["ViewID"]);
            }
        }
        
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
    
    public class CN_galmerel_CompanyVideo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.HiddenField Hidd;
        
        protected global::Controls.ExGridView gvVideo;
        
        protected ZoomLa.BLL.B_User buser = new ZoomLa.BLL.B_User();
        
        protected ZoomLa.BLL.B_VideoInfo bll = new ZoomLa.BLL.B_VideoInfo();
        
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            buser.CheckIsLogin();
            ZoomLa.Model.M_UserInfo mu = buser.GetLogin();
            if ((mu.IsNull == true)) {
                Response.Redirect("Login.aspx");
            }
            if ((IsPostBack != true)) {
                System.Data.DataTable dt = bll.Select_Where(("ComapnyID=" + buser.GetLogin().UserID), "*", "");
                Bind(dt);
                if ((dt != null)) {
                    dt.Dispose();
                }
            }
        }
        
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
            gvVideo.DataSource = objpds;
            gvVideo.DataBind();
        }
        
        protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e) {
        }
        
        protected void gvVideo_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
            gvVideo.PageIndex = e.NewPageIndex;
            buser.CheckIsLogin();
            ZoomLa.Model.M_UserInfo mu = buser.GetLogin();
            if ((mu.IsNull == true)) {
                Response.Redirect("Login.aspx");
            }
            if ((IsPostBack == true)) {
                System.Data.DataTable dt = bll.Select_Where(("ComapnyID=" + buser.GetLogin().UserID), "*", "");
                Bind(dt);
                Bind(dt);
            }
        }
    }
    
    public class CN_galmerel_Content_GalmerelHouse : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.HiddenField Hidd;
        
        protected global::Controls.ExGridView gvCard;
        
        private ZoomLa.BLL.B_VideoHouse bnvh = new ZoomLa.BLL.B_VideoHouse();
        
        private ZoomLa.Model.M_VideoHouse mnvh = new ZoomLa.Model.M_VideoHouse();
        
        private ZoomLa.BLL.B_VideoHouseApply yll = new ZoomLa.BLL.B_VideoHouseApply();
        
        private ZoomLa.BLL.B_VJobInfo Jll = new ZoomLa.BLL.B_VJobInfo();
        
        private ZoomLa.BLL.B_Admin badmin = new ZoomLa.BLL.B_Admin();
        
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            badmin.CheckIsLogin();
            if ((IsPostBack != true)) {
                if ((Request.QueryString["menu"] != null)) {
                    string vid = Request.QueryString["id"];
                    string menu = Request.QueryString["menu"];
                    ZoomLa.Model.M_VideoHouse mv = bnvh.GetSelect(ZoomLa.Common.DataConverter.CLng(vid));
                    string menu1 = menu;
                    if ((menu1 != null)) {
                        if ((menu1 == "open")) {
                            mv.Expires = 1;
                            bnvh.GetUpdate(mv);
                            Response.Write("<script>alert(\'开启成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                        }
                        else {
                            if ((menu1 == "close")) {
                                mv.Expires = 0;
                                bnvh.GetUpdate(mv);
                                Response.Write("<script>alert(\'关闭成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                            }
                            else {
                                if ((menu1 == "del")) {
                                    bnvh.GetDelete(mv.Rid);
                                    Response.Write("<script>alert(\'删除成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                                }
                                else {
                                    if ((menu1 == "reok")) {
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
                System.Data.DataTable ds = bnvh.Select_Where("Ristrue=1", "*", "Rid desc");
                if ((!(ds == null) 
                            == true)) {
                    Bind(ds);
                    ds.Dispose();
                }
            }
        }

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

        protected string Getjobname(string jobid) {
            int JobID = ZoomLa.Common.DataConverter.CLng(jobid);
            ZoomLa.Model.M_VJobInfo mvj = Jll.GetSelect(JobID);
            return (mvj.Jname);
        }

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

        protected void gvCard_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
            gvCard.PageIndex = e.NewPageIndex;
            badmin.CheckIsLogin();
            if ((IsPostBack != true)) {
                if ((Request.QueryString["menu"] != null)) {
                    string vid = Request.QueryString["id"];
                    string menu = Request.QueryString["menu"];
                    ZoomLa.Model.M_VideoHouse mv = bnvh.GetSelect(ZoomLa.Common.DataConverter.CLng(vid));
                    string menu1 = menu;
                    if ((menu1 != null)) {
                        if ((menu1 == "open")) {
                            mv.Expires = 1;
                            bnvh.GetUpdate(mv);
                            Response.Write("<script>alert(\'开启成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                        }
                        else {
                            if ((menu1 == "close")) {
                                mv.Expires = 0;
                                bnvh.GetUpdate(mv);
                                Response.Write("<script>alert(\'关闭成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                            }
                            else {
                                if ((menu1 == "del")) {
                                    bnvh.GetDelete(mv.Rid);
                                    Response.Write("<script>alert(\'删除成功\');location.href=\'GalmerelHouse.aspx\';</script>");
                                }
                                else {
                                    if ((menu1 == "reok")) {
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
            System.Data.DataTable ds = bnvh.Select_Where("Ristrue=1", "*", "Rid desc");
            Bind(ds);
        }
    }
    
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
            switch (getGroupClass) {
                case 0:
                    Response.Write("<script>alert(\'您没有修改视频房间权限\');history.back();</script>");
                    Response.End();
                    break;
                case 1:
                    if ((IsPostBack != true)) {
                        System.Data.DataTable listdt = jll.Select_Where((("JSclass=" + userID) 
                                        + (" and JSclass not in (select RJob from ZL_VideoHouse)" + "")), "*", "");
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
            if ((!(string.IsNullOrEmpty(Request.QueryString["EidteID"])) 
                        == true)) {
                if ((IsPostBack != true)) {
                    int nid = ZoomLa.Common.DataConverter.CLng(Request.QueryString["EidteID"]);
                    System.Data.DataTable dt = bnvh.Select_Where(("Rid=" + (nid + "")), "*", "");
                    if ((dt.Rows.Count > 0)) {
                        ZoomLa.Model.M_VideoHouse me = hll.GetSelect(ZoomLa.Common.DataConverter.CLng(Request.QueryString["EidteID"]));
                        if ((me.ComapnyID == userID)) {
                            txtHouseName.Text = me.Rname;
                            Position.SelectedValue = me.RJob.ToString();
                            Position.Enabled = false;
                            dlHousePersonNum.SelectedValue = me.RMaxSize.ToString();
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
        
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void EBtnSubmit_Click(object sender, System.EventArgs e) {
            System.Data.DataTable dt;
            ZoomLa.Model.M_VideoHouse mv;
            int vid = ZoomLa.Common.DataConverter.CLng(Position.SelectedValue);
            if ((!(string.IsNullOrEmpty(Request.Form["rid"])) 
                        == true)) {
                dt = bnvh.Select_Where(("RJob=" + vid), "RJob", "");
                if ((Request.Form["rid"] != null)) {
                    if ((ZoomLa.Common.DataConverter.CLng(Request.Form["rid"]) > 0)) {
                        int houstPersonNum = 0;
                        switch (ZoomLa.Common.DataConverter.CLng(dlHousePersonNum.SelectedValue)) {
                            case 5:
                                houstPersonNum = 1;
                                break;
                            case 10:
                                houstPersonNum = 6;
                                break;
                            case 30:
                                houstPersonNum = 11;
                                break;
                        }
                        mv = hll.GetSelect(ZoomLa.Common.DataConverter.CLng(Request.Form["rid"]));
                        if ((mv.ComapnyID != buser.GetLogin().UserID)) {
                            ZoomLa.Common.function.WriteErrMsg("您没有权限修改此视频房间");
                            return;
                        }
                        mv.Rname = txtHouseName.Text;
                        mv.ComapnyID = buser.GetLogin().UserID;
                        mv.RMaxSize = ZoomLa.Common.DataConverter.CLng(dlHousePersonNum.SelectedValue);
                        mv.RMinSize = houstPersonNum;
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
    
    public class CN_galmerel_Content_GalmerelGuid : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm formGuide;
        
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
        }
    }
    
    public class CN_galmerel_Content_AddVideo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.HiddenField Hidd;
        
        protected global::System.Web.UI.WebControls.Label txtTitle;
        
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        
        protected global::System.Web.UI.WebControls.TextBox txtVn;
        
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVn;
        
        protected global::System.Web.UI.WebControls.TextBox txtVd;
        
        protected global::System.Web.UI.WebControls.Button btnUpload;
        
        private ZoomLa.BLL.B_User buser = new ZoomLa.BLL.B_User();
        
        private ZoomLa.BLL.B_VideoInfo bnvi = new ZoomLa.BLL.B_VideoInfo();
        
        private ZoomLa.Model.M_VideoInfo mnvi = new ZoomLa.Model.M_VideoInfo();
        
        protected void Page_Load(object sender, System.EventArgs e) {
            buser.CheckIsLogin();
            ZoomLa.Model.M_UserInfo mu = buser.GetLogin();
            if ((mu.IsNull == true)) {
                Response.Redirect("Login.aspx");
            }
            if ((IsPostBack != true)) {
                if ((!(string.IsNullOrEmpty(Request.QueryString["ID"])) 
                            == true)) {
                    string vid = Request.QueryString["ID"];
                    ZoomLa.Model.M_VideoInfo mv = bnvi.GetSelect(ZoomLa.Common.DataConverter.CLng(vid));
                    txtVn.Text = mv.VidTitle;
                    txtVd.Text = mv.Vinfo;
                }
            }
        }
        
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void btnUpload_Click(object sender, System.EventArgs e) {
            if ((!(string.IsNullOrEmpty(Request.QueryString["ID"])) 
                        == true)) {
                ZoomLa.Model.M_VideoInfo mo = bnvi.GetSelect(ZoomLa.Common.DataConverter.CLng(Request.QueryString["ID"]));
                int userID = buser.GetLogin().UserID;
                if (((mo.ComapnyID != userID) 
                            && (mo.UserID != userID))) {
                    ZoomLa.Common.function.WriteErrMsg("您没有权限修改此视频");
                    return;
                }
            }
            bool isupload = false;
            string savePath = "/CN/galmerel/video/";
            string serverPath = Server.MapPath(savePath);
            string fileExt;
            string ext;
            if ((FileUpload1.HasFile == true)) {
                if ((FileUpload1.PostedFile.ContentLength > (ZoomLa.Components.SiteConfig.SiteOption.UploadMdaMaxSize * 1024))) {
                    Response.Write("<script type=\'text/javascript\'>window.alert(\'文件大小超过限定文件大小！请重新选择上传文件\')</script>");
                    return;
                }
                fileExt = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                string strUpexts = ZoomLa.Components.SiteConfig.SiteOption.UploadMdaExts;
                char[] lStrSeparate = new char[1];
                lStrSeparate[0] = '|';
                string[] arrUpexts = strUpexts.Split(lStrSeparate);
                for (int i = 0; (i < arrUpexts.Length); i++) {
                    ext = arrUpexts[i];
                    if ((!(ext.Contains(".")) 
                                == true)) {
                        ext = ("." + ext);
                    }
                    if ((fileExt.Equals(ext) 
                                == true)) {
                        isupload = true;
                        break;
                    }
                }
                if ((isupload == true)) {
                    try {
                        string fileName = (System.DateTime.Now.ToString("yyyyMMddHHmmss") + System.IO.Path.GetExtension(FileUpload1.FileName).ToLower());
                        FileUpload1.SaveAs((serverPath + fileName));
                        ZoomLa.Model.M_UserInfo mu = new ZoomLa.Model.M_UserInfo();
                        mu = buser.GetLogin();
                        mnvi.Vinfo = txtVd.Text;
                        mnvi.VidTitle = txtVn.Text;
                        mnvi.VideoUrl = (savePath + fileName);
                        if ((!(string.IsNullOrEmpty(Request.QueryString["ID"])) 
                                    == true)) {
                            ZoomLa.Model.M_VideoInfo mv = bnvi.GetSelect(ZoomLa.Common.DataConverter.CLng(Request.QueryString["ID"]));
                            mnvi.Vid = mv.Vid;
                            mnvi.Uploadtime = mv.Uploadtime;
                            mnvi.VidClass = mv.VidClass;
                            mnvi.ComapnyID = mv.ComapnyID;
                            mnvi.UserID = mv.UserID;
                            bnvi.GetUpdate(mnvi);
                        }
                        else {
                            ZoomLa.BLL.B_Group bgroup = new ZoomLa.BLL.B_Group();
                            mnvi.VidClass = bgroup.GetByID(mu.GroupID).CompanyGroup;
                            if ((mnvi.VidClass == 1)) {
                                mnvi.ComapnyID = mu.UserID;
                            }
                            else {
                                mnvi.UserID = mu.UserID;
                            }
                            mnvi.Uploadtime = System.DateTime.Now;
                            bnvi.GetInsert(mnvi);
                        }
                        Response.Write("<script type=\'text/javascript\'>window.alert(\'上传成功\')</script>");
                    }
                    catch (System.Exception err) {
                        Response.Write((("<script type=\'text/javascript\'>window.alert(\'上传失败" + err.Message) 
                                        + "\')</script>"));
                    }
                }
                else {
                    Response.Write("<script type=\'text/javascript\'>window.alert(\'上传文件格式不正确！请重新选择上传文件！\')</script>");
                    return;
                }
            }
            else {
                if ((!(string.IsNullOrEmpty(Request.QueryString["ID"])) 
                            == true)) {
                    ZoomLa.Model.M_VideoInfo mnvi = bnvi.GetSelect(ZoomLa.Common.DataConverter.CLng(Request.QueryString["ID"]));
                    mnvi.Vinfo = txtVd.Text;
                    mnvi.VidTitle = txtVn.Text;
                    bnvi.GetUpdate(mnvi);
                    Response.Write("<script type=\'text/javascript\'>window.alert(\'修改成功！\')</script>");
                }
            }
        }
    }
    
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
        
        private ZoomLa.BLL.B_VideoHouseApply vll = new ZoomLa.BLL.B_VideoHouseApply();
        
        private ZoomLa.BLL.B_User buser = new ZoomLa.BLL.B_User();
        
        private ZoomLa.BLL.B_VJobInfo jll = new ZoomLa.BLL.B_VJobInfo();
        
        protected void Page_Load(object sender, System.EventArgs e) {
            ZoomLa.Common.function.SetPageNoCache();
            buser.CheckIsLogin();
            if ((IsPostBack != true)) {
                if ((!(string.IsNullOrEmpty(Request.QueryString["ID"])) 
                            == true)) {
                    if ((vll.GetSelect(System.Convert.ToInt32(Request.QueryString["ID"])).ComapnyID != buser.GetLogin().UserID)) {
                        ZoomLa.Common.function.WriteErrMsg("您没有权限删除此视频房间");
                    }
                    vll.GetDelete(System.Convert.ToInt32(Request.QueryString["ID"]));
                    Response.Write("<script>alert(\'删除成功！\');</script>");
                }
                int userID = buser.GetLogin().UserID;
                System.Data.DataTable dt = vll.Select_Where(("ComapnyID=" + (userID + "")), "*", "");
                Bind(dt);
            }
        }
        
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
            Allnum.Text = dt.DefaultView.Count.ToString();
            int pagecount = objpds.PageCount;
            int prepage = (currentpage - 1);
            int downpage = (currentpage + 1);
            int endpage = pagecount;
            if ((pagecount <= currentpage)) {
                downpage = pagecount;
                Downpage.Enabled = false;
            }
            else {
                Downpage.Enabled = true;
            }
            if ((prepage <= 0)) {
                prepage = 0;
                Nextpage.Enabled = false;
            }
            else {
                Nextpage.Enabled = true;
            }
            Toppage.Text = "<a href=?Currentpage=0>首页</a>";
            Nextpage.Text = ("<a href=?Currentpage=" + (prepage + "") + ">上一页</a>");
            Downpage.Text = ("<a href=?Currentpage=" + (downpage + "") + ">下一页</a>");
            Endpage.Text = ("<a href=?Currentpage=" + (endpage + "") + ">尾页</a>");
            Nowpage.Text = currentpage.ToString();
            PageSize.Text = pagecount.ToString();
            pagess.Text = objpds.PageSize.ToString();
            if ((this.Page.IsPostBack != true)) {
                for (int i = 1; (i <= pagecount); i++) {
                    this.DropDownList1.Items.Add(i.ToString());
                }
            }
            this.DropDownList1.SelectedValue = currentpage.ToString();
        }
        
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e) {
            Response.Redirect(("VideoHouseApplyManage.aspx?Currentpage=" + this.DropDownList1.SelectedValue));
        }
        
        protected string GetStatus(string status) {
            string st = "";
            string status1 = status;
            if ((status1 != null)) {
                if ((status1 == "0")) {
                    st = "未审核";
                }
                else {
                    if ((status1 == "1")) {
                        st = "已审核";
                    }
                }
            }
            return st;
        }

        protected string GetJobname(string jobid) {
            int JobID = ZoomLa.Common.DataConverter.CLng(jobid);
            string j_title = jll.GetSelect(JobID).Jname;
            return j_title;
        }
    }
}
