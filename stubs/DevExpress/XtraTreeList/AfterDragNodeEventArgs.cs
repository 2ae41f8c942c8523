// Stand-in for DevExpress.XtraTreeList.AfterDragNodeEventArgs (DevExpress is not served): the nodes a drag moved.
using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class AfterDragNodeEventArgs : EventArgs
    {
        public AfterDragNodeEventArgs(IList<TreeListNode> nodes, TreeListNode targetNode, DragInsertPosition position)
        {
            Nodes = nodes;
            TargetNode = targetNode;
            DragInsertPosition = position;
        }

        public IList<TreeListNode> Nodes { get; private set; }

        public TreeListNode Node { get { return Nodes.Count > 0 ? Nodes[0] : null; } }

        public TreeListNode TargetNode { get; private set; }

        public DragInsertPosition DragInsertPosition { get; private set; }
    }
}
