// Stand-in for DevExpress.Utils.ContextItemPosition (DevExpress is not served): where a context button sits in its panel.
namespace DevExpress.Utils
{
    public enum ContextItemPosition
    {
        Default,
        Far,
        BottomRight
    }
}
