// Stand-in for DevExpress.XtraTreeList.CheckNodeEventArgs (DevExpress is not served): a node about to change its check state; a handler may refuse it.
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state)
            : base(node)
        {
            PrevState = prevState;
            State = state;
            CanCheck = true;
        }

        public CheckState PrevState { get; private set; }

        public CheckState State { get; set; }

        public bool CanCheck { get; set; }
    }
}
