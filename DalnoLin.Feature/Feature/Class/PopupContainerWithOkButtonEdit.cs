/*
 * A DevExpress PopupContainerEdit whose popup is a custom form. Each time that form sets up its
 * buttons, it turns on the OK button, removes the close button and disables resizing.
 * CreatePopupForm supplies the form, and SetupButtons is overridden so it calls UpdatePopupButtons
 * instead of the base button setup.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;

namespace DalnoLin.Feature.Class
{
    public class PopupContainerWithOkButtonEdit : PopupContainerEdit
    {
        public PopupContainerWithOkButtonEdit()
        {
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupContainerWithOkButtonForm(this);
        }
    }
    public class PopupContainerWithOkButtonForm : PopupContainerForm
    {
        public PopupContainerWithOkButtonForm(PopupContainerWithOkButtonEdit ownerEdit)
            : base(ownerEdit)
        {
        }

        protected override void SetupButtons()
        {
            UpdatePopupButtons();
        }

        internal void UpdatePopupButtons()
        {
            if (Properties == null) return;

            fShowOkButton = true;
            fCloseButtonStyle = BlobCloseButtonStyle.None;
            AllowSizing = false;
            if (!AllowSizing && !fShowOkButton && fCloseButtonStyle == BlobCloseButtonStyle.None)
                ViewInfo.ShowSizeBar = false;
        }
    }
}
