// Stand-in for DevExpress.XtraEditors.PopupContainerControl (DevExpress is not served): a panel whose controls a popup container editor shows as its popup.
namespace DevExpress.XtraEditors
{
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl()
        {
            Visible = false;
        }

        /// <summary>The editor showing this panel as its popup, while it is shown.</summary>
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }
}
