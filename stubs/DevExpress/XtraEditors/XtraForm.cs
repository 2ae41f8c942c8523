// Stand-in for DevExpress.XtraEditors.XtraForm (DevExpress is not served): a Windows Forms Form with an Appearance, look-and-feel and icon options.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private readonly FormIconOptions iconOptions;

        public XtraForm()
        {
            iconOptions = new FormIconOptions(this);
            appearance.Changed += (s, e) => BaseStyleControl.ApplyAppearance(this, appearance);
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        public FormIconOptions IconOptions { get { return iconOptions; } }

        /// <summary>The title shown in the window's caption bar, which is the form's Text.</summary>
        public string Caption { get { return Text; } set { Text = value; } }

        /// <summary>
        /// Close() sends WM_CLOSE, which Mono's Form drops while the form is disabled; a form that disables itself
        /// while it works and then closes itself is enabled for the close, as it closes under .NET (and disabled
        /// again if a FormClosing handler keeps it open).
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_CLOSE = 0x0010;
            if (m.Msg == WM_CLOSE && !Enabled)
            {
                Enabled = true;
                base.WndProc(ref m);
                if (!IsDisposed && Visible) Enabled = false;
                return;
            }
            base.WndProc(ref m);
        }
    }
}
