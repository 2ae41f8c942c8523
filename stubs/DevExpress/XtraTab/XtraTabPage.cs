// Stand-in for DevExpress.XtraTab.XtraTabPage (DevExpress is not served): a page of a tab control, a panel shown in the page area while its header is selected.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : Panel
    {
        private bool pageVisible = true;

        public XtraTabPage()
        {
            ImageOptions.Changed += (s, e) => TabControl?.OnPageHeaderChanged();
            Visible = false;
        }

        public XtraTabPageImageOptions ImageOptions { get; } = new XtraTabPageImageOptions();

        /// <summary>The tool tip of the page's header.</summary>
        public SuperToolTip SuperTip { get; set; }

        /// <summary>Whether the page has a header in its tab control.</summary>
        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                pageVisible = value;
                TabControl?.OnPageHeaderChanged();
            }
        }

        internal XtraTabControl TabControl { get; set; }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            TabControl?.OnPageHeaderChanged();
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            TabControl?.OnPageHeaderChanged();
        }
    }
}
