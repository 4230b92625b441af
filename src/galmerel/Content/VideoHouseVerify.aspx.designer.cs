public partial class CN_galmerel_Content_VideoHouseVerify
{
    protected global::Controls.ExGridView gvCard;
}
