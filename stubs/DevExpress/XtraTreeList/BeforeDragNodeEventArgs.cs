// Stand-in for DevExpress.XtraTreeList.BeforeDragNodeEventArgs (DevExpress is not served): a node about to be dragged; a handler may refuse it.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class BeforeDragNodeEventArgs : EventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node)
        {
            Node = node;
            CanDrag = true;
        }

        public TreeListNode Node { get; private set; }

        public bool CanDrag { get; set; }
    }
}
