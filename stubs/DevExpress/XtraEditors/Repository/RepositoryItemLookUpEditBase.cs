// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase (DevExpress is not served): lookup settings (data source, display and value members).
using System;
using System.Collections;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object dataSource;
        private string displayMember = string.Empty;
        private string valueMember = string.Empty;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnPropertiesChanged(); }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        /// <summary>The rows of the data source.</summary>
        internal IList Rows
        {
            get
            {
                if (dataSource is IListSource source) return source.GetList();
                if (dataSource is IList list) return list;
                if (dataSource is IEnumerable enumerable)
                {
                    var rows = new ArrayList();
                    foreach (var row in enumerable) rows.Add(row);
                    return rows;
                }
                return new ArrayList();
            }
        }

        private static object Field(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            var property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property != null ? property.GetValue(row) : null;
        }

        /// <summary>The edit value a row stands for (its ValueMember field, or the row itself).</summary>
        internal object RowValue(object row)
        {
            return Field(row, valueMember);
        }

        /// <summary>The text shown for a row (its DisplayMember field).</summary>
        internal string RowText(object row)
        {
            return Convert.ToString(Field(row, displayMember)) ?? string.Empty;
        }

        internal int IndexOfValue(object value)
        {
            var rows = Rows;
            for (int i = 0; i < rows.Count; i++)
            {
                if (Equals(RowValue(rows[i]), value)) return i;
            }
            return -1;
        }

        public override string GetDisplayText(object editValue)
        {
            int index = IndexOfValue(editValue);
            return index >= 0 ? RowText(Rows[index]) : base.GetDisplayText(editValue);
        }
    }
}
