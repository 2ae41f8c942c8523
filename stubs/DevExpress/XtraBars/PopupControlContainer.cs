// Stand-in for DevExpress.XtraBars.PopupControlContainer (DevExpress is not served): a panel of controls shown as a drop-down (a ToolStripDropDown hosting it).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public class PopupControlContainer : PanelControl, PopupControl
    {
        private ToolStripDropDown shownIn;
        private ToolStripDropDown ownDropDown;

        public PopupControlContainer()
        {
            Visible = false;
        }

        /// <summary>Raised before the container drops down; setting Cancel keeps it closed.</summary>
        public event CancelEventHandler BeforePopup;

        public event EventHandler Popup;

        public event EventHandler CloseUp;

        public BarManager Manager { get; set; }

        /// <summary>Shows the container as a drop-down at a point given in screen coordinates.</summary>
        public void ShowPopup(Point point)
        {
            if (RaiseBeforePopup()) return;
            if (ownDropDown == null)
            {
                ownDropDown = new ToolStripDropDown { Padding = Padding.Empty };
                ownDropDown.Closed += (s, e) => RaiseCloseUp();
            }
            ownDropDown.Items.Clear();
            Visible = true;
            ownDropDown.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = Size, Margin = Padding.Empty, Padding = Padding.Empty });
            ownDropDown.Show(point);
            RaisePopup(ownDropDown);
        }

        /// <summary>Closes the drop-down showing the container, if any.</summary>
        public void HidePopup()
        {
            if (shownIn != null && shownIn.Visible)
                shownIn.Close();
        }

        internal bool RaiseBeforePopup()
        {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            return e.Cancel;
        }

        internal void RaisePopup(ToolStripDropDown dropDown)
        {
            shownIn = dropDown;
            Popup?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseCloseUp()
        {
            shownIn = null;
            CloseUp?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ownDropDown?.Dispose();
            base.Dispose(disposing);
        }
    }
}
