// Stand-in for DevExpress.XtraTreeList.ViewInfo.RowInfo (DevExpress is not served): a shown row of a TreeList and its cells.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfo
    {
        internal RowInfo(TreeListNode node, Rectangle bounds, List<CellInfo> cells)
        {
            Node = node;
            Bounds = bounds;
            Cells = cells;
        }

        public TreeListNode Node { get; private set; }

        public Rectangle Bounds { get; private set; }

        public List<CellInfo> Cells { get; private set; }
    }
}
