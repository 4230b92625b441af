public partial class CN_galmerel_CompanyHouseManage
{
    protected global::Controls.ExGridView gvCard;
}
