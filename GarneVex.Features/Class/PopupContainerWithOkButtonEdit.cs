/*
 * Provides a popup container editor whose popup form shows an OK button and cannot be resized. The
 * editor supplies its own form through CreatePopupForm, and that form resets its button flags each
 * time the base asks it to set up buttons.
 */
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors;

namespace GarneVex.Features.Class
{
    public class PopupContainerWithOkButtonEdit : PopupContainerEdit
    {
        public PopupContainerWithOkButtonEdit()
            : base()
        {
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupContainerWithOkButtonForm(this);
        }

    }



    public class PopupContainerWithOkButtonForm : PopupContainerForm
    {
        public PopupContainerWithOkButtonForm(PopupContainerWithOkButtonEdit ownerEdit) : base(ownerEdit) { }
        protected override void SetupButtons() { UpdatePopupButtons(); }
        internal void UpdatePopupButtons()
        {
            // Leaves the flags untouched while the form has no editor properties to read.
            if (this.Properties == null) return;
            this.fShowOkButton = true;
            this.fCloseButtonStyle = BlobCloseButtonStyle.Default;
            this.AllowSizing = false;
            if (!AllowSizing && !fShowOkButton && fCloseButtonStyle == BlobCloseButtonStyle.Default) ViewInfo.ShowSizeBar = false; // 大小调整和按钮都无的时候不要显示sizebar
        }
    }
}
