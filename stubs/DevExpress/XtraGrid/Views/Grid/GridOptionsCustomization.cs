// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsCustomization (DevExpress is not served): what the user may change in a GridView.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowGroup { get; set; } = true;
        public bool CustomizationFormSearchBoxVisible { get; set; }
    }
}
