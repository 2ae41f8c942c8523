// Stand-in for DevExpress.Utils.DefaultBoolean (DevExpress is not served): a three-state flag.
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }
}
