// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress is not served): a combo box (Windows Forms ComboBox) whose EditValue is the chosen item or typed text; a list that cannot be typed into keeps and shows a value that is none of its items.
using System;
using System.Drawing;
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
        private bool drawsValue;

        public ComboBoxEdit()
        {
            Combo.DropDown += Combo_DropDown;
            Combo.DropDownClosed += Combo_DropDownClosed;
            Combo.SelectionChangeCommitted += (s, e) => OnTextTyped(Combo.Text, true);
            Combo.SelectedIndexChanged += (s, e) => OnTextTyped(Combo.Text, true);
            Combo.DrawItem += Combo_DrawItem;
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

        /// <summary>A list that cannot be typed into keeps a text that is none of its items as its value and shows it, as DevExpress does.</summary>
        public override string Text
        {
            get { return Combo.DropDownStyle == ComboBoxStyle.DropDownList && Combo.SelectedIndex < 0 ? DisplayTextFor(EditValue) : base.Text; }
            set
            {
                if (Combo.DropDownStyle == ComboBoxStyle.DropDownList && Combo.FindStringExact(value) < 0) EditValue = value == null ? null : Properties.ParseEditText(value);
                else base.Text = value;
            }
        }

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
            int index = Combo.SelectedIndex;
            // A list that cannot be typed into has no item chosen only while it shows a value that is none of its items.
            if (filling || index < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDownList) return;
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
                // The list draws a value that is none of its items itself (a kind drawing its own items keeps its drawing).
                bool other = index < 0 && EditValue != null && Combo.DropDownStyle == ComboBoxStyle.DropDownList && DisplayTextFor(EditValue).Length > 0;
                if (other != drawsValue && (drawsValue || Combo.DrawMode == DrawMode.Normal))
                {
                    drawsValue = other;
                    Combo.DrawMode = other ? DrawMode.OwnerDrawFixed : DrawMode.Normal;
                }
                if (other) Combo.Invalidate();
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

        private void Combo_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (!drawsValue) return;
            e.DrawBackground();
            string text = e.Index >= 0 ? Combo.GetItemText(Combo.Items[e.Index]) : DisplayTextFor(EditValue);
            TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, Combo.Enabled ? e.ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }

        private void Combo_DropDownClosed(object sender, EventArgs e)
        {
            RaiseCloseUp(true, PopupCloseMode.Normal);
        }
    }
}
