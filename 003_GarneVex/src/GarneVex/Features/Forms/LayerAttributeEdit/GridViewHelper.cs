// Missing from program G's feature plug-in: the set-up and column fitting of the attribute grids, written from
// FormTpkgLayerAttribute.
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// Makes the grid view of an attribute table and fits its columns to their contents once.
    /// </summary>
    public static class GridViewHelper
    {
        /// <summary>Rows measured when columns are fitted; larger tables are fitted on their first rows only.</summary>
        public const int BestFitMaxRowCount = 300;

        /// <summary>
        /// A grid view for an attribute table: editable cells, row selection, no grouping panel, columns as wide as
        /// their contents. It is attached to <paramref name="grid"/> when one is given.
        /// </summary>
        public static GridView InitGridView(GridControl grid)
        {
            var view = new GridView();
            view.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            view.OptionsCustomization.AllowFilter = false;
            view.OptionsCustomization.AllowSort = false;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ColumnAutoWidth = false;
            view.OptionsView.BestFitMaxRowCount = BestFitMaxRowCount;
            view.OptionsBehavior.Editable = true;
            if (grid != null)
            {
                view.GridControl = grid;
                grid.MainView = view;
            }
            return view;
        }

        /// <summary>Fits the columns of <paramref name="view"/> unless that was done already (the view's Tag marks it).</summary>
        public static void BestFitGridViewIfNeeded(GridView view)
        {
            if (view == null || Equals(view.Tag, "BestFitDone"))
                return;
            view.OptionsView.BestFitMaxRowCount = BestFitMaxRowCount;
            view.BestFitColumns();
            view.Tag = "BestFitDone";
        }
    }
}
