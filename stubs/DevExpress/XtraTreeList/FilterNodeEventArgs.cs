// Stand-in for DevExpress.XtraTreeList.FilterNodeEventArgs (DevExpress is not served): lets a handler decide whether a node is shown.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node, bool isFitDefaultFilter)
            : base(node)
        {
            IsFitDefaultFilter = isFitDefaultFilter;
        }

        /// <summary>Whether the node passes the tree's own filter (its search text: the node or one below it contains the text).</summary>
        public bool IsFitDefaultFilter { get; private set; }

        public bool Handled { get; set; }
    }
}
