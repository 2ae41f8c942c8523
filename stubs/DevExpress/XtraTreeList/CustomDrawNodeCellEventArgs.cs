// Stand-in for DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs (DevExpress is not served): a node cell about to be drawn; a handler may draw it or change its text and colours.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, object cellValue, string cellText)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
            Node = node;
            Column = column;
            CellValue = cellValue;
            CellText = cellText;
        }

        public GraphicsCache Cache { get; private set; }

        public Graphics Graphics { get { return Cache.Graphics; } }

        public Rectangle Bounds { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public TreeListNode Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public string CellText { get; set; }

        public bool Handled { get; set; }
    }
}
