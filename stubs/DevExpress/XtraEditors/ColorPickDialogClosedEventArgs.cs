// Stand-in for DevExpress.XtraEditors.ColorPickDialogClosedEventArgs (DevExpress is not served): the colour dialog of a colour picker has closed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ColorPickDialogClosedEventArgs : EventArgs
    {
        public ColorPickDialogClosedEventArgs(DialogResult result, Color color)
        {
            Result = result;
            Color = color;
        }

        public DialogResult Result { get; }

        public Color Color { get; }
    }
}
