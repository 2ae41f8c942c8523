// Stand-in for DevExpress.XtraEditors.SeparatorControl (DevExpress is not served): a control drawing a separator line across its middle.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SeparatorControl : BaseControl
    {
        private Orientation lineOrientation = Orientation.Horizontal;
        private int lineThickness = 1;
        private Color lineColor = Color.Empty;

        public SeparatorControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            Padding = new Padding(9);
        }

        public Orientation LineOrientation
        {
            get { return lineOrientation; }
            set { lineOrientation = value; Invalidate(); }
        }

        public int LineThickness
        {
            get { return lineThickness; }
            set { lineThickness = value; Invalidate(); }
        }

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            using (var brush = new SolidBrush(lineColor.IsEmpty ? SystemColors.ControlDark : lineColor))
            {
                if (lineOrientation == Orientation.Horizontal)
                    e.Graphics.FillRectangle(brush, r.X, r.Y + (r.Height - lineThickness) / 2, r.Width, lineThickness);
                else
                    e.Graphics.FillRectangle(brush, r.X + (r.Width - lineThickness) / 2, r.Y, lineThickness, r.Height);
            }
        }
    }
}
