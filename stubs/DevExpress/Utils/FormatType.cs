// Stand-in for DevExpress.Utils.FormatType (DevExpress is not served): the kind of a display format.
namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        Numeric,
        Custom
    }
}
