// Program D's titled separator panel (DalnoLin.Controls.SeparatorPanel), missing from the tree: the flood analysis
// window groups its settings and results under two of them.
using System.Drawing;
using System.Windows.Forms;

namespace DalnoLin.Controls.SeparatorPanel
{
    /// <summary>
    /// A panel that shows GroupText at its top left followed by a separator line; child controls go below it.
    /// </summary>
    public class SeparatorPanel : Panel
    {
        private string _groupText = string.Empty;

        public SeparatorPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>The title drawn at the top of the panel.</summary>
        public string GroupText
        {
            get { return _groupText; }
            set
            {
                _groupText = value ?? string.Empty;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size textSize = TextRenderer.MeasureText(e.Graphics, _groupText, Font);
            TextRenderer.DrawText(e.Graphics, _groupText, Font, new Point(4, 2), ForeColor);
            int y = 2 + textSize.Height / 2;
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                e.Graphics.DrawLine(pen, 8 + textSize.Width, y, Width - 4, y);
            }
        }
    }
}
