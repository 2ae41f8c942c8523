// Stand-in for DevExpress.XtraEditors.HyperlinkLabelControl (DevExpress is not served): a label drawn as a link that raises HyperlinkClick when clicked.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl()
        {
            Cursor = Cursors.Hand;
            if (!Appearance.Options.UseForeColor) ForeColor = Color.FromArgb(0, 102, 204);
            Font = new Font(Font, FontStyle.Underline);
        }

        public event HyperlinkClickEventHandler HyperlinkClick;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
                HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Text = DisplayText, MouseArgs = e });
        }
    }
}
