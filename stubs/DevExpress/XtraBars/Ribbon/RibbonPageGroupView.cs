// Stand-in helper for DevExpress.XtraBars.Ribbon (DevExpress is not served): the Windows Forms control drawing one ribbon group (item strip, caption, caption button).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Unlike DevExpress ribbon groups, which switch their items to smaller styles as space runs
    /// out, this view always sizes itself to fit all its available items and its caption, at a
    /// fixed height of 92 pixels.
    /// </summary>
    internal class RibbonPageGroupView : Control
    {
        internal const int GroupHeight = 92;
        private const int CaptionHeight = 18;
        private readonly RibbonPageGroup group;
        private readonly ToolStrip strip;
        private readonly Label caption;
        private readonly Button captionButton;
        private readonly ToolTip toolTip = new ToolTip();
        private bool updating;

        public RibbonPageGroupView(RibbonPageGroup group)
        {
            this.group = group;
            Margin = new Padding(0, 0, 2, 0);
            strip = new ToolStrip
            {
                GripStyle = ToolStripGripStyle.Hidden,
                Dock = DockStyle.None,
                AutoSize = false,
                CanOverflow = false,
                RenderMode = ToolStripRenderMode.System,
                Padding = Padding.Empty,
                Location = new Point(1, 1)
            };
            caption = new Label
            {
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = SystemColors.GrayText
            };
            captionButton = new Button
            {
                FlatStyle = FlatStyle.Flat,
                Size = new Size(14, 14),
                Text = string.Empty,
                TabStop = false
            };
            captionButton.FlatAppearance.BorderSize = 0;
            captionButton.Paint += (s, e) => ControlPaint.DrawSizeGrip(e.Graphics, captionButton.BackColor, 0, 0, 14, 14);
            captionButton.Click += (s, e) => group.RaiseCaptionButtonClick();
            Controls.Add(strip);
            Controls.Add(caption);
            Controls.Add(captionButton);
            strip.Layout += (s, e) => UpdateBounds();
            UpdateCaption();
        }

        public void FillItems()
        {
            if (UiThread.Defer(this, FillItems)) return;
            BarLinkViews.Fill(strip.Items, group.ItemLinks, BarItemViewKind.Ribbon);
            UpdateBounds();
        }

        /// <summary>Shows the group's visible and enabled state.</summary>
        public void UpdateState()
        {
            if (UiThread.Defer(this, UpdateState)) return;
            Visible = group.Visible;
            Enabled = group.Enabled;
        }

        public void UpdateCaption()
        {
            if (UiThread.Defer(this, UpdateCaption)) return;
            caption.Text = group.Text;
            captionButton.Visible = group.ShowCaptionButton;
            toolTip.SetToolTip(caption, group.ToolTipText);
            UpdateBounds();
        }

        /// <summary>Sizes the item strip to its items (full item height, so large images fit) and the group around it and its caption.</summary>
        private void UpdateBounds()
        {
            if (updating) return;
            updating = true;
            try
            {
                int itemsWidth = strip.Padding.Horizontal + 2;
                foreach (ToolStripItem item in strip.Items)
                {
                    if (item.Available) itemsWidth += item.GetPreferredSize(Size.Empty).Width + item.Margin.Horizontal;
                }
                int captionWidth = TextRenderer.MeasureText(caption.Text ?? string.Empty, caption.Font).Width + (captionButton.Visible ? 20 : 8);
                int width = Math.Max(Math.Max(itemsWidth + 2, captionWidth), 40);
                Size = new Size(width + 1, GroupHeight);
                caption.SetBounds(0, GroupHeight - CaptionHeight, width - (captionButton.Visible ? 14 : 0), CaptionHeight);
                captionButton.Location = new Point(width - 15, GroupHeight - 16);
                strip.SetBounds((width - itemsWidth) / 2, 1, itemsWidth, GroupHeight - CaptionHeight - 2);
            }
            finally
            {
                updating = false;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawLine(pen, Width - 1, 4, Width - 1, Height - 4);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BarLinkViews.Clear(strip.Items);
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
