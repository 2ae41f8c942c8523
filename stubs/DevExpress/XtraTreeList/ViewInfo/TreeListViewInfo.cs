// Stand-in for DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo (DevExpress is not served): where the rows and cells of a TreeList are drawn.
namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListViewInfo
    {
        internal TreeListViewInfo(TreeList treeList)
        {
            RowsInfo = new RowsInfo(treeList);
        }

        public RowsInfo RowsInfo { get; private set; }
    }
}
