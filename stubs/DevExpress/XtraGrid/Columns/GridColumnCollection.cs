// Stand-in for DevExpress.XtraGrid.Columns.GridColumnCollection (DevExpress is not served): the columns of a view, with their visible order.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;
        private int updating;

        public GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName);
        }

        public GridColumn ColumnByName(string name)
        {
            return this.FirstOrDefault(c => c.Name == name);
        }

        /// <summary>Adds a column that shows the field and is visible.</summary>
        public GridColumn AddVisible(string fieldName, string caption)
        {
            var column = new GridColumn { FieldName = fieldName, Caption = caption };
            Add(column);
            column.Visible = true;
            return column;
        }

        public GridColumn AddVisible(string fieldName)
        {
            return AddVisible(fieldName, fieldName);
        }

        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName };
            Add(column);
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            updating++;
            foreach (var column in columns) Add(column);
            updating--;
            Changed();
        }

        /// <summary>Visible columns in their visible order.</summary>
        public List<GridColumn> VisibleColumns
        {
            get { return this.Where(c => c.Visible).OrderBy(c => c.RawVisibleIndex).ToList(); }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            int requested = item.RawVisibleIndex;
            bool wasVisible = item.Visible;
            item.View = view;
            if (wasVisible) SetVisibleIndex(item, requested < 0 ? int.MaxValue : requested);
            else item.SetVisibleState(false, -1);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            item.View = null;
            Renumber(VisibleColumns);
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (var c in this) c.View = null;
            base.ClearItems();
            Changed();
        }

        protected override void SetItem(int index, GridColumn item)
        {
            this[index].View = null;
            base.SetItem(index, item);
            item.View = view;
            Changed();
        }

        internal void SetVisibleIndex(GridColumn column, int index)
        {
            var list = VisibleColumns;
            list.Remove(column);
            if (index >= 0)
            {
                // A designer sets indexes in rising order; keep the requested place among the visible columns.
                int pos = list.FindIndex(c => c.RawVisibleIndex >= index);
                if (pos < 0) pos = list.Count;
                list.Insert(pos, column);
                column.SetVisibleState(true, index);
            }
            else
            {
                column.SetVisibleState(false, -1);
            }
            Renumber(list);
        }

        private static void Renumber(List<GridColumn> visible)
        {
            for (int i = 0; i < visible.Count; i++) visible[i].SetVisibleState(true, i);
        }

        private void Changed()
        {
            if (updating == 0) view?.OnColumnsChanged();
        }
    }
}
