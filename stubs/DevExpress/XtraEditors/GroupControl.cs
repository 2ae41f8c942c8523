// Stand-in for DevExpress.XtraEditors.GroupControl (DevExpress is not served): a panel with a caption bar drawing its Text and clickable header buttons (no bar when borderless).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraEditors
{
    public class GroupControl : PanelControl
    {
        private readonly AppearanceObject appearanceCaption = new AppearanceObject();
        private readonly GroupCaptionImageOptions captionImageOptions = new GroupCaptionImageOptions();
        private bool showCaption = true;
        private GroupStyle groupStyle = GroupStyle.Default;
        private readonly BaseButtonCollection customHeaderButtons = new BaseButtonCollection();
        private readonly List<KeyValuePair<Rectangle, IBaseButton>> buttonBounds = new List<KeyValuePair<Rectangle, IBaseButton>>();
        private GroupElementLocation customHeaderButtonsLocation;

        public GroupControl()
        {
            customHeaderButtons.Changed += (s, e) => OnCaptionChanged();
            appearanceCaption.Changed += (s, e) => OnCaptionChanged();
            captionImageOptions.Changed += (s, e) => OnCaptionChanged();
        }

        public AppearanceObject AppearanceCaption { get { return appearanceCaption; } }

        public GroupCaptionImageOptions CaptionImageOptions { get { return captionImageOptions; } }

        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; OnCaptionChanged(); }
        }

        public GroupStyle GroupStyle
        {
            get { return groupStyle; }
            set { groupStyle = value; OnCaptionChanged(); }
        }

        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        public BaseButtonCollection CustomHeaderButtons { get { return customHeaderButtons; } }

        public GroupElementLocation CustomHeaderButtonsLocation
        {
            get { return customHeaderButtonsLocation; }
            set { customHeaderButtonsLocation = value; Invalidate(); }
        }

        /// <summary>Raised when a header button is clicked (after a check-style one changes its state).</summary>
        public event BaseButtonEventHandler CustomButtonClick;

        private Font CaptionFont { get { return appearanceCaption.FontOrNull ?? Font; } }

        /// <summary>Height of the caption bar (0 when hidden, as for a borderless group).</summary>
        internal int CaptionHeight
        {
            get
            {
                if (!showCaption || BorderWidth == 0) return 0;
                int h = CaptionFont.Height + 8;
                if (captionImageOptions.Image != null) h = Math.Max(h, captionImageOptions.Image.Height + 6);
                return h;
            }
        }

        internal override int ContentTop { get { return Math.Max(BorderWidth, CaptionHeight); } }

        private void OnCaptionChanged()
        {
            PerformLayout();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int h = CaptionHeight;
            if (h == 0) return;
            var bar = new Rectangle(0, 0, Width, h);
            var back = appearanceCaption.Options.UseBackColor && !appearanceCaption.BackColor.IsEmpty
                ? appearanceCaption.BackColor : ControlPaint.Dark(BackColor, 0.05f);
            using (var brush = new SolidBrush(back)) e.Graphics.FillRectangle(brush, bar);
            int x = 6;
            var image = captionImageOptions.Image;
            var textSize = TextRenderer.MeasureText(Text ?? string.Empty, CaptionFont);
            if (image != null && captionImageOptions.Location != GroupElementLocation.AfterText)
            {
                e.Graphics.DrawImage(image, x, (h - image.Height) / 2, image.Width, image.Height);
                x += image.Width + 4;
            }
            var flags = appearanceCaption.TextOptions.GetFlags(HorzAlignment.Near, VertAlignment.Center, false);
            var color = appearanceCaption.Options.UseForeColor && !appearanceCaption.ForeColor.IsEmpty ? appearanceCaption.ForeColor : ForeColor;
            TextRenderer.DrawText(e.Graphics, Text ?? string.Empty, CaptionFont, new Rectangle(x, 0, Width - x - 6, h), color, flags);
            if (image != null && captionImageOptions.Location == GroupElementLocation.AfterText)
                e.Graphics.DrawImage(image, Math.Min(x + textSize.Width + 4, Width - image.Width - 4), (h - image.Height) / 2, image.Width, image.Height);
            int buttonsX = customHeaderButtonsLocation == GroupElementLocation.AfterText ? x + textSize.Width + 8 : -1;
            DrawHeaderButtons(e.Graphics, h, buttonsX);
            using (var pen = new Pen(SystemColors.ControlDark)) e.Graphics.DrawLine(pen, 0, h - 1, Width, h - 1);
        }

        /// <summary>Draws the header buttons from x (or right-aligned when x is -1) and keeps where each one is.</summary>
        private void DrawHeaderButtons(Graphics g, int captionHeight, int x)
        {
            buttonBounds.Clear();
            var sizes = new List<Size>();
            int total = 0;
            foreach (IBaseButton button in customHeaderButtons)
            {
                var p = button.Properties;
                int w = 8;
                if (p.Image != null) w += p.Image.Width;
                if (p.UseCaption && !string.IsNullOrEmpty(p.Caption)) w += TextRenderer.MeasureText(p.Caption, Font).Width + (p.Image != null ? 2 : 0);
                sizes.Add(new Size(Math.Max(w, 16), captionHeight - 4));
                total += Math.Max(w, 16) + 2;
            }
            if (x < 0) x = Width - total - 4;
            for (int i = 0; i < customHeaderButtons.Count; i++)
            {
                var p = customHeaderButtons[i].Properties;
                var r = new Rectangle(x, 2, sizes[i].Width, sizes[i].Height);
                buttonBounds.Add(new KeyValuePair<Rectangle, IBaseButton>(r, customHeaderButtons[i]));
                if (p.Checked) g.FillRectangle(SystemBrushes.ControlLight, r);
                ControlPaint.DrawBorder(g, r, p.Checked ? SystemColors.Highlight : SystemColors.ControlDark, ButtonBorderStyle.Solid);
                int cx = r.X + 4;
                if (p.Image != null)
                {
                    g.DrawImage(p.Image, cx, r.Y + (r.Height - p.Image.Height) / 2, p.Image.Width, p.Image.Height);
                    cx += p.Image.Width + 2;
                }
                if (p.UseCaption && !string.IsNullOrEmpty(p.Caption))
                    TextRenderer.DrawText(g, p.Caption, Font, new Rectangle(cx, r.Y, r.Right - cx, r.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                x += r.Width + 2;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (var pair in buttonBounds)
            {
                if (!pair.Key.Contains(e.Location)) continue;
                var p = pair.Value.Properties;
                if (p.Style == ButtonStyle.CheckButton) p.Checked = !p.Checked;
                Invalidate();
                CustomButtonClick?.Invoke(this, new BaseButtonEventArgs(pair.Value));
                return;
            }
        }
    }
}
