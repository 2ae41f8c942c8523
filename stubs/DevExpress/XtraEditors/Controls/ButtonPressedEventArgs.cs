// Stand-in for DevExpress.XtraEditors.Controls.ButtonPressedEventArgs (DevExpress is not served): the editor button that was pressed.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }
}
