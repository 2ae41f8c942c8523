// Stand-in for DevExpress.XtraEditors.SplitPanelVisibility (DevExpress is not served): which panels of a split container are shown.
namespace DevExpress.XtraEditors
{
    public enum SplitPanelVisibility
    {
        Both,
        Panel1,
        Panel2
    }
}
