// Stand-in for DevExpress.XtraBars.Docking2010.HorizontalImageLocation (DevExpress is not served): where a header button's image sits beside its caption.
namespace DevExpress.XtraBars.Docking2010
{
    public enum HorizontalImageLocation
    {
        Default,
        BeforeText,
        AfterText
    }
}
