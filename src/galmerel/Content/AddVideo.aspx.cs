/*
 * Uploads a new video file or edits an existing video record for the logged-in user. With no ID
 * query value, the click saves the file and inserts a record. With an ID, that record is loaded to
 * prefill the title and description on the first load, and on the click it is loaded again to
 * check ownership and then updated. A new file must pass the size limit and extension list from
 * SiteOption and is saved under a timestamped name in /CN/galmerel/video/. Without a file, an edit
 * changes only the text fields.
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
            // Redirect ends the response, so a visitor without a login never reaches the prefill
            // or the click handler, which runs after Page_Load on a postback.
            if (mu.IsNull) {
                Response.Redirect("Login.aspx");
            }
            if (!IsPostBack) {
                if (!string.IsNullOrEmpty(Request.QueryString["ID"])) {
                    string vid = Request.QueryString["ID"];
                    ZoomLa.Model.M_VideoInfo mv = bnvi.GetSelect(ZoomLa.Common.DataConverter.CLng(vid));
                    txtVn.Text = mv.VidTitle;
                    txtVd.Text = mv.Vinfo;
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
        
        protected void btnUpload_Click(object sender, System.EventArgs e) {
            if (!string.IsNullOrEmpty(Request.QueryString["ID"])) {
                ZoomLa.Model.M_VideoInfo mo = bnvi.GetSelect(ZoomLa.Common.DataConverter.CLng(Request.QueryString["ID"]));
                int userID = buser.GetLogin().UserID;
                // The video may be edited only by the user stored as its ComapnyID or as its
                // UserID. WriteErrMsg ends the response, and the return stops the handler either
                // way.
                if (mo.ComapnyID != userID && mo.UserID != userID) {
                    ZoomLa.Common.function.WriteErrMsg("您没有权限修改此视频");
                    return;
                }
            }
            bool isupload = false;
            string savePath = "/CN/galmerel/video/";
            string serverPath = Server.MapPath(savePath);
            string fileExt;
            string ext;
            if (FileUpload1.HasFile) {
                // UploadMdaMaxSize is in KB, so it is multiplied by 1024 to compare with the byte
                // length: a setting of 20480 allows up to 20,971,520 bytes. A missing setting
                // gives 0 from CLng, and since HasFile needs a length above 0, every file is then
                // refused.
                if ((FileUpload1.PostedFile.ContentLength > (ZoomLa.Components.SiteConfig.SiteOption.UploadMdaMaxSize * 1024))) {
                    Response.Write("<script type=\'text/javascript\'>window.alert(\'文件大小超过限定文件大小！请重新选择上传文件\')</script>");
                    return;
                }
                fileExt = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                string strUpexts = ZoomLa.Components.SiteConfig.SiteOption.UploadMdaExts;
                string[] arrUpexts = strUpexts.Split('|');
                // GetExtension returns the extension with its dot, lowercased here, and each
                // configured entry gets a dot if it has none, so "mp4|.flv" accepts .mp4 and .flv.
                // Entries are compared as written, so only lowercase entries can match.
                for (int i = 0; (i < arrUpexts.Length); i++) {
                    ext = arrUpexts[i];
                    if (!ext.Contains(".")) {
                        ext = ("." + ext);
                    }
                    if (fileExt.Equals(ext)) {
                        isupload = true;
                        break;
                    }
                }
                if (isupload) {
                    try {
                        // The name is the current time to the second in yyyyMMddHHmmss form plus
                        // the extension, so two uploads in the same second get the same name.
                        string fileName = (System.DateTime.Now.ToString("yyyyMMddHHmmss") + System.IO.Path.GetExtension(FileUpload1.FileName).ToLower());
                        FileUpload1.SaveAs((serverPath + fileName));
                        ZoomLa.Model.M_UserInfo mu = buser.GetLogin();
                        mnvi.Vinfo = txtVd.Text;
                        mnvi.VidTitle = txtVn.Text;
                        mnvi.VideoUrl = (savePath + fileName);
                        if (!string.IsNullOrEmpty(Request.QueryString["ID"])) {
                            ZoomLa.Model.M_VideoInfo mv = bnvi.GetSelect(ZoomLa.Common.DataConverter.CLng(Request.QueryString["ID"]));
                            // The stored key, upload time, class and both owner ids are copied, so
                            // the update replaces only the title, description and video URL.
                            mnvi.Vid = mv.Vid;
                            mnvi.Uploadtime = mv.Uploadtime;
                            mnvi.VidClass = mv.VidClass;
                            mnvi.ComapnyID = mv.ComapnyID;
                            mnvi.UserID = mv.UserID;
                            bnvi.GetUpdate(mnvi);
                        }
                        else {
                            ZoomLa.BLL.B_Group bgroup = new ZoomLa.BLL.B_Group();
                            // The CompanyGroup of the user's group becomes VidClass. When it is 1
                            // the user is stored as the ComapnyID, otherwise as the UserID, and
                            // these are the two fields the ownership check compares against.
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
                // Without a new file only an edit is possible: the stored record is reloaded, its
                // title and description are replaced and its VideoUrl is kept. With no ID, the
                // click writes nothing.
                if (!string.IsNullOrEmpty(Request.QueryString["ID"])) {
                    // This local hides the field mnvi for the rest of the block.
                    ZoomLa.Model.M_VideoInfo mnvi = bnvi.GetSelect(ZoomLa.Common.DataConverter.CLng(Request.QueryString["ID"]));
                    mnvi.Vinfo = txtVd.Text;
                    mnvi.VidTitle = txtVn.Text;
                    bnvi.GetUpdate(mnvi);
                    Response.Write("<script type=\'text/javascript\'>window.alert(\'修改成功！\')</script>");
                }
            }
        }
    }
}
