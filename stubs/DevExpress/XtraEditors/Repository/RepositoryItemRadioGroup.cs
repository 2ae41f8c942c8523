// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup (DevExpress is not served): radio group settings (items, columns).
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroupItemCollection items = new RadioGroupItemCollection();
        private int columns;
        private int columnIndent;
        private RadioItemHorzAlignment itemHorzAlignment = RadioItemHorzAlignment.Near;
        private HorzAlignment glyphAlignment = HorzAlignment.Default;

        public RepositoryItemRadioGroup()
        {
            items.Changed += (s, e) => OnPropertiesChanged();
        }

        public RadioGroupItemCollection Items { get { return items; } }

        /// <summary>Items per row (0 lays all items out in one row).</summary>
        public int Columns
        {
            get { return columns; }
            set { columns = value; OnPropertiesChanged(); }
        }

        public int ColumnIndent
        {
            get { return columnIndent; }
            set { columnIndent = value; OnPropertiesChanged(); }
        }

        public RadioItemHorzAlignment ItemHorzAlignment
        {
            get { return itemHorzAlignment; }
            set { itemHorzAlignment = value; OnPropertiesChanged(); }
        }

        public HorzAlignment GlyphAlignment
        {
            get { return glyphAlignment; }
            set { glyphAlignment = value; OnPropertiesChanged(); }
        }

        internal int IndexOfValue(object value)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (Equals(items[i].Value, value)) return i;
            }
            return -1;
        }
    }
}
