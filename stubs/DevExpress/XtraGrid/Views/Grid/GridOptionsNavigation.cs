// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsNavigation (DevExpress is not served): keyboard navigation settings of a GridView.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsNavigation
    {
        public bool AutoMoveRowFocus { get; set; } = true;
        public bool EnterMoveNextColumn { get; set; }
    }
}
