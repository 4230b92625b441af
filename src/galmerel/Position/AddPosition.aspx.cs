/*
 * Adds or edits a job posting owned by the logged-in user. A PositionID query value of 0, or a
 * missing one, opens an empty add form. Any other value loads that job into the form and stores
 * its ID in a hidden field named "Positionidinput". On submit that posted field picks the path: a
 * positive ID updates the job after its JSclass is compared with the user ID, and anything else
 * inserts a new job. Both paths then redirect to PositionManage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
 
using ZoomLa.BLL;
using ZoomLa.Common;
using ZoomLa.Model;


public partial class CN_galmerel_Position_AddPosition : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_VJobInfo vll = new B_VJobInfo();
    M_VJobInfo mvj = new M_VJobInfo();
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        M_UserInfo mu = buser.GetLogin();
            
        // Users without a login record are sent to Login.aspx.
        if (mu.IsNull)
            Response.Redirect("Login.aspx");
        if (!IsPostBack)
        {
            int jid = DataConverter.CLng(Request.QueryString["PositionID"]);
            if (jid == 0)
            {
                this.txtTitle.Text = "添加职位";
                // Add mode names its hidden field "Positionid". The submit handler reads
                // "Positionidinput", so in add mode it sees no value, gets 0 and inserts.
                HiddenField hid_positionid = new HiddenField();
                hid_positionid.ID = "Positionid";
                hid_positionid.Value = "0";
                Form.Controls.Add(hid_positionid);
            }
            else
            {
                this.txtTitle.Text = "修改职位";
                M_VJobInfo vinfo = vll.GetSelect(jid);
                this.Jname.Text = vinfo.Jname;
                this.Jnum.Text = vinfo.Jnum.ToString();
                this.Jinfo.Text = vinfo.Jinfo;
                this.Jadd.Text = vinfo.Jadd;
                this.Jendtime.Text = vinfo.Jendtime.ToString();
                // This hidden field is added only on the first load. Its value still arrives on
                // submit through Request.Form, which reads the posted data.
                HiddenField hfpositionid = new HiddenField();
                hfpositionid.ID = "Positionidinput";
                hfpositionid.Value = jid.ToString();
                Form.Controls.Add(hfpositionid);

            }
        }
    }
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        int jid = DataConverter.CLng(Request.Form["Positionidinput"]);
        if (jid > 0)
        {
            M_VJobInfo vinfo = vll.GetSelect(jid);
            // Compares the stored owner with the current user before the fields are overwritten.
            if (vinfo.JSclass != buser.GetLogin().UserID)
                function.WriteErrMsg("您没有权限修改此职位");
            vinfo.Jaddtime = DateTime.Now;
            vinfo.Jname = Jname.Text;
            vinfo.Jnum = DataConverter.CLng(Jnum.Text);
            // Owner and add time are reset to the current user and the current time on every save.
            vinfo.JSclass = buser.GetLogin().UserID;
            vinfo.Jinfo = Jinfo.Text;
            vinfo.Jendtime = DataConverter.CDate(Jendtime.Text);
            vinfo.Jadd = Jadd.Text;
            vll.GetUpdate(vinfo);
        }
        else
        {
            M_VJobInfo vinfo = new M_VJobInfo();
            vinfo.Jid = 0;
            vinfo.Jaddtime = DateTime.Now;
            vinfo.Jname = Jname.Text;
            vinfo.Jnum = DataConverter.CLng(Jnum.Text);
            vinfo.JSclass = buser.GetLogin().UserID;
            vinfo.Jinfo = Jinfo.Text;
            vinfo.Jadd = Jadd.Text;
            vinfo.Jendtime = DataConverter.CDate(Jendtime.Text);
            vll.GetInsert(vinfo);
        }
        Response.Write("<script>alert('操作成功!'); location.href='PositionManage.aspx';</script>");
    }
}
