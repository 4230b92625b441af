public partial class CN_galmerel_Position_AddPosition
{
    protected global::System.Web.UI.WebControls.Label txtTitle;
    protected global::System.Web.UI.WebControls.TextBox Jname;
    protected global::System.Web.UI.WebControls.TextBox Jnum;
    protected global::System.Web.UI.WebControls.TextBox Jinfo;
    protected global::System.Web.UI.WebControls.TextBox Jadd;
    protected global::System.Web.UI.WebControls.TextBox Jendtime;
    protected global::System.Web.UI.WebControls.Button EBtnSubmit;
}
