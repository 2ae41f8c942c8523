// Stand-in for DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs (DevExpress is not served): asks which tool tip to show where the mouse is.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object obj, ToolTipControlInfo info, Point controlMousePosition)
        {
            SelectedControl = control;
            SelectedObject = obj;
            Info = info;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; }

        public object SelectedObject { get; }

        public ToolTipControlInfo Info { get; set; }

        public Point ControlMousePosition { get; }
    }
}
