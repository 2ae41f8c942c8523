// Stand-in for DevExpress.XtraBars.Ribbon.BackstageViewControl (DevExpress is not served): a full-window view opened from the ribbon's application button: a list of tabs and buttons on the left, the selected tab's content on the right.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Stored only: every entry here is drawn as a flat button on the highlight color, while
    /// DevExpress paints the view according to this style.
    /// </summary>
    public class BackstageViewControl : Control, ISupportInitialize
    {
        private readonly FlowLayoutPanel itemList;
        private readonly Panel contentHost;
        private readonly ToolTip toolTip = new ToolTip();
        private BackstageViewTabItem selectedTab;
        private RibbonControl ownerControl;

        public BackstageViewControl()
        {
            Items = new BackstageViewItemCollection(this);
            itemList = new FlowLayoutPanel
            {
                Dock = DockStyle.Left,
                Width = 180,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                BackColor = SystemColors.Highlight,
                Padding = new Padding(0, 8, 0, 0)
            };
            contentHost = new Panel { Dock = DockStyle.Fill, BackColor = SystemColors.Window };
            Controls.Add(contentHost);
            Controls.Add(itemList);
            RebuildItems();
        }

        /// <summary>Raised when a tab or button entry is pressed.</summary>
        public event BackstageViewItemEventHandler ItemPressed;

        public event BackstageViewItemEventHandler SelectedTabChanged;

        /// <summary>Raised before the view is shown.</summary>
        public event EventHandler Showing;

        /// <summary>Raised before the view is hidden; setting Cancel keeps it shown.</summary>
        public event CancelEventHandler Hiding;

        public event EventHandler Hidden;

        public BackstageViewItemCollection Items { get; }

        public Image Image { get; set; }

        /// <summary>The ribbon whose application button opens this view.</summary>
        public RibbonControl OwnerControl
        {
            get { return ownerControl; }
            set
            {
                ownerControl = value;
                Ribbon = value;
            }
        }

        internal RibbonControl Ribbon { get; set; }

        public BackstageViewPaintStyle PaintStyle { get; set; }

        /// <summary>
        /// These four alignments are stored only: every entry here puts its glyph before a
        /// left-aligned caption, whereas DevExpress lays out entries by these settings.
        /// </summary>
        public ItemHorizontalAlignment CaptionHorizontalAlignment { get; set; }

        public ItemVerticalAlignment CaptionVerticalAlignment { get; set; }

        public ItemHorizontalAlignment GlyphHorizontalAlignment { get; set; }

        public ItemLocation GlyphLocation { get; set; }

        public bool VisibleInDesignTime { get; set; }

        public BackstageViewOffice2013StyleOptions Office2013StyleOptions { get; } = new BackstageViewOffice2013StyleOptions();

        public BackstageViewTabItem SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (selectedTab == value) return;
                if (value != null && !Items.Contains(value)) return;
                selectedTab = value;
                RebuildItems();
                ShowSelectedContent();
                SelectedTabChanged?.Invoke(this, new BackstageViewItemEventArgs(value));
            }
        }

        /// <summary>The selected tab's position in Items, -1 when none is selected.</summary>
        public int SelectedTabIndex
        {
            get { return selectedTab == null ? -1 : Items.IndexOf(selectedTab); }
            set
            {
                if (value < 0 || value >= Items.Count) return;
                var tab = Items[value] as BackstageViewTabItem;
                if (tab != null) SelectedTab = tab;
            }
        }

        /// <summary>Shows the view over its form's whole client area (over the ribbon and panels too).</summary>
        public new void Show()
        {
            ShowBackstage();
        }

        /// <summary>Hides the view unless a Hiding handler cancels.</summary>
        public void Close()
        {
            if (!Visible) return;
            var e = new CancelEventArgs();
            Hiding?.Invoke(this, e);
            if (e.Cancel) return;
            Visible = false;
            Hidden?.Invoke(this, EventArgs.Empty);
        }

        internal void ShowBackstage()
        {
            Showing?.Invoke(this, EventArgs.Empty);
            var form = (Ribbon ?? (Control)this).FindForm() ?? FindForm();
            if (form != null && Parent != form)
                form.Controls.Add(this);
            Dock = DockStyle.None;
            if (Parent != null)
            {
                Bounds = Parent.ClientRectangle;
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
            Visible = true;
            BringToFront();
            ShowSelectedContent();
            Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape) Close();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            RebuildItems();
        }

        internal void OnItemsChanged()
        {
            if (selectedTab != null && !Items.Contains(selectedTab))
                selectedTab = null;
            RebuildItems();
            ShowSelectedContent();
        }

        /// <summary>Re-creates the left-hand list: a back button, then one button (or line) per visible entry.</summary>
        internal void RebuildItems()
        {
            if (itemList == null) return;
            if (UiThread.Defer(this, RebuildItems)) return;
            itemList.SuspendLayout();
            foreach (Control old in itemList.Controls.Cast<Control>().ToList())
                old.Dispose();
            var back = NewEntryButton("\u2190");
            back.Click += (s, e) => Close();
            itemList.Controls.Add(back);
            foreach (var item in Items.Where(i => i.Visible))
            {
                if (item is BackstageViewItemSeparator)
                {
                    itemList.Controls.Add(new Label { Height = 1, Width = itemList.Width - 16, BackColor = SystemColors.HighlightText, Margin = new Padding(8, 6, 8, 6) });
                    continue;
                }
                var button = NewEntryButton(item.Caption);
                button.Image = item.Glyph;
                button.Enabled = item.Enabled;
                if (item == selectedTab)
                {
                    button.BackColor = SystemColors.HighlightText;
                    button.ForeColor = SystemColors.Highlight;
                }
                // Only the super tooltip's plain text reaches a standard ToolTip here, so titles
                // and formatting are lost; DevExpress draws the full super tooltip.
                var tip = item.SuperTip?.PlainText;
                if (!string.IsNullOrEmpty(tip)) toolTip.SetToolTip(button, tip);
                var target = item;
                button.Click += (s, e) => OnEntryClick(target);
                itemList.Controls.Add(button);
            }
            itemList.ResumeLayout(true);
        }

        private Button NewEntryButton(string text)
        {
            var button = new Button
            {
                Text = text,
                FlatStyle = FlatStyle.Flat,
                ForeColor = SystemColors.HighlightText,
                BackColor = SystemColors.Highlight,
                TextAlign = ContentAlignment.MiddleLeft,
                ImageAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Width = itemList.Width,
                Height = 36,
                Margin = Padding.Empty,
                Padding = new Padding(12, 0, 0, 0)
            };
            button.FlatAppearance.BorderSize = 0;
            return button;
        }

        private void OnEntryClick(BackstageViewItemBase item)
        {
            var tab = item as BackstageViewTabItem;
            if (tab != null) SelectedTab = tab;
            ItemPressed?.Invoke(this, new BackstageViewItemEventArgs(item));
            var button = item as BackstageViewButtonItem;
            if (button != null && button.CloseBackstageViewOnClick) Close();
        }

        internal void ShowSelectedContent()
        {
            if (contentHost == null) return;
            if (UiThread.Defer(this, ShowSelectedContent)) return;
            var content = selectedTab?.ContentControl;
            contentHost.SuspendLayout();
            foreach (var old in contentHost.Controls.Cast<Control>().Where(c => c != content).ToList())
                contentHost.Controls.Remove(old);
            if (content != null)
            {
                content.Dock = DockStyle.Fill;
                if (content.Parent != contentHost) contentHost.Controls.Add(content);
            }
            contentHost.ResumeLayout(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
