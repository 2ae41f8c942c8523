// Missing from program G's feature plug-in: the column fitting of the attribute grids, written from
// FormTpkgLayerAttribute.
using DevExpress.XtraGrid.Views.Grid;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// Fits the columns of an attribute table's grid view to their contents once.
    /// </summary>
    public static class GridViewHelper
    {
        /// <summary>Rows measured when columns are fitted; larger tables are fitted on their first rows only.</summary>
        public const int BestFitMaxRowCount = 300;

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
