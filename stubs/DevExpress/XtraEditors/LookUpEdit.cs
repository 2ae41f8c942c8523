// Stand-in for DevExpress.XtraEditors.LookUpEdit (DevExpress is not served): a drop-down choosing a row of its DataSource; EditValue is the row's ValueMember (or the row).
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEdit();
        }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Combo.MaxDropDownItems = System.Math.Max(1, Properties.DropDownRows);
        }

        /// <summary>The index of the chosen row (-1 for none); setting it chooses that row. Bindable: ItemIndexChanged follows EditValueChanged.</summary>
        public int ItemIndex
        {
            get { return Properties.IndexOfValue(EditValue); }
            set
            {
                var rows = Properties.Rows;
                EditValue = value >= 0 && value < rows.Count ? Properties.RowValue(rows[value]) : null;
            }
        }

        public event System.EventHandler ItemIndexChanged;

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            ItemIndexChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
