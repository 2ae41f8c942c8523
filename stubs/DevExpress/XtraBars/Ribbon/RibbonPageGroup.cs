// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPageGroup (DevExpress is not served): a captioned group of item links on a ribbon page, shown as a tool strip above its caption.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// The view is made on first use of View, and the setters only refresh a view that already
    /// exists; unlike DevExpress, the group never collapses to a single button, so Glyph is stored
    /// but never shown.
    /// </summary>
    public class RibbonPageGroup : Component, IBarLinksHost
    {
        private string text;
        private bool visible = true;
        private bool enabled = true;
        private bool showCaptionButton = true;
        private RibbonPageGroupView view;

        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection(this);
        }

        /// <summary>Raised when the small button at the group's caption is clicked.</summary>
        public event RibbonPageGroupEventHandler CaptionButtonClick;

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                view?.UpdateCaption();
            }
        }

        public string Name { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                view?.UpdateState();
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                view?.UpdateState();
            }
        }

        /// <summary>
        /// Kept only; DevExpress shows this image when the group is collapsed, which this stub
        /// never does.
        /// </summary>
        public Image Glyph { get; set; }

        public SuperToolTip SuperTip { get; set; }

        /// <summary>Whether a long caption may be cut (kept; the stand-in widens the group to its caption).</summary>
        public bool AllowTextClipping { get; set; } = true;

        public bool ShowCaptionButton
        {
            get { return showCaptionButton; }
            set
            {
                showCaptionButton = value;
                view?.UpdateCaption();
            }
        }

        public BarItemLinkCollection ItemLinks { get; }

        internal RibbonPage Page { get; set; }

        internal RibbonControl Ribbon { get { return Page?.Ribbon; } }

        internal RibbonPageGroupView View
        {
            get
            {
                if (view == null)
                {
                    view = new RibbonPageGroupView(this);
                    view.UpdateState();
                    view.FillItems();
                }
                return view;
            }
        }

        internal string ToolTipText { get { return SuperTip?.PlainText; } }

        internal void RaiseCaptionButtonClick()
        {
            CaptionButtonClick?.Invoke(this, new RibbonPageGroupEventArgs(this));
        }

        void IBarLinksHost.LinksChanged()
        {
            view?.FillItems();
        }

        RibbonControl IBarLinksHost.LinksRibbon { get { return Ribbon; } }

        BarManager IBarLinksHost.LinksManager { get { return null; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                view?.Dispose();
            base.Dispose(disposing);
        }
    }
}
