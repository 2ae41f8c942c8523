// Stand-in for DevExpress.XtraEditors.CheckButton (DevExpress is not served): a button that stays pressed; buttons sharing a GroupIndex act as a radio set.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckButton : SimpleButton
    {
        private bool isChecked;
        private bool allowFocus = true;

        public CheckButton()
        {
            GroupIndex = -1;
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                ShowChecked();
                if (value && GroupIndex >= 0 && Parent != null)
                {
                    foreach (Control c in Parent.Controls)
                    {
                        if (c != this && c is CheckButton other && other.GroupIndex == GroupIndex) other.Checked = false;
                    }
                }
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int GroupIndex { get; set; }

        public bool AllowFocus
        {
            get { return allowFocus; }
            set { allowFocus = value; Button.TabStop = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            if (GroupIndex < 0) Checked = !Checked;
            else Checked = true;
            base.OnClick(e);
        }

        private void ShowChecked()
        {
            Button.FlatStyle = isChecked ? FlatStyle.Flat : FlatStyle.Standard;
            Button.FlatAppearance.BorderColor = SystemColors.Highlight;
            Button.FlatAppearance.BorderSize = isChecked ? 2 : 1;
        }
    }
}
