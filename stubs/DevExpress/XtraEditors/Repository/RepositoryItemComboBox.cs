// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox (DevExpress is not served): combo box settings (items, rows shown).
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private readonly ComboBoxItemCollection items;
        private int dropDownRows = 7;

        public RepositoryItemComboBox()
        {
            items = CreateItemCollection();
            items.Changed += (s, e) => OnPropertiesChanged();
        }

        /// <summary>Creates the item list of this kind of combo box.</summary>
        internal virtual ComboBoxItemCollection CreateItemCollection()
        {
            return new ComboBoxItemCollection();
        }

        public ComboBoxItemCollection Items { get { return items; } }

        public int DropDownRows
        {
            get { return dropDownRows; }
            set { dropDownRows = value; OnPropertiesChanged(); }
        }

        public int DropDownItemHeight { get; set; }

        /// <summary>The edit value an item stands for (the item itself).</summary>
        internal virtual object ItemValue(object item)
        {
            return item;
        }

        /// <summary>The index of the item standing for a value, or -1.</summary>
        internal int IndexOfValue(object value)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (Equals(ItemValue(items[i]), value)) return i;
            }
            return -1;
        }

        public override string GetDisplayText(object editValue)
        {
            int index = IndexOfValue(editValue);
            return index >= 0 ? items[index]?.ToString() ?? string.Empty : base.GetDisplayText(editValue);
        }
    }
}
