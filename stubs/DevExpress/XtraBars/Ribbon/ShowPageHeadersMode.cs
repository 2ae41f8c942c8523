// Stand-in for DevExpress.XtraBars.Ribbon.ShowPageHeadersMode (DevExpress is not served): when a ribbon shows its page tabs.
namespace DevExpress.XtraBars.Ribbon
{
    public enum ShowPageHeadersMode
    {
        /// <summary>Same as showing them.</summary>
        Default,
        Hide,
        ShowOnMultiplePages
    }
}
