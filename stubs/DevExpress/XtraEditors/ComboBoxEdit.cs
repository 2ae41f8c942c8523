// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress is not served): a combo box (Windows Forms ComboBox) whose EditValue is the chosen item or typed text.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : PopupBaseEdit
    {
        private int lastIndex = -1;
        private bool filling;
        private bool openedByShowPopup;

        public ComboBoxEdit()
        {
            Combo.DropDown += Combo_DropDown;
            Combo.DropDownClosed += Combo_DropDownClosed;
            Combo.SelectionChangeCommitted += (s, e) => OnTextTyped(Combo.Text, true);
            Combo.SelectedIndexChanged += (s, e) => OnTextTyped(Combo.Text, true);
        }

        internal override Control CreateTextControl()
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, IntegralHeight = false };
        }

        /// <summary>The Windows Forms combo box shown.</summary>
        internal ComboBox Combo { get { return (ComboBox)TextControl; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return Properties.IndexOfValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.ItemValue(Properties.Items[value]) : null; }
        }

        public object SelectedItem
        {
            get
            {
                int index = SelectedIndex;
                return index >= 0 ? Properties.Items[index] : EditValue;
            }
            set
            {
                // Only an element of Items is selected (null clears); any other object leaves the selection as it was.
                int index = Properties.Items.IndexOf(value);
                if (index >= 0 || value == null) EditValue = index >= 0 ? Properties.ItemValue(value) : null;
            }
        }

        internal override bool IsPopupOpen { get { return Combo.DroppedDown; } }

        internal override bool ShowsButton(EditorButton button)
        {
            return base.ShowsButton(button) && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown;
        }

        internal override void OnTextTyped(string text, bool byUser)
        {
            if (filling) return;
            int index = Combo.SelectedIndex;
            object value;
            if (index >= 0 && index < Properties.Items.Count && Combo.Text == Combo.GetItemText(Combo.Items[index]))
                value = Properties.ItemValue(Properties.Items[index]);
            else if (text.Length == 0)
                value = null;
            else
                value = Properties.ParseEditText(text);
            ChangeEditValue(value, byUser);
        }

        protected override void ShowEditValue()
        {
            int index = Properties.IndexOfValue(EditValue);
            filling = true;
            try
            {
                if (index >= 0 && index < Combo.Items.Count)
                {
                    Combo.SelectedIndex = index;
                }
                else
                {
                    Combo.SelectedIndex = -1;
                    if (Combo.DropDownStyle != ComboBoxStyle.DropDownList) ShowText(DisplayTextFor(EditValue));
                }
            }
            finally
            {
                filling = false;
            }
        }

        protected override void OnEditValueChanged()
        {
            int index = SelectedIndex;
            if (index != lastIndex)
            {
                lastIndex = index;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
            base.OnEditValueChanged();
        }

        protected override void OnPropertiesChanged()
        {
            var p = Properties;
            filling = true;
            try
            {
                Combo.BeginUpdate();
                Combo.Items.Clear();
                foreach (var item in p.Items) Combo.Items.Add(item ?? string.Empty);
                Combo.EndUpdate();
                Combo.MaxDropDownItems = Math.Max(1, p.DropDownRows);
                Combo.DropDownStyle = p.TextEditStyle == TextEditStyles.Standard && !p.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                Combo.Enabled = !p.ReadOnly || p.AllowDropDownWhenReadOnly == DevExpress.Utils.DefaultBoolean.True;
            }
            finally
            {
                filling = false;
            }
            base.OnPropertiesChanged();
            lastIndex = SelectedIndex;
        }

        internal override void DoShowPopup()
        {
            openedByShowPopup = true;
            Combo.DroppedDown = true;
        }

        internal override void DoClosePopup(PopupCloseMode mode)
        {
            Combo.DroppedDown = false;
        }

        private void Combo_DropDown(object sender, EventArgs e)
        {
            bool asked = openedByShowPopup;
            openedByShowPopup = false;
            if (!asked && !RaiseQueryPopUp())
            {
                BeginInvoke(new MethodInvoker(() => Combo.DroppedDown = false));
                return;
            }
            if (!asked) RaiseBeforePopup();
            RaisePopup();
        }

        private void Combo_DropDownClosed(object sender, EventArgs e)
        {
            RaiseCloseUp(true, PopupCloseMode.Normal);
        }
    }
}
