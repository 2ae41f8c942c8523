// Stand-in for DevExpress.XtraTreeList.CustomRowFilterEventArgs (DevExpress is not served): lets a handler hide or show a node.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CustomRowFilterEventArgs : EventArgs
    {
        public CustomRowFilterEventArgs(TreeListNode node, object row)
        {
            Node = node;
            Row = row;
            Visible = true;
        }

        public TreeListNode Node { get; private set; }

        /// <summary>The node's data record (bound mode), else null.</summary>
        public object Row { get; private set; }

        public bool Visible { get; set; }

        public bool Handled { get; set; }
    }
}
