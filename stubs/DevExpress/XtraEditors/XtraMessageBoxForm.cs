// Stand-in for DevExpress.XtraEditors.XtraMessageBoxForm (DevExpress is not served): a message box window with an icon, the text and one SimpleButton per result.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraMessageBoxForm : XtraForm
    {
        private readonly LabelControl label = new LabelControl();
        private readonly PictureBox iconBox = new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage, Size = new Size(40, 40) };
        private readonly List<SimpleButton> buttons = new List<SimpleButton>();

        internal XtraMessageBoxForm(XtraMessageBoxArgs args)
        {
            Text = args.Caption ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = args.Owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            label.AllowHtmlString = args.AllowHtmlText == DefaultBoolean.True;
            label.AutoSizeMode = LabelAutoSizeMode.Vertical;
            label.Text = args.Text ?? string.Empty;
            label.Appearance.Assign(args.Appearance);
            if (args.Icon != null)
            {
                iconBox.Image = args.Icon.ToBitmap();
                Controls.Add(iconBox);
            }
            Controls.Add(label);
            var results = args.Buttons != null && args.Buttons.Length > 0 ? args.Buttons : new[] { DialogResult.OK };
            foreach (var result in results)
            {
                var button = new SimpleButton { DialogResult = result, Text = ButtonText(result), Size = new Size(80, 26) };
                buttons.Add(button);
                Controls.Add(button);
            }
            AcceptButton = buttons[0];
            int cancel = Array.IndexOf(results, DialogResult.Cancel);
            if (cancel < 0) cancel = Array.IndexOf(results, DialogResult.No);
            if (cancel >= 0) CancelButton = buttons[cancel];
        }

        /// <summary>
        /// Button texts here are fixed English words. DevExpress takes them from its localizer, so
        /// there they follow the UI language.
        /// </summary>
        private static string ButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.OK: return "OK";
                case DialogResult.Cancel: return "Cancel";
                case DialogResult.Abort: return "Abort";
                case DialogResult.Retry: return "Retry";
                case DialogResult.Ignore: return "Ignore";
                case DialogResult.Yes: return "Yes";
                case DialogResult.No: return "No";
                default: return result.ToString();
            }
        }

        /// <summary>Places the text, icon and (visible) buttons, after Showing handlers have set their texts and widths.</summary>
        internal void ArrangeControls()
        {
            int left = iconBox.Image != null ? 64 : 16;
            int textWidth = Math.Max(200, Math.Min(480, TextRenderer.MeasureText(label.DisplayText, label.Font).Width + 8));
            label.Width = textWidth;
            label.Location = new Point(left, 20);
            label.AutoSizeMode = LabelAutoSizeMode.Vertical;
            iconBox.Location = new Point(14, 14);
            int buttonsWidth = 0;
            foreach (var b in buttons)
            {
                if (b.OwnVisible && b.Width > 0) buttonsWidth += b.Width + 8;
            }
            int contentWidth = Math.Max(left + textWidth + 16, buttonsWidth + 24);
            int top = Math.Max(label.Bottom, iconBox.Image != null ? iconBox.Bottom : 0) + 16;
            int x = contentWidth - 16 - buttonsWidth + 8;
            foreach (var b in buttons)
            {
                if (!b.OwnVisible || b.Width <= 0) continue;
                b.Location = new Point(x, top);
                x += b.Width + 8;
            }
            ClientSize = new Size(contentWidth, top + 26 + 14);
        }
    }
}
