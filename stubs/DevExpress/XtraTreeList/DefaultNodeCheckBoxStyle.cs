// Stand-in for DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle (DevExpress is not served): the values the callers set (kept by the control).
namespace DevExpress.XtraTreeList
{
    public enum DefaultNodeCheckBoxStyle
    {
        Default,
        Check,
        Radio
    }
}
