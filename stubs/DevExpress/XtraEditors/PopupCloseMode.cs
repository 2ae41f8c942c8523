// Stand-in for DevExpress.XtraEditors.PopupCloseMode (DevExpress is not served): how a popup was closed.
namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode
    {
        Normal,
        Cancel,
        Immediate,
        ButtonClick
    }
}
