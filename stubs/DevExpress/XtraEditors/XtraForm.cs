// Stand-in for DevExpress.XtraEditors.XtraForm (DevExpress is not served): a Windows Forms Form with an Appearance, look-and-feel and icon options.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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

        private Size laidOutClientSize;
        private readonly Dictionary<Control, Size> missedResize = new Dictionary<Control, Size>();

        /// <summary>
        /// Mono lays out only the visible children when a form is resized, and later takes a hidden child's
        /// unchanged bounds for its anchor distances: a panel anchored to the bottom that was hidden while the form
        /// shrank would grow past the form when shown again. The resizing that a hidden anchored child missed is
        /// kept, and applied before the layout that shows it, as under .NET.
        /// </summary>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            if (Visible && !laidOutClientSize.IsEmpty)
                foreach (Control c in Controls)
                    if (!c.Visible && c.Dock == DockStyle.None)
                        missedResize[c] = (missedResize.TryGetValue(c, out Size missed) ? missed : Size.Empty) + (ClientSize - laidOutClientSize);
            laidOutClientSize = ClientSize;
            base.OnClientSizeChanged(e);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            foreach (Control c in missedResize.Keys.Where(k => k.Visible).ToList())
            {
                Size missed = missedResize[c];
                missedResize.Remove(c);
                Rectangle b = c.Bounds;
                if ((c.Anchor & AnchorStyles.Right) != 0) { if ((c.Anchor & AnchorStyles.Left) != 0) b.Width += missed.Width; else b.X += missed.Width; }
                if ((c.Anchor & AnchorStyles.Bottom) != 0) { if ((c.Anchor & AnchorStyles.Top) != 0) b.Height += missed.Height; else b.Y += missed.Height; }
                c.Bounds = b;
            }
            base.OnLayout(levent);
        }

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
