// Stand-in for DevExpress.XtraEditors.CheckEdit (DevExpress is not served): a check box (or radio button) whose EditValue is a bool.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox checkBox = new CheckBox { AutoCheck = false, UseVisualStyleBackColor = true };
        private readonly RadioButton radioButton = new RadioButton { AutoCheck = false, Visible = false, UseVisualStyleBackColor = true };

        public CheckEdit()
        {
            SetInnerControl(checkBox);
            HostControl(radioButton);
            radioButton.Dock = DockStyle.Fill;
            checkBox.Click += (s, e) => Toggle();
            radioButton.Click += (s, e) => Toggle();
            base.EditValue = false;
            Size = new Size(75, 20);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { EditValue = value; }
        }

        public CheckState CheckState
        {
            // This stub maps EditValue to a state in three ways only: as a bool, as null or DBNull
            // for Indeterminate, or through Convert.ToBoolean. DevExpress instead compares the
            // value with the ValueChecked, ValueUnchecked and ValueGrayed settings of Properties.
            get
            {
                var value = EditValue;
                if (value is bool b) return b ? CheckState.Checked : CheckState.Unchecked;
                if (value == null || value is DBNull) return CheckState.Indeterminate;
                try
                {
                    return Convert.ToBoolean(value) ? CheckState.Checked : CheckState.Unchecked;
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException)
                {
                    return CheckState.Indeterminate;
                }
            }
            set { EditValue = value == CheckState.Indeterminate ? null : (object)(value == CheckState.Checked); }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        private void Toggle()
        {
            if (Properties.ReadOnly || !Enabled) return;
            if (Properties.RadioGroupIndex >= 0)
            {
                if (!Checked) ChangeEditValue(true, true);
            }
            else
            {
                ChangeEditValue(!Checked, true);
            }
        }

        protected override void OnEditValueChanged()
        {
            ShowEditValue();
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (Control c in Parent.Controls)
                {
                    if (c != this && c is CheckEdit other && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex && other.Checked)
                        other.Checked = false;
                }
            }
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this, EventArgs.Empty);
            base.OnEditValueChanged();
        }

        protected override void ShowEditValue()
        {
            var state = CheckState;
            checkBox.CheckState = state;
            radioButton.Checked = state == CheckState.Checked;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = Properties;
            bool radio = p.CheckStyle == CheckStyles.Radio;
            checkBox.Visible = !radio;
            radioButton.Visible = radio;
            checkBox.Text = radioButton.Text = p.Caption;
            var align = p.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            checkBox.CheckAlign = radioButton.CheckAlign = align;
            BaseStyleControl.ApplyAppearance(radioButton, p.Appearance);
            if (p.AutoWidth)
            {
                var shown = radio ? (ButtonBase)radioButton : checkBox;
                Width = shown.GetPreferredSize(Size.Empty).Width + 2;
            }
            ShowEditValue();
            OnTextChanged(EventArgs.Empty);
        }
    }
}
