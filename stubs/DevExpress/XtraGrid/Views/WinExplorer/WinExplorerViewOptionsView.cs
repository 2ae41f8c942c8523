// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewOptionsView (DevExpress is not served): what a WinExplorerView shows.
using System;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewOptionsView
    {
        private WinExplorerViewStyle style = WinExplorerViewStyle.Default;
        internal event EventHandler Changed;

        public WinExplorerViewStyle Style { get { return style; } set { style = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public ImageLayoutMode ImageLayoutMode { get; set; }
        public HorzAlignment ContentHorizontalAlignment { get; set; } = HorzAlignment.Default;
        public bool ShowViewCaption { get; set; }
        public bool ShowDropMark { get; set; }
        public bool ShowExpandCollapseButtons { get; set; }
    }
}
