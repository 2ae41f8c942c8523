// Stand-in for DevExpress.Utils.ToolTipController (DevExpress is not served): shows tool tips through a Windows Forms ToolTip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Shows every tool tip as plain text in one Windows Forms ToolTip. A SuperToolTip becomes its
    /// non-empty lines joined by newlines, and ToolTipType is stored but never read, unlike
    /// DevExpress, which draws its own hint windows and picks their look by ToolTipType. Client
    /// controls ask GetActiveObjectInfo on each mouse move: a null Info hides the hint, and the
    /// same object on the same control keeps it. ShowHint shows the text on the active form, or
    /// does nothing when no form is active.
    /// </summary>
    public class ToolTipController : Component
    {
        private static ToolTipController defaultController;
        private readonly ToolTip toolTip = new ToolTip();
        private readonly List<Control> controls = new List<Control>();
        private Control hintControl;
        private object activeObject;

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>The controller used by controls that name none.</summary>
        internal static ToolTipController DefaultController
        {
            get { return defaultController ?? (defaultController = new ToolTipController()); }
        }

        public ToolTipType ToolTipType { get; set; }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Sets the plain tool tip text of a control.</summary>
        internal void SetToolTip(Control control, string text)
        {
            toolTip.SetToolTip(control, text);
        }

        /// <summary>Lets a control ask GetActiveObjectInfo for tool tips as the mouse moves over it.</summary>
        internal void AddClientControl(Control control)
        {
            if (control == null || controls.Contains(control)) return;
            controls.Add(control);
            control.MouseMove += Control_MouseMove;
            control.MouseLeave += Control_MouseLeave;
        }

        internal void RemoveClientControl(Control control)
        {
            if (control == null || !controls.Remove(control)) return;
            control.MouseMove -= Control_MouseMove;
            control.MouseLeave -= Control_MouseLeave;
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            if (GetActiveObjectInfo == null) return;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, null, e.Location);
            GetActiveObjectInfo(this, args);
            if (args.Info == null)
            {
                HideHint();
                return;
            }
            if (Equals(args.Info.Object, activeObject) && hintControl == control) return;
            activeObject = args.Info.Object;
            string text = args.Info.SuperTip != null ? args.Info.SuperTip.PlainText : args.Info.Text;
            ShowText(text, control, new Point(e.X + 12, e.Y + 18));
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            HideHint();
        }

        private void ShowText(string text, Control control, Point clientPoint)
        {
            HideHint();
            if (string.IsNullOrEmpty(text) || control == null || control.IsDisposed) return;
            hintControl = control;
            toolTip.Show(text, control, clientPoint, toolTip.AutoPopDelay);
        }

        public void ShowHint(ToolTipControllerShowEventArgs args, Point screenLocation)
        {
            if (args == null) return;
            string text = args.SuperTip != null ? args.SuperTip.PlainText : args.ToolTip;
            Control control = Form.ActiveForm;
            if (control == null) return;
            ShowText(text, control, control.PointToClient(screenLocation));
        }

        public void HideHint()
        {
            activeObject = null;
            if (hintControl != null && !hintControl.IsDisposed) toolTip.Hide(hintControl);
            hintControl = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var control in controls.ToArray()) RemoveClientControl(control);
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
