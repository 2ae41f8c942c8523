// Stand-in for DevExpress.Utils.Drawing.IndicatorKind (DevExpress is not served): the kind of a row indicator cell.
namespace DevExpress.Utils.Drawing
{
    public enum IndicatorKind
    {
        Row,
        Header
    }
}
