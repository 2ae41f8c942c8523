// Stand-in for DevExpress.XtraEditors.ListBoxDrawItemEventArgs (DevExpress is not served): an item of a list box about to be drawn, with the appearance to draw it in.
using System;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics graphics, AppearanceObject appearance, Rectangle bounds, object item, int index, bool selected)
        {
            Graphics = graphics;
            Appearance = appearance;
            Bounds = bounds;
            Item = item;
            Index = index;
            Selected = selected;
        }

        public Graphics Graphics { get; }

        public AppearanceObject Appearance { get; }

        public Rectangle Bounds { get; }

        public object Item { get; }

        public int Index { get; }

        public bool Selected { get; }

        /// <summary>Set by a handler that drew the item itself.</summary>
        public bool Handled { get; set; }
    }
}
