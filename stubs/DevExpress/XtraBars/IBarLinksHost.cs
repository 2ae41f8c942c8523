// Stand-in helper for DevExpress.XtraBars (DevExpress is not served): what holds a list of bar item links (a bar, a menu, a ribbon group, a status bar).
namespace DevExpress.XtraBars
{
    internal interface IBarLinksHost
    {
        /// <summary>Called after links were added, removed or reordered, so the host rebuilds its view.</summary>
        void LinksChanged();

        /// <summary>The ribbon the links belong to, or null.</summary>
        Ribbon.RibbonControl LinksRibbon { get; }

        /// <summary>The bar manager the links belong to, or null.</summary>
        BarManager LinksManager { get; }
    }
}
