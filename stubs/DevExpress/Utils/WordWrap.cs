// Stand-in for DevExpress.Utils.WordWrap (DevExpress is not served): text wrapping mode.
namespace DevExpress.Utils
{
    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }
}
