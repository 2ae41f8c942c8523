// Stand-in for DevExpress.XtraTreeList.TreeListOptionsCustomization (DevExpress is not served): what the user may change in a TreeList.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
    }
}
