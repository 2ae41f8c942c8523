// Stand-in for DevExpress.XtraTreeList.ShowButtonModeEnum (DevExpress is not served): the values the callers set (kept by the control).
namespace DevExpress.XtraTreeList
{
    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways,
        ShowForFocusedRow,
        ShowForFocusedCell,
        ShowOnlyInEditor
    }
}
