// Stand-in for DevExpress.XtraTreeList.ViewInfo.CellInfo (DevExpress is not served): a shown cell of a TreeList row.
using System.Drawing;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class CellInfo
    {
        internal CellInfo(TreeListColumn column, Rectangle bounds)
        {
            Column = column;
            Bounds = bounds;
        }

        public TreeListColumn Column { get; private set; }

        public Rectangle Bounds { get; private set; }
    }
}
