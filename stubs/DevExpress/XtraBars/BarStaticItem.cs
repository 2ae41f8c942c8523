// Stand-in for DevExpress.XtraBars.BarStaticItem (DevExpress is not served): a text (and image) shown in a bar or status bar, as a tool strip label.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
        private bool showToolTip = true;

        public bool ShowToolTip
        {
            get { return showToolTip; }
            set { showToolTip = value; UpdateViews(); }
        }

        internal override ToolStripItem CreateViewCore(BarItemLink link, BarItemViewKind kind)
        {
            if (kind == BarItemViewKind.Menu)
                return base.CreateViewCore(link, kind);
            var view = new ToolStripLabel();
            view.Click += (s, e) => OnLinkClick(link);
            return view;
        }

        internal override void ApplyView(ToolStripItem view, BarItemViewKind kind)
        {
            base.ApplyView(view, kind);
            view.DisplayStyle = view.Image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            if (!showToolTip) view.ToolTipText = null;
        }
    }
}
