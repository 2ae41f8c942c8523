// Stand-in for DevExpress.XtraTreeList.TreeListOptionsFind (DevExpress is not served): find panel settings of a TreeList (kept; the stand-in has no find panel).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
    }
}
