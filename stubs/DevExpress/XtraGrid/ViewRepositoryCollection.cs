// Stand-in for DevExpress.XtraGrid.ViewRepositoryCollection (DevExpress is not served): the views a GridControl owns.
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl grid;

        public ViewRepositoryCollection(GridControl grid)
        {
            this.grid = grid;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (var view in views)
                if (!Contains(view)) Add(view);
        }

        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            if (item.GridControl != grid) item.GridControl = grid;
        }
    }
}
