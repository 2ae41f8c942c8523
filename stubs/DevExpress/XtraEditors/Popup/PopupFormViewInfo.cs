// Stand-in for the view info of DevExpress.XtraEditors.Popup forms (DevExpress is not served): whether the sizing bar is shown.
namespace DevExpress.XtraEditors.Popup
{
    public class PopupFormViewInfo
    {
        public bool ShowSizeBar { get; set; } = true;
    }
}
