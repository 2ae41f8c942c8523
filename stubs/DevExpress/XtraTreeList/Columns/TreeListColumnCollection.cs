// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumnCollection (DevExpress is not served): the columns of a TreeList with their visible order.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        private readonly TreeList treeList;

        public TreeListColumnCollection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName);
        }

        public TreeListColumn ColumnByName(string name)
        {
            return this.FirstOrDefault(c => c.Name == name);
        }

        /// <summary>Adds a new column and returns it.</summary>
        public TreeListColumn Add()
        {
            var column = new TreeListColumn();
            Add(column);
            return column;
        }

        public TreeListColumn AddField(string fieldName)
        {
            var column = new TreeListColumn { FieldName = fieldName };
            Add(column);
            return column;
        }

        public TreeListColumn AddVisible(string fieldName, string caption)
        {
            var column = new TreeListColumn { FieldName = fieldName, Caption = caption };
            Add(column);
            column.Visible = true;
            return column;
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (var c in columns) Add(c);
        }

        public List<TreeListColumn> VisibleColumns
        {
            get { return this.Where(c => c.Visible).OrderBy(c => c.RawVisibleIndex).ToList(); }
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            base.InsertItem(index, item);
            bool wasVisible = item.Visible;
            int requested = item.RawVisibleIndex;
            item.TreeList = treeList;
            if (wasVisible) SetVisibleIndex(item, requested < 0 ? int.MaxValue : requested);
            treeList?.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            item.TreeList = null;
            Renumber(VisibleColumns);
            treeList?.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            foreach (var c in this) c.TreeList = null;
            base.ClearItems();
            treeList?.OnColumnsChanged();
        }

        internal void SetVisibleIndex(TreeListColumn column, int index)
        {
            var list = VisibleColumns;
            list.Remove(column);
            if (index >= 0)
            {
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

        private static void Renumber(List<TreeListColumn> visible)
        {
            for (int i = 0; i < visible.Count; i++) visible[i].SetVisibleState(true, i);
        }
    }
}
