// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment (DevExpress is not served): where page categories sit (kept; the stand-in shows no categories).
namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonPageCategoryAlignment
    {
        Default,
        Right
    }
}
