// Stand-in for DevExpress.Utils.GroupElementLocation (DevExpress is not served): where a caption image sits.
namespace DevExpress.Utils
{
    public enum GroupElementLocation
    {
        Default,
        BeforeText,
        AfterText
    }
}
