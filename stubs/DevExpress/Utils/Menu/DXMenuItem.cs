// Stand-in for DevExpress.Utils.Menu.DXMenuItem (DevExpress is not served): an item of a popup menu.
using System;
using System.Drawing;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem()
            : this(string.Empty)
        {
        }

        public DXMenuItem(string caption)
        {
            Caption = caption;
        }

        public DXMenuItem(string caption, EventHandler click)
            : this(caption)
        {
            if (click != null) Click += click;
        }

        public string Caption { get; set; }

        public Image Image { get; set; }

        public bool BeginGroup { get; set; }

        public bool Visible { get; set; } = true;

        public bool Enabled { get; set; } = true;

        public object Tag { get; set; }

        public event EventHandler Click;

        /// <summary>Raises Click, as choosing the item does.</summary>
        internal virtual void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
