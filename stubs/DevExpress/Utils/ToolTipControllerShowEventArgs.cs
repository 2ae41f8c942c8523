// Stand-in for DevExpress.Utils.ToolTipControllerShowEventArgs (DevExpress is not served): what ToolTipController.ShowHint shows.
using System;

namespace DevExpress.Utils
{
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public string ToolTip { get; set; } = string.Empty;

        public SuperToolTip SuperTip { get; set; }
    }
}
