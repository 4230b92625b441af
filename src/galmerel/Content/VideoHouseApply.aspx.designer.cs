public partial class CN_galmerel_Content_VideoHouseApply
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox txtHouseName;
    protected global::System.Web.UI.WebControls.DropDownList Position;
    protected global::System.Web.UI.WebControls.DropDownList dlHousePersonNum;
    protected global::System.Web.UI.WebControls.Button EBtnSubmit;
}
