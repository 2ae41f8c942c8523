// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPage (DevExpress is not served): a ribbon tab; its groups are shown side by side when the page is selected.
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Lays the page's groups out in one row that never wraps or scrolls, rebuilt on each group
    /// change; unlike DevExpress, which shrinks and then collapses groups when the ribbon is too
    /// narrow, groups that do not fit here are simply cut off.
    /// </summary>
    public class RibbonPage : Component
    {
        private string text;
        private bool visible = true;
        private FlowLayoutPanel view;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection(this);
            Appearance.Changed += (s, e) => Ribbon?.OnPageHeaderChanged();
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                Ribbon?.OnPageHeaderChanged();
            }
        }

        public string Name { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                Ribbon?.OnPageVisibleChanged(this);
            }
        }

        /// <summary>The caption's appearance (its fore colour is used for the tab text).</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public RibbonPageGroupCollection Groups { get; }

        public RibbonControl Ribbon { get; internal set; }

        /// <summary>The page's position in its ribbon's pages, -1 when it has no ribbon.</summary>
        public int PageIndex
        {
            get { return Ribbon == null ? -1 : Ribbon.Pages.IndexOf(this); }
        }

        /// <summary>The panel showing the page's groups left to right.</summary>
        internal Control View
        {
            get
            {
                if (view == null)
                {
                    view = new FlowLayoutPanel
                    {
                        Dock = DockStyle.Fill,
                        FlowDirection = FlowDirection.LeftToRight,
                        WrapContents = false,
                        AutoScroll = false,
                        Padding = new Padding(2, 2, 2, 0),
                        Margin = Padding.Empty
                    };
                    OnGroupsChanged();
                }
                return view;
            }
        }

        internal void OnGroupsChanged()
        {
            if (view == null) return;
            if (UiThread.Defer(view, OnGroupsChanged)) return;
            var wanted = Groups.Select(g => g.View).ToList();
            view.SuspendLayout();
            foreach (var old in view.Controls.Cast<Control>().Except(wanted).ToList())
                view.Controls.Remove(old);
            for (int i = 0; i < wanted.Count; i++)
            {
                if (wanted[i].Parent != view) view.Controls.Add(wanted[i]);
                view.Controls.SetChildIndex(wanted[i], i);
            }
            view.ResumeLayout(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                view?.Dispose();
            base.Dispose(disposing);
        }
    }
}
