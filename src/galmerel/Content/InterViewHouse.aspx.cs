/*
 * Requires a user login before serving an interview-house page. When a ViewID query value is
 * present, it is parsed as an integer. The public UserName, UserSex and UserAge fields start as
 * empty strings.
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
    public class CN_galmerel_Content_InterViewHouse : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        public string UserName = "";
        
        protected ZoomLa.BLL.B_User buser = new ZoomLa.BLL.B_User();
        
        public string UserSex = "";
        
        public string UserAge = "";
        
        protected void Page_Load(object sender, System.EventArgs e) {
            buser.CheckIsLogin();
            if (!string.IsNullOrEmpty(Request.QueryString["ViewID"])) {
                // An empty or missing ViewID skips the parse, but a non-numeric one makes
                // Convert.ToInt32 throw a FormatException.
                int RoomID = System.Convert.ToInt32(Request.QueryString["ViewID"]);
            }
        }
        
        /// <summary>
        /// Profile casts the request's profile to DefaultProfile.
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
    }
}
