// Stand-in helper for DevExpress.XtraBars (DevExpress is not served): where a bar item's link is shown, which decides the Windows Forms item drawn for it.
namespace DevExpress.XtraBars
{
    internal enum BarItemViewKind
    {
        /// <summary>A toolbar or a ribbon's header/toolbar strip.</summary>
        Toolbar,
        /// <summary>A toolbar strip whose items always show their caption next to their image.</summary>
        Caption,
        /// <summary>A ribbon page group: large items show their large image above the caption.</summary>
        Ribbon,
        /// <summary>A popup menu or sub-menu.</summary>
        Menu,
        /// <summary>A status bar.</summary>
        Status
    }
}
