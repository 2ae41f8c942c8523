// Stand-in for DevExpress.XtraEditors.ToggleSwitch (DevExpress is not served): an on/off switch (a Windows Forms CheckBox showing On/Off text); EditValue is a bool.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ToggleSwitch : BaseEdit
    {
        private readonly CheckBox checkBox = new CheckBox { AutoCheck = false, UseVisualStyleBackColor = true };

        public ToggleSwitch()
        {
            SetInnerControl(checkBox);
            checkBox.Click += (s, e) =>
            {
                if (!Properties.ReadOnly) ChangeEditValue(!IsOn, true);
            };
            base.EditValue = false;
            ShowEditValue();
            Size = new Size(95, 24);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemToggleSwitch();
        }

        public new RepositoryItemToggleSwitch Properties { get { return (RepositoryItemToggleSwitch)base.Properties; } }

        public event EventHandler Toggled;

        public bool IsOn
        {
            get { return EditValue is bool b && b; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            ShowEditValue();
            Toggled?.Invoke(this, EventArgs.Empty);
            base.OnEditValueChanged();
        }

        protected override void ShowEditValue()
        {
            checkBox.Checked = IsOn;
            checkBox.Text = Properties.ShowText ? (IsOn ? Properties.OnText : Properties.OffText) : string.Empty;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ShowEditValue();
        }
    }
}
