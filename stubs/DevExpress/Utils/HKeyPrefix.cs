// Stand-in for DevExpress.Utils.HKeyPrefix (DevExpress is not served): how '&' hot-key prefixes are drawn.
namespace DevExpress.Utils
{
    public enum HKeyPrefix
    {
        Default,
        Show
    }
}
