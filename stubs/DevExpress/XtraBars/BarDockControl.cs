// Stand-in for DevExpress.XtraBars.BarDockControl (DevExpress is not served): a form-edge area that shows the bar manager's bars docked to that edge.
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarDockControl : Control
    {
        private BarManager manager;

        public BarManager Manager
        {
            get { return manager; }
            set
            {
                if (manager == value) return;
                manager = value;
                if (value != null && !value.DockControls.Contains(this))
                    value.DockControls.Add(this);
                LayoutBars();
            }
        }

        protected override void OnDockChanged(System.EventArgs e)
        {
            base.OnDockChanged(e);
            LayoutBars();
        }

        /// <summary>Shows the manager's bars docked to this control's edge, and takes their height.</summary>
        internal void LayoutBars()
        {
            if (UiThread.Defer(this, LayoutBars)) return;
            // A Left or Right dock counts as None here, so no bars are shown there. DevExpress can
            // also dock bars to the left and right edges.
            var style = Dock == DockStyle.Top ? BarDockStyle.Top : Dock == DockStyle.Bottom ? BarDockStyle.Bottom : BarDockStyle.None;
            var strips = manager == null || style == BarDockStyle.None
                ? new ToolStrip[0]
                : manager.Bars.Where(b => b.DockStyle == style).OrderBy(b => b.DockRow).Select(b => b.Strip).ToArray();
            SuspendLayout();
            foreach (var old in Controls.OfType<ToolStrip>().Except(strips).ToList())
                Controls.Remove(old);
            for (int i = strips.Length - 1; i >= 0; i--)
            {
                if (strips[i].Parent != this) Controls.Add(strips[i]);
                Controls.SetChildIndex(strips[i], 0);
            }
            ResumeLayout(true);
            if (style != BarDockStyle.None)
                Height = strips.Sum(s => s.PreferredSize.Height);
        }
    }
}
