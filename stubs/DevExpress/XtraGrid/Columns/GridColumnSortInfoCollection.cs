// Stand-in for DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection (DevExpress is not served): the sort columns of a view, first sorts first.
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        private readonly ColumnView view;
        private bool updating;

        public GridColumnSortInfoCollection(ColumnView view)
        {
            this.view = view;
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            updating = true;
            foreach (var info in infos) Add(info);
            updating = false;
            Changed();
        }

        public GridColumnSortInfo Add(GridColumn column, DevExpress.Data.ColumnSortOrder order)
        {
            var info = new GridColumnSortInfo(column, order);
            Add(info);
            return info;
        }

        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            base.InsertItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            if (!updating) view?.OnSortInfoChanged();
        }
    }
}
