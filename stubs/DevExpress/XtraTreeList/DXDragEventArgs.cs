// Stand-in for DevExpress.XtraTreeList.DXDragEventArgs (DevExpress is not served): a drag over a TreeList: the dragged node, the node under the mouse and where the drop goes.
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class DXDragEventArgs
    {
        public DXDragEventArgs(DragEventArgs args, TreeListNode node, TreeListNode targetNode, DragInsertPosition position)
        {
            Args = args;
            Node = node;
            TargetNode = targetNode;
            DragInsertPosition = position;
        }

        public DragEventArgs Args { get; private set; }

        public TreeListNode Node { get; private set; }

        public TreeListNode TargetNode { get; private set; }

        public DragInsertPosition DragInsertPosition { get; private set; }

        public IDataObject Data { get { return Args?.Data; } }
    }
}
