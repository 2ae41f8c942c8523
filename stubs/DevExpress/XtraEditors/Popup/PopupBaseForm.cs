// Stand-in for DevExpress.XtraEditors.Popup.PopupBaseForm (DevExpress is not served): a borderless window shown under an editor as its popup.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupBaseForm : Form
    {
        private readonly PopupBaseEdit ownerEdit;
        private bool hiding;

        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            this.ownerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
        }

        public PopupBaseEdit OwnerEdit { get { return ownerEdit; } }

        public RepositoryItemPopupBase Properties { get { return ownerEdit?.Properties; } }

        /// <summary>The size the popup wants before it is shown.</summary>
        internal virtual Size CalcFormSize()
        {
            return Size;
        }

        /// <summary>Shows the form under its editor (above it when there is no room below).</summary>
        internal void ShowPopupForm()
        {
            var size = CalcFormSize();
            var below = ownerEdit.PointToScreen(new Point(0, ownerEdit.Height));
            var screen = Screen.FromControl(ownerEdit).WorkingArea;
            if (below.Y + size.Height > screen.Bottom) below.Y = ownerEdit.PointToScreen(Point.Empty).Y - size.Height;
            if (below.X + size.Width > screen.Right) below.X = Math.Max(screen.Left, screen.Right - size.Width);
            Bounds = new Rectangle(below, size);
            Show(ownerEdit.FindForm());
            Activate();
        }

        internal void HidePopupForm()
        {
            hiding = true;
            Hide();
            hiding = false;
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (!hiding && Visible) BeginInvoke(new MethodInvoker(() => ownerEdit.OnPopupFormClosed(this)));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape) ownerEdit.CancelPopup();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
