// Stand-in for DevExpress.XtraTreeList.TreeListOptionsMenu (DevExpress is not served): which built-in menus a TreeList offers (kept; the stand-in has none).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsMenu
    {
        public bool EnableNodeMenu { get; set; } = true;
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool ShowExpandCollapseItems { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }
}
