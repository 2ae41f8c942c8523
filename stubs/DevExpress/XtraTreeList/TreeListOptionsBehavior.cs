// Stand-in for DevExpress.XtraTreeList.TreeListOptionsBehavior (DevExpress is not served): editing and expanding behaviour of a TreeList.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool AutoNodeHeight { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool PopulateServiceColumns { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool AutoPopulateColumns { get; set; } = true;
    }
}
