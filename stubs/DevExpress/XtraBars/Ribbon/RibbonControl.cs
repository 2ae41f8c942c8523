// Stand-in for DevExpress.XtraBars.Ribbon.RibbonControl (DevExpress is not served): a ribbon docked at the top: a header strip (application button, quick access items, page tabs, header items) over the selected page's groups.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonControl : Control, ISupportInitialize
    {
        private static readonly Color HeaderBackColor = Color.FromArgb(43, 87, 154);
        private static readonly Color SelectedTabBackColor = Color.FromArgb(74, 122, 190);
        private readonly ToolStrip header;
        private readonly Panel pageHost;
        private RibbonPage selectedPage;
        private ShowPageHeadersMode showPageHeadersMode;
        private DefaultBoolean showApplicationButton = DefaultBoolean.Default;
        private string applicationButtonText;
        private object applicationButtonDropDownControl;
        private string applicationCaption;
        private string applicationDocumentCaption;
        private bool minimized;
        private bool showItemCaptionsInCaptionBar;
        private bool initializing;
        private ToolStripButton applicationButton;

        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Items = new BarItems(null);
            PageHeaderItemLinks = new BarItemLinkCollection(new HeaderLinks(this));
            CaptionBarItemLinks = new BarItemLinkCollection(new HeaderLinks(this));
            Toolbar = new RibbonQuickAccessToolbar(new BarItemLinkCollection(new HeaderLinks(this)));
            header = new ToolStrip
            {
                GripStyle = ToolStripGripStyle.Hidden,
                Dock = DockStyle.Top,
                CanOverflow = true,
                Padding = new Padding(2, 1, 2, 1),
                RenderMode = ToolStripRenderMode.System,
                BackColor = HeaderBackColor,
                ForeColor = Color.White
            };
            pageHost = new Panel { Dock = DockStyle.Fill, BackColor = SystemColors.ControlLightLight };
            Controls.Add(pageHost);
            Controls.Add(header);
            Dock = DockStyle.Top;
            RebuildHeader();
        }

        /// <summary>Raised before another page is selected; setting Cancel keeps the current page.</summary>
        public event RibbonPageChangingEventHandler SelectedPageChanging;

        public event EventHandler SelectedPageChanged;

        public RibbonPageCollection Pages { get; }

        public BarItems Items { get; }

        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();

        public BarItem SearchEditItem { get; } = new BarItem();

        /// <summary>Links shown at the right of the page tabs.</summary>
        public BarItemLinkCollection PageHeaderItemLinks { get; }

        /// <summary>Links of the caption bar, shown at the right of the header strip.</summary>
        public BarItemLinkCollection CaptionBarItemLinks { get; }

        public RibbonQuickAccessToolbar Toolbar { get; }

        /// <summary>The quick access toolbar's links, shown after the application button.</summary>
        public BarItemLinkCollection QuickToolbarItemLinks { get { return Toolbar.ItemLinks; } }

        /// <summary>
        /// Stored only: the quick access links always sit in the header strip after the application
        /// button here, while DevExpress can place the toolbar below the ribbon.
        /// </summary>
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        public int MaxItemId { get; set; }

        public VertAlignment ItemsVertAlign { get; set; }

        public RibbonPageCategoriesOptions OptionsPageCategories { get; } = new RibbonPageCategoriesOptions();

        /// <summary>
        /// Stored only: no display options button or expand/collapse button is drawn here, unlike
        /// DevExpress, which shows them when these settings allow.
        /// </summary>
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }

        public DefaultBoolean ShowExpandCollapseButton { get; set; }

        /// <summary>
        /// Stored only: no customize drop-down follows the quick access links here, unlike
        /// DevExpress.
        /// </summary>
        public bool ShowToolbarCustomizeItem { get; set; } = true;

        /// <summary>
        /// Stored only: double-clicking a page tab never minimizes the ribbon here, as it does in
        /// DevExpress when this is true.
        /// </summary>
        public bool AllowMinimizeRibbon { get; set; } = true;

        /// <summary>Whether caption bar items show their captions beside their images.</summary>
        public bool ShowItemCaptionsInCaptionBar
        {
            get { return showItemCaptionsInCaptionBar; }
            set
            {
                showItemCaptionsInCaptionBar = value;
                RebuildHeader();
            }
        }

        public ShowPageHeadersMode ShowPageHeadersMode
        {
            get { return showPageHeadersMode; }
            set
            {
                showPageHeadersMode = value;
                RebuildHeader();
            }
        }

        public DefaultBoolean ShowApplicationButton
        {
            get { return showApplicationButton; }
            set
            {
                showApplicationButton = value;
                RebuildHeader();
            }
        }

        public string ApplicationButtonText
        {
            get { return applicationButtonText; }
            set
            {
                applicationButtonText = value;
                RebuildHeader();
            }
        }

        /// <summary>What the application button opens: a backstage view or a popup.</summary>
        public object ApplicationButtonDropDownControl
        {
            get { return applicationButtonDropDownControl; }
            set
            {
                applicationButtonDropDownControl = value;
                var backstage = value as BackstageViewControl;
                if (backstage != null && backstage.Ribbon == null) backstage.Ribbon = this;
                RebuildHeader();
            }
        }

        /// <summary>The application's name, shown in the hosting ribbon form's title.</summary>
        public string ApplicationCaption
        {
            get { return applicationCaption; }
            set
            {
                applicationCaption = value;
                UpdateFormText();
            }
        }

        /// <summary>The document's name, shown before the application's name in the form's title.</summary>
        public string ApplicationDocumentCaption
        {
            get { return applicationDocumentCaption; }
            set
            {
                applicationDocumentCaption = value;
                UpdateFormText();
            }
        }

        /// <summary>Whether only the header strip is shown, without the page's groups.</summary>
        public bool Minimized
        {
            get { return minimized; }
            set
            {
                // While minimized, clicking a tab here only changes the selection and the page
                // stays hidden; DevExpress instead drops the page down over the form.
                minimized = value;
                UpdateHeight();
            }
        }

        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (selectedPage == value) return;
                if (value != null && value.Ribbon != this) return;
                var e = new RibbonPageChangingEventArgs(value);
                SelectedPageChanging?.Invoke(this, e);
                if (e.Cancel) return;
                selectedPage = value;
                ShowSelectedPage();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SelectPage(RibbonPage page)
        {
            SelectedPage = page;
        }

        /// <summary>Opens what the application button drops down: shows the backstage view or the popup below the button.</summary>
        public void ShowApplicationButtonContentControl()
        {
            var backstage = applicationButtonDropDownControl as BackstageViewControl;
            if (backstage != null)
            {
                backstage.ShowBackstage();
                return;
            }
            var popup = applicationButtonDropDownControl as PopupControl;
            if (popup != null)
            {
                var origin = applicationButton != null && applicationButton.Available
                    ? header.PointToScreen(new Point(applicationButton.Bounds.Left, applicationButton.Bounds.Bottom))
                    : PointToScreen(new Point(0, header.Height));
                popup.ShowPopup(origin);
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            RebuildHeader();
            ShowSelectedPage();
        }

        internal void OnPagesChanged()
        {
            if (selectedPage != null && selectedPage.Ribbon != this)
                selectedPage = null;
            RebuildHeader();
            if (selectedPage == null)
                SelectedPage = Pages.FirstOrDefault(p => p.Visible);
            else
                ShowSelectedPage();
        }

        internal void OnPageVisibleChanged(RibbonPage page)
        {
            RebuildHeader();
            if (!page.Visible && page == selectedPage)
                SelectedPage = Pages.FirstOrDefault(p => p.Visible);
            else if (page.Visible && selectedPage == null)
                SelectedPage = page;
        }

        internal void OnPageHeaderChanged()
        {
            RebuildHeader();
        }

        private bool PageHeadersShown
        {
            get
            {
                if (showPageHeadersMode == ShowPageHeadersMode.Hide) return false;
                if (showPageHeadersMode == ShowPageHeadersMode.ShowOnMultiplePages) return Pages.Count(p => p.Visible) > 1;
                return true;
            }
        }

        /// <summary>Re-creates the header strip: application button, quick access links, page tabs and right-hand links.</summary>
        private void RebuildHeader()
        {
            if (initializing || header == null) return;
            if (UiThread.Defer(this, RebuildHeader)) return;
            // Before the handle exists, the tree's worker threads may add pages and rebuild at the same time.
            lock (header)
            {
            header.SuspendLayout();
            BarLinkViews.Clear(header.Items);
            applicationButton = null;
            bool showAppButton = showApplicationButton != DefaultBoolean.False
                && (applicationButtonDropDownControl != null || !string.IsNullOrEmpty(applicationButtonText));
            if (showAppButton)
            {
                applicationButton = new ToolStripButton(string.IsNullOrEmpty(applicationButtonText) ? "File" : applicationButtonText)
                {
                    BackColor = SelectedTabBackColor,
                    Margin = new Padding(0, 1, 6, 1)
                };
                applicationButton.Click += (s, e) => ShowApplicationButtonContentControl();
                header.Items.Add(applicationButton);
            }
            AddLinks(QuickToolbarItemLinks, ToolStripItemAlignment.Left, BarItemViewKind.Toolbar);
            if (PageHeadersShown)
            {
                foreach (var page in Pages.ToArray().Where(p => p.Visible))
                {
                    var tab = new ToolStripButton(page.Text) { Tag = page, BackColor = page == selectedPage ? SelectedTabBackColor : HeaderBackColor };
                    if (page.Appearance.Options.UseForeColor) tab.ForeColor = page.Appearance.ForeColor;
                    var target = page;
                    tab.Click += (s, e) => SelectedPage = target;
                    header.Items.Add(tab);
                }
            }
            // Caption bar links go to the right end of the header strip here; DevExpress draws
            // them in the hosting ribbon form's title bar.
            AddLinks(CaptionBarItemLinks, ToolStripItemAlignment.Right, showItemCaptionsInCaptionBar ? BarItemViewKind.Caption : BarItemViewKind.Toolbar);
            AddLinks(PageHeaderItemLinks, ToolStripItemAlignment.Right, BarItemViewKind.Toolbar);
            header.Visible = header.Items.Count > 0;
            header.ResumeLayout(true);
            }
            UpdateHeight();
        }

        private void AddLinks(BarItemLinkCollection links, ToolStripItemAlignment alignment, BarItemViewKind kind)
        {
            var items = links.ToArray().Where(l => l.Item != null).ToList();
            if (alignment == ToolStripItemAlignment.Right) items.Reverse();
            foreach (var link in items)
            {
                var view = link.Item.CreateView(link, kind);
                if (link.Item.Alignment == BarItemLinkAlignment.Default)
                    view.Alignment = alignment;
                header.Items.Add(view);
            }
        }

        private void ShowSelectedPage()
        {
            if (initializing) return;
            if (UiThread.Defer(this, ShowSelectedPage)) return;
            foreach (ToolStripItem item in header.Items)
            {
                var tab = item as ToolStripButton;
                if (tab?.Tag is RibbonPage) tab.BackColor = tab.Tag == selectedPage ? SelectedTabBackColor : HeaderBackColor;
            }
            var view = selectedPage?.View;
            pageHost.SuspendLayout();
            foreach (var old in pageHost.Controls.Cast<Control>().Where(c => c != view).ToList())
                pageHost.Controls.Remove(old);
            if (view != null && view.Parent != pageHost)
                pageHost.Controls.Add(view);
            pageHost.ResumeLayout(true);
            UpdateHeight();
        }

        private void UpdateHeight()
        {
            if (initializing || header == null) return;
            if (UiThread.Defer(this, UpdateHeight)) return;
            bool pageShown = !minimized && selectedPage != null;
            pageHost.Visible = pageShown;
            int height = (header.Visible ? header.PreferredSize.Height : 0) + (pageShown ? RibbonPageGroupView.GroupHeight + 6 : 0);
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom || Dock == DockStyle.None)
                Height = Math.Max(height, 1);
        }

        private void UpdateFormText()
        {
            if (UiThread.Defer(this, UpdateFormText)) return;
            var form = FindForm() as RibbonForm;
            if (form == null || form.Ribbon != this) return;
            if (!string.IsNullOrEmpty(applicationDocumentCaption) && !string.IsNullOrEmpty(applicationCaption))
                form.Text = applicationDocumentCaption + " - " + applicationCaption;
            else
                form.Text = string.IsNullOrEmpty(applicationDocumentCaption) ? applicationCaption : applicationDocumentCaption;
        }

        internal void OnHostedBy(RibbonForm form)
        {
            UpdateFormText();
        }

        /// <summary>Holds header-strip links (page header, caption bar, quick access): any change rebuilds the header.</summary>
        private class HeaderLinks : IBarLinksHost
        {
            private readonly RibbonControl ribbon;

            public HeaderLinks(RibbonControl ribbon)
            {
                this.ribbon = ribbon;
            }

            public void LinksChanged()
            {
                ribbon.RebuildHeader();
            }

            public RibbonControl LinksRibbon { get { return ribbon; } }

            public BarManager LinksManager { get { return null; } }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                BarLinkViews.Clear(header.Items);
            base.Dispose(disposing);
        }
    }
}
