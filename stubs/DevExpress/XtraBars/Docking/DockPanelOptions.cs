// Stand-in for DevExpress.XtraBars.Docking.DockPanelOptions (DevExpress is not served): which buttons a dock panel's caption shows and whether it may float.
using System;

namespace DevExpress.XtraBars.Docking
{
    public class DockPanelOptions
    {
        private bool showCloseButton = true;
        private bool showAutoHideButton = true;

        internal event EventHandler Changed;

        public bool ShowCloseButton
        {
            get { return showCloseButton; }
            set { showCloseButton = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>Kept; the stand-in's panels do not auto-hide.</summary>
        public bool ShowAutoHideButton
        {
            get { return showAutoHideButton; }
            set { showAutoHideButton = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>Kept; the stand-in's panels float only when docked with DockingStyle.Float.</summary>
        public bool AllowFloating { get; set; } = true;

        public bool ShowMaximizeButton { get; set; } = true;

        public bool ShowMinimizeButton { get; set; } = true;
    }
}
