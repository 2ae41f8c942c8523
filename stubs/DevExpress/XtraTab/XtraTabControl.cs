// Stand-in for DevExpress.XtraTab.XtraTabControl (DevExpress is not served): a tab control drawing its page headers itself (so mouse events and hit tests on headers reach it) and showing the selected page below them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Lays out one header per visible page, either in a row along the top or in a fixed-width
    /// column on the left, and shows only the selected page beside or below the headers. DevExpress
    /// paints headers with the current skin and adds scroll buttons when the headers do not fit.
    /// This stub instead paints flat rectangles in appearance or system colors, and a row wider
    /// than the control runs past its right edge.
    /// </summary>
    public class XtraTabControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 24;
        private const int LeftHeaderWidth = 110;
        private readonly List<KeyValuePair<XtraTabPage, Rectangle>> headers = new List<KeyValuePair<XtraTabPage, Rectangle>>();
        private readonly ToolTip toolTip = new ToolTip();
        private XtraTabPage selectedPage;
        private XtraTabPage hoverPage;
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;
        private DefaultBoolean headerAutoFill = DefaultBoolean.Default;
        private TabHeaderLocation headerLocation;
        private int updateCount;
        private bool layingOut;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            AppearancePage.Changed += (s, e) => Invalidate();
            Appearance.Changed += (s, e) => Invalidate();
            Size = new Size(300, 300);
        }

        /// <summary>Raised after another page was selected.</summary>
        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPageCollection TabPages { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public PageAppearance AppearancePage { get; } = new PageAppearance();

        public DefaultBoolean ShowTabHeader
        {
            get { return showTabHeader; }
            set { showTabHeader = value; LayoutPages(); }
        }

        /// <summary>Whether the headers stretch to fill the header row.</summary>
        public DefaultBoolean HeaderAutoFill
        {
            get { return headerAutoFill; }
            set { headerAutoFill = value; LayoutPages(); }
        }

        public TabHeaderLocation HeaderLocation
        {
            get { return headerLocation; }
            set { headerLocation = value; LayoutPages(); }
        }

        public TabOrientation HeaderOrientation { get; set; }

        public TabPageImagePosition PageImagePosition { get; set; }

        /// <summary>
        /// Selecting a page raises only SelectedPageChanged, after the change. DevExpress first
        /// raises SelectedPageChanging, whose handler can cancel the change, and this stub has no
        /// such event.
        /// </summary>
        public XtraTabPage SelectedTabPage
        {
            get { return selectedPage; }
            set
            {
                if (value == selectedPage) return;
                if (value != null && !TabPages.Contains(value)) return;
                var prev = selectedPage;
                selectedPage = value;
                LayoutPages();
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, value));
            }
        }

        /// <summary>The selected page's position in TabPages, -1 when none.</summary>
        public int SelectedTabPageIndex
        {
            get { return selectedPage == null ? -1 : TabPages.IndexOf(selectedPage); }
            set
            {
                if (value >= 0 && value < TabPages.Count)
                    SelectedTabPage = TabPages[value];
            }
        }

        /// <summary>Tells whether a point (client coordinates) is over a page header or the page area, and which page.</summary>
        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            foreach (var header in headers)
            {
                if (header.Value.Contains(point))
                    return new XtraTabHitInfo(XtraTabHitTest.PageHeader, header.Key);
            }
            if (selectedPage != null && PageBounds.Contains(point))
                return new XtraTabHitInfo(XtraTabHitTest.PageClient, selectedPage);
            return new XtraTabHitInfo(XtraTabHitTest.None, null);
        }

        public void BeginUpdate()
        {
            updateCount++;
            SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            ResumeLayout(true);
            if (updateCount == 0) LayoutPages();
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        internal void OnPageAdded(XtraTabPage page)
        {
            page.TabControl = this;
            page.Visible = false;
            if (page.Parent != this) Controls.Add(page);
            if (selectedPage == null && page.PageVisible)
                SelectedTabPage = page;
            else
                LayoutPages();
        }

        internal void OnPageRemoved(XtraTabPage page)
        {
            if (page.TabControl == this) page.TabControl = null;
            if (page.Parent == this) Controls.Remove(page);
            if (page == selectedPage)
            {
                selectedPage = null;
                var next = TabPages.FirstOrDefault(p => p.PageVisible);
                if (next != null)
                    SelectedTabPage = next;
                else
                {
                    LayoutPages();
                    SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(page, null));
                }
            }
            else
                LayoutPages();
        }

        internal void OnPageHeaderChanged()
        {
            LayoutPages();
        }

        private bool HeadersShown
        {
            get { return showTabHeader != DefaultBoolean.False; }
        }

        private Rectangle PageBounds
        {
            get
            {
                var r = ClientRectangle;
                if (!HeadersShown) return r;
                if (headerLocation == TabHeaderLocation.Left)
                    return new Rectangle(r.Left + LeftHeaderWidth, r.Top, Math.Max(0, r.Width - LeftHeaderWidth), r.Height);
                return new Rectangle(r.Left, r.Top + HeaderHeight, r.Width, Math.Max(0, r.Height - HeaderHeight));
            }
        }

        /// <summary>Computes the header rectangles and shows only the selected page, filling the page area.</summary>
        private void LayoutPages()
        {
            if (updateCount > 0 || layingOut) return;
            layingOut = true;
            try
            {
                LayoutHeadersAndPages();
            }
            finally
            {
                layingOut = false;
            }
            Invalidate();
        }

        private void LayoutHeadersAndPages()
        {
            headers.Clear();
            if (HeadersShown)
            {
                var visible = TabPages.Where(p => p.PageVisible).ToList();
                if (headerLocation == TabHeaderLocation.Left)
                {
                    for (int i = 0; i < visible.Count; i++)
                        headers.Add(new KeyValuePair<XtraTabPage, Rectangle>(visible[i], new Rectangle(0, i * HeaderHeight, LeftHeaderWidth, HeaderHeight)));
                }
                else
                {
                    var widths = visible.Select(HeaderWidth).ToList();
                    int total = widths.Sum();
                    bool fill = headerAutoFill == DefaultBoolean.True && total > 0 && total < ClientSize.Width;
                    int x = 0;
                    for (int i = 0; i < visible.Count; i++)
                    {
                        int w = fill ? (i == visible.Count - 1 ? ClientSize.Width - x : widths[i] * ClientSize.Width / total) : widths[i];
                        headers.Add(new KeyValuePair<XtraTabPage, Rectangle>(visible[i], new Rectangle(x, 0, w, HeaderHeight)));
                        x += w;
                    }
                }
            }
            var bounds = PageBounds;
            foreach (var page in TabPages)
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

        private int HeaderWidth(XtraTabPage page)
        {
            int w = TextRenderer.MeasureText(page.Text ?? string.Empty, HeaderFont(page == selectedPage)).Width + 16;
            if (page.ImageOptions.Image != null) w += page.ImageOptions.Image.Width + 4;
            return Math.Max(w, 40);
        }

        private Font HeaderFont(bool active)
        {
            var appearance = active ? AppearancePage.HeaderActive : AppearancePage.Header;
            return appearance.FontOrNull ?? AppearancePage.Header.FontOrNull ?? Font;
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
                var hit = CalcHitInfo(e.Location);
                if (hit.HitTest == XtraTabHitTest.PageHeader && hit.Page.Enabled)
                    SelectedTabPage = hit.Page;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var hit = CalcHitInfo(e.Location);
            var page = hit.HitTest == XtraTabHitTest.PageHeader ? hit.Page : null;
            if (page == hoverPage) return;
            hoverPage = page;
            // Only the plain text of the page's SuperTip is shown, in a standard WinForms tool
            // tip, where DevExpress shows the full super tool tip. Hovering changes nothing else
            // here, since headers have no hot-tracked look as they do in DevExpress.
            toolTip.SetToolTip(this, page?.SuperTip?.PlainText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var back = Appearance.Options.UseBackColor ? Appearance.BackColor : BackColor;
            using (var brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            foreach (var header in headers)
            {
                bool active = header.Key == selectedPage;
                var appearance = active ? AppearancePage.HeaderActive : AppearancePage.Header;
                var r = header.Value;
                var fill = appearance.Options.UseBackColor ? appearance.BackColor
                    : AppearancePage.Header.Options.UseBackColor && !active ? AppearancePage.Header.BackColor
                    : active ? SystemColors.Window : SystemColors.Control;
                using (var brush = new SolidBrush(fill))
                    e.Graphics.FillRectangle(brush, r);
                var border = appearance.Options.UseBorderColor ? appearance.BorderColor : SystemColors.ControlDark;
                using (var pen = new Pen(border))
                    e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                var textRect = r;
                var image = header.Key.ImageOptions.Image;
                if (image != null)
                {
                    int ix = PageImagePosition == TabPageImagePosition.Far ? r.Right - image.Width - 4 : r.X + 4;
                    e.Graphics.DrawImage(image, ix, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
                    if (PageImagePosition == TabPageImagePosition.Far) textRect.Width -= image.Width + 4;
                    else { textRect.X += image.Width + 4; textRect.Width -= image.Width + 4; }
                }
                var fore = !header.Key.Enabled ? SystemColors.GrayText
                    : appearance.Options.UseForeColor ? appearance.ForeColor
                    : AppearancePage.Header.Options.UseForeColor ? AppearancePage.Header.ForeColor : ForeColor;
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine
                    | (headerLocation == TabHeaderLocation.Left ? TextFormatFlags.Left : TextFormatFlags.HorizontalCenter);
                TextRenderer.DrawText(e.Graphics, header.Key.Text, HeaderFont(active), textRect, fore, flags);
            }
            base.OnPaint(e);
        }
    }
}
