// Stand-in for DevExpress.XtraEditors.Popup.PopupContainerForm (DevExpress is not served): the popup window showing a PopupContainerControl, with OK/close buttons and a size grip.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupContainerForm : PopupBaseForm
    {
        protected bool fShowOkButton;
        protected BlobCloseButtonStyle fCloseButtonStyle;
        private readonly PopupFormViewInfo viewInfo = new PopupFormViewInfo();
        private readonly Panel buttonBar = new Panel { Dock = DockStyle.Bottom, Height = 28 };
        private Control previousParent;
        private bool previousVisible;

        public PopupContainerForm(PopupContainerEdit ownerEdit)
            : base(ownerEdit)
        {
            var p = Properties;
            fCloseButtonStyle = BlobCloseButtonStyle.Default;
            AllowSizing = p == null || p.PopupSizeable;
            SetupButtons();
        }

        public new RepositoryItemPopupContainerEdit Properties { get { return OwnerEdit?.Properties as RepositoryItemPopupContainerEdit; } }

        public bool AllowSizing { get; set; }

        public PopupFormViewInfo ViewInfo { get { return viewInfo; } }

        /// <summary>Decides which buttons the popup shows (fShowOkButton, fCloseButtonStyle).</summary>
        protected virtual void SetupButtons()
        {
        }

        internal override Size CalcFormSize()
        {
            var control = Properties?.PopupControl;
            var size = control != null ? control.Size : new Size(OwnerEdit.Width, 150);
            bool bar = fShowOkButton || fCloseButtonStyle != BlobCloseButtonStyle.None || (AllowSizing && viewInfo.ShowSizeBar);
            return new Size(Math.Max(size.Width, OwnerEdit.Width) + 2, size.Height + (bar ? buttonBar.Height : 0) + 2);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Padding = new Padding(1);
            var control = Properties?.PopupControl;
            if (control != null)
            {
                previousParent = control.Parent;
                previousVisible = control.Visible;
                control.OwnerEdit = (PopupContainerEdit)OwnerEdit;
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
                control.Visible = true;
            }
            bool showBar = fShowOkButton || fCloseButtonStyle != BlobCloseButtonStyle.None || (AllowSizing && viewInfo.ShowSizeBar);
            if (showBar)
            {
                if (AllowSizing && viewInfo.ShowSizeBar)
                    buttonBar.Controls.Add(new SizeGrip(this) { Dock = DockStyle.Right, Width = 16 });
                if (fCloseButtonStyle != BlobCloseButtonStyle.None)
                    AddButton("\u00D7", () => OwnerEdit.CancelPopup(), 28);
                if (fShowOkButton)
                    AddButton("OK", () => OwnerEdit.ClosePopup(), 60);
                Controls.Add(buttonBar);
            }
        }

        private void AddButton(string text, Action click, int width)
        {
            var button = new Button { Text = text, Dock = DockStyle.Left, Width = width, UseVisualStyleBackColor = true };
            button.Click += (s, e) => click();
            buttonBar.Controls.Add(button);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            RestorePopupControl();
            base.OnFormClosed(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible) RestorePopupControl();
        }

        /// <summary>Puts the popup panel back where it was before the popup opened.</summary>
        private void RestorePopupControl()
        {
            var control = Properties?.PopupControl;
            if (control == null || control.Parent != this) return;
            Controls.Remove(control);
            control.Dock = DockStyle.None;
            control.Visible = previousVisible;
            control.OwnerEdit = null;
            previousParent?.Controls.Add(control);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) RestorePopupControl();
            base.Dispose(disposing);
        }

        /// <summary>A corner grip resizing the popup form.</summary>
        private class SizeGrip : Control
        {
            private readonly Form form;
            private Point start;
            private Size startSize;

            public SizeGrip(Form form)
            {
                this.form = form;
                Cursor = Cursors.SizeNWSE;
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                start = MousePosition;
                startSize = form.Size;
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (e.Button != MouseButtons.Left) return;
                var now = MousePosition;
                form.Size = new Size(Math.Max(60, startSize.Width + now.X - start.X), Math.Max(40, startSize.Height + now.Y - start.Y));
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                ControlPaint.DrawSizeGrip(e.Graphics, BackColor, ClientRectangle);
            }
        }
    }
}
