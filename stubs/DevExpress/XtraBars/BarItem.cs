// Stand-in for DevExpress.XtraBars.BarItem (DevExpress is not served): a command shown by its links in bars, menus and ribbon groups as Windows Forms tool strip items; clicking a link raises ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public class BarItem : Component
    {
        private readonly Dictionary<ToolStripItem, ViewInfo> views = new Dictionary<ToolStripItem, ViewInfo>();
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private BarItemPaintStyle paintStyle;
        private RibbonItemStyles ribbonStyle = RibbonItemStyles.All;
        private BarItemLinkAlignment alignment;
        private BarItemAppearances itemAppearance;

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions();
            ImageOptions.Changed += (s, e) => UpdateViews();
        }

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return caption; }
            set { caption = value; UpdateViews(); }
        }

        public string Name { get; set; }

        public int Id { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; UpdateViews(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; UpdateViews(); }
        }

        public BarItemImageOptions ImageOptions { get; }

        public Image Glyph
        {
            get { return ImageOptions.Image; }
            set { ImageOptions.Image = value; }
        }

        public Image LargeGlyph
        {
            get { return ImageOptions.LargeImage; }
            set { ImageOptions.LargeImage = value; }
        }

        public SuperToolTip SuperTip { get; set; }

        public BarItemPaintStyle PaintStyle
        {
            get { return paintStyle; }
            set { paintStyle = value; UpdateViews(); }
        }

        public RibbonItemStyles RibbonStyle
        {
            get { return ribbonStyle; }
            set { ribbonStyle = value; UpdateViews(); }
        }

        public BarItemLinkAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; UpdateViews(); }
        }

        public BarItemAppearances ItemAppearance
        {
            get
            {
                if (itemAppearance == null)
                {
                    itemAppearance = new BarItemAppearances();
                    itemAppearance.Changed += (s, e) => UpdateViews();
                }
                return itemAppearance;
            }
        }

        internal BarManager Manager { get; set; }

        public BarItemEventFireMode ItemClickFireMode { get; set; }

        internal virtual void OnLinkClick(BarItemLink link)
        {
            if (!enabled) return;
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        /// <summary>Creates the Windows Forms item that shows one link of this item.</summary>
        internal ToolStripItem CreateView(BarItemLink link, BarItemViewKind kind)
        {
            var view = CreateViewCore(link, kind);
            views[view] = new ViewInfo { Link = link, Kind = kind };
            view.Disposed += (s, e) => views.Remove(view);
            view.MouseEnter += (s, e) => view.ToolTipText = ToolTipText();
            ApplyView(view, kind);
            return view;
        }

        internal virtual ToolStripItem CreateViewCore(BarItemLink link, BarItemViewKind kind)
        {
            ToolStripItem view = kind == BarItemViewKind.Menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += (s, e) => OnLinkClick(link);
            return view;
        }

        /// <summary>Shows the item's caption, image, state and colours on one of its views.</summary>
        internal virtual void ApplyView(ToolStripItem view, BarItemViewKind kind)
        {
            view.Name = Name;
            view.Text = caption;
            view.Enabled = enabled;
            view.Available = visibility != BarItemVisibility.Never;
            if (alignment != BarItemLinkAlignment.Default)
                view.Alignment = alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            view.ToolTipText = ToolTipText();
            if (itemAppearance != null)
            {
                var normal = itemAppearance.Normal;
                if (normal.Options.UseForeColor) view.ForeColor = normal.ForeColor;
                if (normal.Options.UseBackColor) view.BackColor = normal.BackColor;
                if (normal.FontOrNull != null) view.Font = normal.FontOrNull;
            }
            bool large = kind == BarItemViewKind.Ribbon && IsLarge;
            var image = large ? (LargeGlyph ?? Glyph) : (Glyph ?? (kind == BarItemViewKind.Menu ? null : LargeGlyph));
            if (image != null && !large && kind != BarItemViewKind.Menu && image.Height > 20)
                image = new Bitmap(image, new Size(Math.Max(1, image.Width * 16 / image.Height), 16));
            view.Image = image;
            view.ImageScaling = ToolStripItemImageScaling.None;
            if (large)
            {
                view.TextImageRelation = TextImageRelation.ImageAboveText;
                view.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                view.AutoSize = true;
            }
            else if (kind == BarItemViewKind.Ribbon && ribbonStyle == RibbonItemStyles.SmallWithoutText && image != null)
                view.DisplayStyle = ToolStripItemDisplayStyle.Image;
            else if (paintStyle == BarItemPaintStyle.Caption && kind != BarItemViewKind.Menu)
                view.DisplayStyle = ToolStripItemDisplayStyle.Text;
            else if (kind == BarItemViewKind.Toolbar && paintStyle == BarItemPaintStyle.Standard && image != null)
                view.DisplayStyle = ToolStripItemDisplayStyle.Image;
            else
                view.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        }

        /// <summary>Large in a ribbon group: asked for large, or left to the ribbon and given a large image.</summary>
        internal bool IsLarge
        {
            get
            {
                if (ribbonStyle == RibbonItemStyles.Large) return true;
                if (ribbonStyle == RibbonItemStyles.SmallWithText || ribbonStyle == RibbonItemStyles.SmallWithoutText) return false;
                return LargeGlyph != null;
            }
        }

        /// <summary>Re-applies the item's state to every view showing it.</summary>
        internal void UpdateViews()
        {
            foreach (var pair in views.ToList())
            {
                var view = pair.Key;
                var kind = pair.Value.Kind;
                if (!UiThread.Defer(view.Owner, () => ApplyView(view, kind)))
                    ApplyView(view, kind);
            }
        }

        /// <summary>Asks every bar, menu or group showing this item to rebuild, for changes that need another kind of view.</summary>
        internal void RebuildViews()
        {
            var hosts = views.Values.Select(v => v.Link?.Host).Where(h => h != null).Distinct().ToList();
            foreach (var host in hosts)
                host.LinksChanged();
        }

        internal IEnumerable<ToolStripItem> Views { get { return views.Keys; } }

        /// <summary>
        /// The SuperTip is reduced to its PlainText and shown only as the plain tool strip tooltip
        /// of each view; an empty or missing text gives no tooltip. DevExpress instead shows a
        /// SuperToolTip in its own formatted tooltip window.
        /// </summary>
        private string ToolTipText()
        {
            var tip = SuperTip?.PlainText;
            return string.IsNullOrEmpty(tip) ? null : tip;
        }

        private class ViewInfo
        {
            public BarItemLink Link;
            public BarItemViewKind Kind;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var view in views.Keys.ToList())
                    view.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
