// Stand-in for DevExpress.XtraTreeList.FilterNodeEventArgs (DevExpress is not served): lets a handler decide whether a node is shown.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node)
            : base(node)
        {
            IsFitDefaultFilter = true;
        }

        /// <summary>Whether the node passes the tree's own filter; the stand-in has no filter, so always true.</summary>
        public bool IsFitDefaultFilter { get; private set; }

        public bool Handled { get; set; }
    }
}
