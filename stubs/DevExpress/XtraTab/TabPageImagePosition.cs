// Stand-in for DevExpress.XtraTab.TabPageImagePosition (DevExpress is not served): where a header's image sits relative to its text.
namespace DevExpress.XtraTab
{
    public enum TabPageImagePosition
    {
        Near,
        Center,
        Far
    }
}
