// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupBase (DevExpress is not served): settings and events of editors with a drop-down.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; } = DefaultBoolean.Default;

        public bool ImmediatePopup { get; set; }

        public event CancelEventHandler QueryPopUp;

        public event EventHandler Popup;

        public event CloseUpEventHandler CloseUp;

        public event ClosedEventHandler Closed;

        internal void RaiseQueryPopUp(object sender, CancelEventArgs e) { QueryPopUp?.Invoke(sender, e); }

        internal void RaisePopup(object sender, EventArgs e) { Popup?.Invoke(sender, e); }

        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) { CloseUp?.Invoke(sender, e); }

        internal void RaiseClosed(object sender, ClosedEventArgs e) { Closed?.Invoke(sender, e); }
    }
}
