/*
 * Lets a company user apply for a video room tied to one of their job postings, or edit a pending
 * application. Page_Load admits only users whose group has CompanyGroup 1, fills the job list, and
 * places a hidden "rid" field in the form: 0 for a new application, or the application's Rid when
 * editing. EBtnSubmit_Click reads that posted "rid" to choose between updating an existing
 * application and inserting a new one. A new application is refused if the job already has a
 * pending application or an existing room. The room's minimum size is derived from the selected
 * maximum.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ZoomLa.BLL;
using ZoomLa.Common;
using ZoomLa.Model;

public partial class CN_galmerel_Content_VideoHouseApply : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_Group bgroup = new B_Group();
    B_VideoHouseApply bnvh = new B_VideoHouseApply();
    B_VJobInfo jll = new B_VJobInfo();
    B_VideoHouse hll = new B_VideoHouse();
    protected string navi = "申请";
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();//效验是否登录
        int i = buser.GetLogin().UserID;
        // CompanyGroup 1 continues. Both 0 and any other value write an alert that goes back in
        // history, and then end the response, so the rest of the page is not processed.
        switch (bgroup.GetByID(buser.GetLogin().GroupID).CompanyGroup)
        {
            case 0:
                Response.Write("<script>alert('您没有申请或修改视频房间权限');history.back();</script>");
                Response.End();
                break;
            case 1:
                if (!IsPostBack)
                {
                    // Lists only the user's own jobs (JSclass equals the user ID) that do not yet
                    // appear as RJob in ZL_VideoHouse, so a job that already has a room cannot be
                    // chosen.
                    DataTable dt = jll.Select_Where("JSclass=" + i.ToString() + " and Jid not in (select RJob from ZL_VideoHouse)", "*", "");
                    Position.DataSource = dt;
                    Position.DataTextField = "Jname";
                    Position.DataValueField = "Jid";
                    Position.DataBind();
                }
                break;
            default:
                Response.Write("<script>alert('您没有申请或修改视频房间权限');history.back();</script>");
                Response.End();
                break;
        }

        // Without EidteID the page is in apply mode. The "rid" field is added on every request
        // with value 0, which later sends the submit handler down the insert path.
        if (string.IsNullOrEmpty(Request.QueryString["EidteID"]))
        {
            Label1.Text = "申请视频房间";
            HiddenField hf_rid = new HiddenField();
            hf_rid.ID = "rid";
            hf_rid.Value = "0";
            Form.Controls.Add(hf_rid);
        }
        else
        {
            if (!IsPostBack)
            {
                int Id = DataConverter.CLng(Request.QueryString["EidteID"]);

                Label1.Text = "修改视频房间";

                // Checks that an application with this Rid exists before loading it, so a missing
                // record is reported instead of read.
                DataTable dt = bnvh.Select_Where("Rid=" + Id, "*", "");
                if (dt.Rows.Count > 0)
                {
                    M_VideoHouseApply vinfo = bnvh.GetSelect(DataConverter.CLng(Request.QueryString["EidteID"]));
                    // Only the application's owner gets the form filled in. The job list is
                    // disabled because the update path never changes RJob.
                    if (vinfo.ComapnyID == i)
                    {
                        this.txtHouseName.Text = vinfo.Rname;
                        this.Position.SelectedValue = vinfo.RJob.ToString();
                        this.Position.Enabled = false;
                        this.dlHousePersonNum.SelectedValue = vinfo.RMaxSize.ToString();
                        HiddenField hf_rid = new HiddenField();
                        hf_rid.ID = "rid";
                        // Carrying the record's Rid in "rid" makes the submit handler take the
                        // update branch.
                        hf_rid.Value = vinfo.Rid.ToString();
                        Form.Controls.Add(hf_rid);
                        EBtnSubmit.Text = "修改";
                    }
                    else
                    {
                        function.WriteErrMsg("您没有权限修改此视频房间");
                    }
                }
                else
                {
                    function.WriteErrMsg("找不到该视频房间");
                }
            }
        }

    }


    /// <summary>
    /// Does nothing if the posted "rid" is missing or empty. Request.Form reads the raw posted
    /// value, so it works even though the edit-mode hidden field is added only on the first load.
    /// </summary>
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        // The job list is empty when every job of the user already has a room, so there is nothing
        // to apply for.
        if (string.IsNullOrEmpty(Position.SelectedValue))
        {
            Response.Write("<script>alert('申请失败，没有可申请视频房间的职位！');history.back();</script>");
            return;
        }
        int jid = Convert.ToInt32(Position.SelectedValue);
        if (!string.IsNullOrEmpty(Request.Form["rid"]))
        {
            DataTable dt1 = bnvh.Select_Where("RJob=" + jid, "RJob", "");
            if (Request.Form["rid"] != null)
            {
                // A positive rid means editing an existing application, and zero means a new one.
                if (DataConverter.CLng(Request.Form["rid"]) > 0)
                {
                    int mins = 0;
                    // Derives the minimum room size from the selected maximum: 5 gives 1, 10 gives
                    // 6, and 30 gives 11. Any other value leaves it at 0.
                    switch (DataConverter.CLng(dlHousePersonNum.SelectedValue))
                    {
                        case 5:
                            mins = 1;
                            break;
                        case 10:
                            mins = 6;
                            break;
                        case 30:
                            mins = 11;
                            break;
                    }
                    M_VideoHouseApply vinfo = bnvh.GetSelect(DataConverter.CLng(Request.Form["rid"]));
                    if (vinfo.ComapnyID != buser.GetLogin().UserID)
                    {
                        function.WriteErrMsg("您没有权限修改此视频房间");
                    }
                    // The update rewrites the name, owner, sizes and Addtime, and keeps the stored
                    // RJob.
                    vinfo.Rname = txtHouseName.Text;
                    vinfo.ComapnyID = buser.GetLogin().UserID;
                    vinfo.RMaxSize = DataConverter.CLng(dlHousePersonNum.SelectedValue);
                    vinfo.RMinSize = mins;
                    vinfo.Addtime = DateTime.Now;
                    bnvh.GetUpdate(vinfo);
                    Response.Write("<script>alert('修改房间信息成功！');location.href='../VideoHouseApplyManage.aspx';</script>");
                }
                else
                {
                    // Refuses a second pending application for the same job.
                    if (dt1.Rows.Count > 0)
                    {

                        Response.Write("<script>alert('申请失败，该房间正在审核中！请不要重复提交');history.back();</script>");

                    }
                    else
                    {

                        // Also refuses the job if a room for it already exists in the video house
                        // table.
                        DataTable dtt = hll.Select_Where("RJob=" + jid, "*", "");
                        if (dtt.Rows.Count > 0)
                        {
                            Response.Write("<script>alert('申请失败，该职位已添加视频房间！请不要重复提交');history.back();</script>");
                        }
                        else
                        {
                            int mins = 0;
                            switch (DataConverter.CLng(dlHousePersonNum.SelectedValue))
                            {
                                case 5:
                                    mins = 1;
                                    break;
                                case 10:
                                    mins = 6;
                                    break;
                                case 30:
                                    mins = 11;
                                    break;
                            }

                            M_VideoHouseApply vinfo = new M_VideoHouseApply();
                            vinfo.Rname = txtHouseName.Text;
                            vinfo.ComapnyID = buser.GetLogin().UserID;
                            vinfo.RJob = jid;
                            vinfo.RMaxSize = DataConverter.CLng(dlHousePersonNum.SelectedValue);
                            vinfo.RMinSize = mins;
                            vinfo.Addtime = DateTime.Now;
                            vinfo.Expires = 0;
                            vinfo.Dredgetime = DateTime.Now;
                            // New applications start with Ristrue 0 and Expires 0, waiting for
                            // approval.
                            vinfo.Ristrue = 0;
                            bnvh.GetInsert(vinfo);
                            Response.Write("<script>alert('申请房间成功，请等待管理员审核！');location.href='../VideoHouseApplyManage.aspx';</script>");



                        }
                    }
                }
            }

        }
    }
}
