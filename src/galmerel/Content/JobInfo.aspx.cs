/*
 * Shows one job posting to a signed-in user: Page_Load requires a login, redirects to Login.aspx
 * when the login record is empty, then loads the job named by the ID query value into protected
 * strings that the page markup reads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ZoomLa.BLL;
using ZoomLa.Common;

using System.Data.SqlClient;
 

public partial class CN_galmerel_Content_JobInfo : System.Web.UI.Page
{
    B_User buser = new B_User();
	 
    /// <summary>
    /// These stay empty when ID is missing.
    /// </summary>
    protected string jname = "";
    protected string jnum = "";
    protected string jadd = "";
    protected string jinfo = "";
    protected string jendtime = "";
    B_VJobInfo vll = new B_VJobInfo();
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        ZoomLa.Model.M_UserInfo mu = buser.GetLogin();
        if (mu.IsNull)
            Response.Redirect("Login.aspx");
        string id = Request.QueryString["ID"];
        
        if (string.IsNullOrEmpty(id) == false)
        {
            ZoomLa.Model.M_VJobInfo jinfo = vll.GetSelect(DataConverter.CLng(id));
            this.jname = jinfo.Jname;
            this.jnum = jinfo.Jnum.ToString();
            this.jadd = jinfo.Jadd;
            // The local jinfo hides the field of the same name, hence this.jinfo.
            this.jinfo = jinfo.Jinfo;
            this.jendtime = jinfo.Jendtime.ToString();
        }
        
            
        

    }
}
