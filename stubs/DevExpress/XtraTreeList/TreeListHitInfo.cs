// Stand-in for DevExpress.XtraTreeList.TreeListHitInfo (DevExpress is not served): what of a TreeList lies under a point.
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }

        public TreeListNode Node { get; internal set; }

        public TreeListColumn Column { get; internal set; }

        public Point MousePoint { get; internal set; }

        public bool InRow { get { return Node != null; } }

        public bool InRowCell { get { return HitInfoType == HitInfoType.Cell; } }

        public bool InRowCheckBox { get { return HitInfoType == HitInfoType.NodeCheckBox; } }

        public bool InRowStateImage { get { return HitInfoType == HitInfoType.StateImage; } }

        public bool InRowButton { get { return HitInfoType == HitInfoType.Button; } }

        public bool InColumn { get { return HitInfoType == HitInfoType.Column; } }
    }
}
