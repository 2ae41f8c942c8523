// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPageCategoriesOptions (DevExpress is not served): page category options of a ribbon (kept).
namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageCategoriesOptions
    {
        public RibbonPageCategoryAlignment Alignment { get; set; }
    }
}
