// Stand-in for DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbar (DevExpress is not served): a ribbon's quick access toolbar (its links are shown in the ribbon's header strip).
namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(BarItemLinkCollection itemLinks)
        {
            ItemLinks = itemLinks;
        }

        internal BarItemLinkCollection ItemLinks { get; }

        /// <summary>Whether the customise drop-down is shown (kept; the stand-in offers no customising).</summary>
        public bool ShowCustomizeItem { get; set; } = true;
    }
}
