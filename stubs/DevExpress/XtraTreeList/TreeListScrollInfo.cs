// Stand-in for DevExpress.XtraTreeList.TreeListScrollInfo (DevExpress is not served): the scroll bars of a TreeList.
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public class TreeListScrollInfo
    {
        internal TreeListScrollInfo(ScrollBar vScroll)
        {
            VScroll = vScroll;
        }

        public ScrollBar VScroll { get; private set; }

        public bool VScrollVisible { get { return VScroll.Visible; } }
    }
}
