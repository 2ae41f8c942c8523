// Stand-in for DevExpress.XtraEditors.XtraMessageBoxArgs (DevExpress is not served): what a message box shows (text, caption, buttons, icon) and its Showing event.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraMessageBoxArgs
    {
        public IWin32Window Owner { get; set; }

        public string Caption { get; set; } = string.Empty;

        public string Text { get; set; } = string.Empty;

        public DialogResult[] Buttons { get; set; } = { DialogResult.OK };

        public Icon Icon { get; set; }

        /// <summary>The appearance of the message text.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public DefaultBoolean AllowHtmlText { get; set; } = DefaultBoolean.Default;

        /// <summary>Raised with the box's form before it is shown; the sender is these arguments.</summary>
        public event EventHandler<XtraMessageShowingArgs> Showing;

        internal void RaiseShowing(XtraMessageShowingArgs e)
        {
            Showing?.Invoke(this, e);
        }
    }
}
