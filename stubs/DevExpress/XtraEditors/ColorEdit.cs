// Stand-in for DevExpress.XtraEditors.ColorEdit (DevExpress is not served): a colour editor showing a swatch; its drop-down button opens the Windows Forms colour dialog.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ColorEdit : PopupBaseEdit
    {
        private readonly Panel swatch = new Panel { Dock = DockStyle.Left, Width = 20 };
        private bool dialogOpen;

        public ColorEdit()
        {
            HostControl(swatch);
            swatch.Click += (s, e) => ShowPopup();
            base.EditValue = Color.Black;
            ShowEditValue();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemColorEdit();
        }

        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }

        public Color Color
        {
            get { return EditValue is Color c ? c : Color.Empty; }
            set { EditValue = value; }
        }

        internal override bool IsPopupOpen { get { return dialogOpen; } }

        protected override void ShowEditValue()
        {
            swatch.BackColor = Color.IsEmpty ? SystemColors.Window : Color;
            base.ShowEditValue();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (TextControl is TextBox box) box.ReadOnly = true;
        }

        /// <summary>Fills the colour dialog before it opens.</summary>
        internal virtual void PrepareDialog(ColorDialog dialog)
        {
        }

        /// <summary>Reads back what the colour dialog holds after it closes.</summary>
        internal virtual void DialogClosed(ColorDialog dialog, DialogResult result)
        {
        }

        internal override void DoShowPopup()
        {
            using (var dialog = new ColorDialog { Color = Color, AllowFullOpen = true, FullOpen = true })
            {
                PrepareDialog(dialog);
                dialogOpen = true;
                RaisePopup();
                var result = dialog.ShowDialog(FindForm());
                dialogOpen = false;
                DialogClosed(dialog, result);
                bool accept = result == DialogResult.OK;
                RaiseCloseUp(accept, accept ? PopupCloseMode.Normal : PopupCloseMode.Cancel, dialog.Color);
                ShowEditValue();
            }
        }
    }
}
