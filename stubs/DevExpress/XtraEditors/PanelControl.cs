// Stand-in for DevExpress.XtraEditors.PanelControl (DevExpress is not served): a Windows Forms Panel drawing its Appearance colours, border and content image.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private BorderStyles borderStyle = BorderStyles.Default;
        private Image contentImage;

        public PanelControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            appearance.Changed += (s, e) => OnAppearanceChanged();
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        /// <summary>Control.DeviceDpi, which Mono's Windows Forms does not have: the display's DPI.</summary>
        public new int DeviceDpi { get { return BaseControl.ScreenDpi; } }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                PerformLayout();
                Invalidate();
            }
        }

        /// <summary>Raised when the panel's contents scroll.</summary>
        public new event XtraScrollEventHandler Scroll;

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Scroll?.Invoke(this, new XtraScrollEventArgs(se));
        }

        public Image ContentImage
        {
            get { return contentImage; }
            set { contentImage = value; Invalidate(); }
        }

        /// <summary>Width of the drawn border.</summary>
        internal int BorderWidth
        {
            get { return borderStyle == BorderStyles.NoBorder ? 0 : 1; }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                var r = base.DisplayRectangle;
                int b = BorderWidth;
                var top = ContentTop;
                return new Rectangle(r.X + b, r.Y + top, Math.Max(0, r.Width - 2 * b), Math.Max(0, r.Height - top - b));
            }
        }

        /// <summary>Space above the content: the border (a group box adds its caption).</summary>
        internal virtual int ContentTop { get { return BorderWidth; } }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected virtual void OnAppearanceChanged()
        {
            BaseStyleControl.ApplyAppearance(this, appearance);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (appearance.Options.UseBackColor && !appearance.BackColor2.IsEmpty && Width > 0 && Height > 0)
            {
                using (var brush = new LinearGradientBrush(ClientRectangle, appearance.BackColor, appearance.BackColor2, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            else
            {
                base.OnPaintBackground(e);
            }
            if (contentImage != null)
                e.Graphics.DrawImage(contentImage, LabelControl.AlignRectangle(ClientRectangle, contentImage.Size, ContentAlignment.MiddleCenter));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderWidth > 0)
                BaseStyleControl.DrawBorder(e.Graphics, new Rectangle(0, 0, Width - 1, Height - 1), borderStyle,
                    appearance.Options.UseBorderColor ? appearance.BorderColor : Color.Empty);
        }
    }
}
