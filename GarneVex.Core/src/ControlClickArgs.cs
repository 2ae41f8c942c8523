/*
 * Event data for a control click: the clicked control, the raw event payload and optional mouse
 * details.
 */
using System;
using System.Windows.Forms;

namespace GarneVex.Core
{
    public class ControlClickArgs : EventArgs
    {
        public IControl Control { get; set; }
        public object Data { get; set; }
        public System.Windows.Forms.MouseEventArgs Mouse { get; set; }
    }
}
