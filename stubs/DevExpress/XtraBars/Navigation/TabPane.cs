// Stand-in for DevExpress.XtraBars.Navigation.TabPane (DevExpress is not served): a row of page headers (drawn by the control) above the selected page.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public class TabPane : Control, ISupportInitialize
    {
        private const int HeaderHeight = 26;
        private readonly List<KeyValuePair<NavigationPageBase, Rectangle>> headers = new List<KeyValuePair<NavigationPageBase, Rectangle>>();
        private readonly ToolTip toolTip = new ToolTip();
        private NavigationPageBase selectedPage;
        private NavigationPageBase hoverPage;
        private bool initializing;
        private bool layingOut;

        public TabPane()
        {
            Pages = new NavigationPageCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>Raised when another page is selected (not when the first added page becomes the shown one).</summary>
        public event SelectedPageChangedEventHandler SelectedPageChanged;

        public NavigationPageCollection Pages { get; }

        /// <summary>The pane's size when not collapsed (kept; the stand-in does not collapse).</summary>
        public Size RegularSize { get; set; }

        public NavigationPageBase SelectedPage
        {
            get { return selectedPage; }
            // The selection switches at once with no cancellable step before it; the real TabPane
            // first raises SelectedPageChanging, whose handlers can cancel the change.
            set
            {
                if (value == selectedPage) return;
                if (value != null && !Pages.Contains(value)) return;
                var old = selectedPage;
                selectedPage = value;
                LayoutPages();
                SelectedPageChanged?.Invoke(this, new SelectedPageChangedEventArgs(old, value));
            }
        }

        /// <summary>The selected page's position in Pages, -1 when none.</summary>
        public int SelectedPageIndex
        {
            get { return selectedPage == null ? -1 : Pages.IndexOf(selectedPage); }
            set
            {
                if (value >= 0 && value < Pages.Count)
                    SelectedPage = Pages[value];
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            LayoutPages();
        }

        internal void OnPageAdded(NavigationPageBase page)
        {
            page.Owner = this;
            page.Visible = false;
            if (page.Parent != this) Controls.Add(page);
            if (selectedPage == null)
                selectedPage = page;
            LayoutPages();
        }

        internal void OnPageRemoved(NavigationPageBase page)
        {
            if (page.Owner == this) page.Owner = null;
            if (page.Parent == this) Controls.Remove(page);
            if (page == selectedPage)
            {
                selectedPage = null;
                SelectedPageChanged?.Invoke(this, new SelectedPageChangedEventArgs(page, null));
            }
            LayoutPages();
        }

        internal void OnPageHeaderChanged()
        {
            LayoutPages();
        }

        /// <summary>Computes the header rectangles and shows only the selected page below them.</summary>
        private void LayoutPages()
        {
            if (initializing || layingOut) return;
            layingOut = true;
            try
            {
                headers.Clear();
                int x = 0;
                foreach (var page in Pages)
                {
                    int w = Math.Max(TextRenderer.MeasureText(page.Caption ?? string.Empty, Font).Width + 20, 40);
                    headers.Add(new KeyValuePair<NavigationPageBase, Rectangle>(page, new Rectangle(x, 0, w, HeaderHeight)));
                    x += w;
                }
                var bounds = new Rectangle(0, HeaderHeight, ClientSize.Width, Math.Max(0, ClientSize.Height - HeaderHeight));
                foreach (var page in Pages)
                {
                    if (page == selectedPage)
                    {
                        page.Bounds = bounds;
                        page.Visible = true;
                    }
                    else
                        page.Visible = false;
                }
            }
            finally
            {
                layingOut = false;
            }
            Invalidate();
        }

        private NavigationPageBase PageAt(Point point)
        {
            foreach (var header in headers)
                if (header.Value.Contains(point)) return header.Key;
            return null;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutPages();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var page = PageAt(e.Location);
                if (page != null && page.Enabled) SelectedPage = page;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var page = PageAt(e.Location);
            if (page == hoverPage) return;
            hoverPage = page;
            toolTip.SetToolTip(this, page?.ToolTip);
        }

        /// <summary>
        /// Headers are plain text on system colors with a highlight line under the selected one;
        /// the real TabPane draws skinned tab headers.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var brush = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            foreach (var header in headers)
            {
                bool active = header.Key == selectedPage;
                var r = header.Value;
                if (active)
                {
                    using (var brush = new SolidBrush(SystemColors.Window))
                        e.Graphics.FillRectangle(brush, r);
                    using (var pen = new Pen(SystemColors.Highlight, 2))
                        e.Graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
                }
                var fore = !header.Key.Enabled ? SystemColors.GrayText : active ? SystemColors.Highlight : ForeColor;
                TextRenderer.DrawText(e.Graphics, header.Key.Caption, Font, r, fore,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
            using (var pen = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawLine(pen, 0, HeaderHeight - 1, ClientSize.Width, HeaderHeight - 1);
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
