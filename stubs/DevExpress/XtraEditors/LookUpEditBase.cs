// Stand-in for DevExpress.XtraEditors.LookUpEditBase (DevExpress is not served): an editor choosing a row of a data source (a Windows Forms ComboBox listing the rows).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEditBase : PopupBaseEdit
    {
        private bool filling;

        public LookUpEditBase()
        {
            Combo.SelectionChangeCommitted += Combo_SelectionChangeCommitted;
            // Mono commits only a clicked row; arrow keys, the wheel and typed letters just change the selected index.
            Combo.SelectedIndexChanged += Combo_SelectionChangeCommitted;
            Combo.DropDown += (s, e) => RaisePopup();
            Combo.DropDownClosed += (s, e) => RaiseCloseUp(true, PopupCloseMode.Normal);
        }

        internal override Control CreateTextControl()
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, IntegralHeight = false };
        }

        /// <summary>The Windows Forms combo box listing the rows.</summary>
        internal ComboBox Combo { get { return (ComboBox)TextControl; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEditBase();
        }

        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }

        internal override bool IsPopupOpen { get { return Combo.DroppedDown; } }

        internal override bool ShowsButton(EditorButton button)
        {
            return base.ShowsButton(button) && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown;
        }

        internal override void OnTextTyped(string text, bool byUser)
        {
        }

        private void Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (filling) return;
            int index = Combo.SelectedIndex;
            var rows = Properties.Rows;
            ChangeEditValue(index >= 0 && index < rows.Count ? Properties.RowValue(rows[index]) : null, true);
        }

        protected override void ShowEditValue()
        {
            filling = true;
            try
            {
                int index = Properties.IndexOfValue(EditValue);
                Combo.SelectedIndex = index < Combo.Items.Count ? index : -1;
            }
            finally
            {
                filling = false;
            }
        }

        protected override void OnPropertiesChanged()
        {
            filling = true;
            try
            {
                Combo.BeginUpdate();
                Combo.Items.Clear();
                foreach (var row in Properties.Rows) Combo.Items.Add(Properties.RowText(row));
                Combo.EndUpdate();
                Combo.Enabled = !Properties.ReadOnly;
            }
            finally
            {
                filling = false;
            }
            base.OnPropertiesChanged();
        }

        internal override void DoShowPopup()
        {
            Combo.DroppedDown = true;
        }

        internal override void DoClosePopup(PopupCloseMode mode)
        {
            Combo.DroppedDown = false;
        }
    }
}
