// Stand-in for DevExpress.XtraEditors.PopupBaseEdit (DevExpress is not served): a button editor whose drop-down button opens a popup.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupBaseEdit : ButtonEdit
    {
        private PopupBaseForm popupForm;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupBase();
        }

        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        public event CancelEventHandler QueryPopUp;

        /// <summary>Raised when the popup is about to open (after QueryPopUp lets it).</summary>
        public event EventHandler BeforePopup;

        public event EventHandler Popup;

        public event CloseUpEventHandler CloseUp;

        public event ClosedEventHandler Closed;

        /// <summary>True while the popup is shown.</summary>
        internal virtual bool IsPopupOpen { get { return popupForm != null && popupForm.Visible; } }

        /// <summary>Creates the window the popup is shown in (none for a plain popup editor).</summary>
        protected virtual PopupBaseForm CreatePopupForm()
        {
            return null;
        }

        /// <summary>The value the popup offers when it closes (the current value by default).</summary>
        internal virtual object PopupValue { get { return EditValue; } }

        public void ShowPopup()
        {
            if (IsPopupOpen || !CanShowPopup()) return;
            if (!RaiseQueryPopUp()) return;
            RaiseBeforePopup();
            DoShowPopup();
        }

        public void ClosePopup()
        {
            if (IsPopupOpen) DoClosePopup(PopupCloseMode.Normal);
        }

        internal void CancelPopup()
        {
            if (IsPopupOpen) DoClosePopup(PopupCloseMode.Cancel);
        }

        private bool CanShowPopup()
        {
            if (!Enabled) return false;
            return !Properties.ReadOnly || Properties.AllowDropDownWhenReadOnly == DefaultBoolean.True;
        }

        /// <summary>Opens the popup window; kinds with their own drop-down override this.</summary>
        internal virtual void DoShowPopup()
        {
            popupForm?.Dispose();
            popupForm = CreatePopupForm();
            if (popupForm == null) return;
            popupForm.ShowPopupForm();
            RaisePopup();
        }

        /// <summary>Closes the popup window; kinds with their own drop-down override this.</summary>
        internal virtual void DoClosePopup(PopupCloseMode mode)
        {
            var form = popupForm;
            popupForm = null;
            if (form != null)
            {
                form.HidePopupForm();
                form.Dispose();
            }
            RaiseCloseUp(mode == PopupCloseMode.Normal || mode == PopupCloseMode.ButtonClick, mode);
        }

        /// <summary>Called when the popup form closes by itself (focus left it).</summary>
        internal void OnPopupFormClosed(PopupBaseForm form)
        {
            if (popupForm == form) DoClosePopup(PopupCloseMode.Immediate);
        }

        internal bool RaiseQueryPopUp()
        {
            var e = new CancelEventArgs();
            QueryPopUp?.Invoke(this, e);
            Properties.RaiseQueryPopUp(this, e);
            return !e.Cancel;
        }

        internal void RaiseBeforePopup()
        {
            BeforePopup?.Invoke(this, EventArgs.Empty);
        }

        internal void RaisePopup()
        {
            Popup?.Invoke(this, EventArgs.Empty);
            Properties.RaisePopup(this, EventArgs.Empty);
        }

        /// <summary>Raises CloseUp then Closed; an accepted value becomes the edit value (not of a read-only editor).</summary>
        internal void RaiseCloseUp(bool accept, PopupCloseMode mode)
        {
            RaiseCloseUp(accept, mode, PopupValue);
        }

        /// <summary>Raises CloseUp then Closed for a popup offering the given value.</summary>
        internal void RaiseCloseUp(bool accept, PopupCloseMode mode, object value)
        {
            var e = new CloseUpEventArgs(value, accept, mode);
            CloseUp?.Invoke(this, e);
            Properties.RaiseCloseUp(this, e);
            if (e.AcceptValue && !Properties.ReadOnly && !Equals(e.Value, EditValue)) ChangeEditValue(e.Value, true);
            var closed = new ClosedEventArgs(mode);
            Closed?.Invoke(this, closed);
            Properties.RaiseClosed(this, closed);
        }

        internal override void OnEditorButtonClick(EditorButton button)
        {
            base.OnEditorButtonClick(button);
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown || button.Kind == ButtonPredefines.Down)
            {
                if (IsPopupOpen) ClosePopup();
                else ShowPopup();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) popupForm?.Dispose();
            base.Dispose(disposing);
        }
    }
}
