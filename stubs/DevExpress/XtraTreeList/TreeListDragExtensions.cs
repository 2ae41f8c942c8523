// Stand-in for the DevExpress.XtraTreeList drag helpers (DevExpress is not served): reads a DragEventArgs over a TreeList as a DXDragEventArgs.
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public static class TreeListDragExtensions
    {
        public static DXDragEventArgs GetDXDragEventArgs(this DragEventArgs e, TreeList treeList)
        {
            return treeList.CreateDragArgs(e);
        }
    }
}
