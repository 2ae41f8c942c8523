// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsDetail (DevExpress is not served): master-detail settings (kept; the stand-in shows no detail views).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
    }
}
