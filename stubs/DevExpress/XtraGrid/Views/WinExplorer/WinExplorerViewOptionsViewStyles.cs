// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewOptionsViewStyles (DevExpress is not served): the settings of each item style.
using System;
using System.Drawing;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewOptionsViewStyles
    {
        internal event EventHandler Changed;

        public WinExplorerViewOptionsViewStyles()
        {
            foreach (var s in new[] { ExtraLarge, Large, Medium, Small, Tiles, List, Content })
                s.Changed += (o, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        public WinExplorerViewStyleOptions ExtraLarge { get; } = new WinExplorerViewStyleOptions(new Size(256, 256));
        public WinExplorerViewStyleOptions Large { get; } = new WinExplorerViewStyleOptions(new Size(96, 96));
        public WinExplorerViewStyleOptions Medium { get; } = new WinExplorerViewStyleOptions(new Size(48, 48));
        public WinExplorerViewStyleOptions Small { get; } = new WinExplorerViewStyleOptions(new Size(16, 16));
        public WinExplorerViewStyleOptions Tiles { get; } = new WinExplorerViewStyleOptions(new Size(48, 48));
        public WinExplorerViewStyleOptions List { get; } = new WinExplorerViewStyleOptions(new Size(16, 16));
        public WinExplorerViewStyleOptions Content { get; } = new WinExplorerViewStyleOptions(new Size(48, 48));
    }
}
