public partial class CN_galmerel_Position_PositionManage
{
    protected global::Controls.ExGridView gvCard;
}
