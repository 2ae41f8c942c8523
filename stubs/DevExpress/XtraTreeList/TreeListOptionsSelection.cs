// Stand-in for DevExpress.XtraTreeList.TreeListOptionsSelection (DevExpress is not served): how nodes of a TreeList are selected.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public TreeListMultiSelectMode MultiSelectMode { get; set; } = TreeListMultiSelectMode.RowSelect;
        public bool InvertSelection { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool SelectNodesOnRightClick { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }
}
