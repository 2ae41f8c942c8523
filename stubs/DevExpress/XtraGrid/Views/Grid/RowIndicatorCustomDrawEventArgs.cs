// Stand-in for DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs (DevExpress is not served): a row indicator cell about to be drawn.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, int rowHandle, IndicatorObjectInfoArgs info)
        {
            Cache = cache;
            RowHandle = rowHandle;
            Info = info;
        }

        public GraphicsCache Cache { get; private set; }

        public Graphics Graphics { get { return Cache.Graphics; } }

        public int RowHandle { get; private set; }

        public IndicatorObjectInfoArgs Info { get; private set; }

        public Rectangle Bounds { get { return Info.Bounds; } }

        public AppearanceObject Appearance { get { return Info.Appearance; } }

        public bool Handled { get; set; }
    }
}
