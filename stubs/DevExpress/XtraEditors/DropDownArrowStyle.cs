// Stand-in for DevExpress.XtraEditors.DropDownArrowStyle (DevExpress is not served): how a drop-down button shows its arrow.
namespace DevExpress.XtraEditors
{
    public enum DropDownArrowStyle
    {
        Default,
        Hide,
        Show,
        SplitButton
    }
}
