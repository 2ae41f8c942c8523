// Stand-in for DevExpress.XtraTreeList.BeforeExpandEventArgs (DevExpress is not served): a node about to expand; a handler may refuse it.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node)
            : base(node)
        {
            CanExpand = true;
        }

        public bool CanExpand { get; set; }
    }
}
