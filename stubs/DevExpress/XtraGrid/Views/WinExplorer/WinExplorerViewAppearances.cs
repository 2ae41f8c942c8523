// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewAppearances (DevExpress is not served): the appearances of a WinExplorerView's parts.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewAppearances
    {
        /// <summary>
        /// This stub applies only EmptySpace's back colour, whereas DevExpress uses each appearance
        /// to draw its part.
        /// </summary>
        internal event EventHandler Changed;

        public WinExplorerViewAppearances()
        {
            foreach (var a in new[] { EmptySpace, ItemNormal, ItemHovered, ItemPressed, GroupCaption, ViewCaption })
                a.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        public AppearanceObject EmptySpace { get; } = new AppearanceObject();
        public AppearanceObject ItemNormal { get; } = new AppearanceObject();
        public AppearanceObject ItemHovered { get; } = new AppearanceObject();
        public AppearanceObject ItemPressed { get; } = new AppearanceObject();
        public AppearanceObject GroupCaption { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }
}
