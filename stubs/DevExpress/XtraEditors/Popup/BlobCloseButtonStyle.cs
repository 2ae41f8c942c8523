// Stand-in for DevExpress.XtraEditors.Popup.BlobCloseButtonStyle (DevExpress is not served): the close button of a popup form.
namespace DevExpress.XtraEditors.Popup
{
    public enum BlobCloseButtonStyle
    {
        None,
        Default
    }
}
