// Missing from program G's feature plug-in: two helpers of the attribute table that its load step calls, written
// from FormTpkgLayerAttribute.Shown.
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using GarneVex.Controls.FormBase;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public partial class FormTpkgLayerAttribute : XtraFormBase
    {
        /// <summary>Widens the row-number column of <paramref name="view"/> so that <paramref name="rowCount"/> numbers fit.</summary>
        private void SyncAttributeGridRowIndicator(GridView view, int rowCount)
        {
            if (view == null) return;
            view.IndicatorWidth = CalcRowIndicatorWidth(view, rowCount);
        }

        /// <summary>
        /// Fits the columns of the selected tab the first time the program is idle (after the tables are shown);
        /// FormClosing removes the handler if it has not run.
        /// </summary>
        private void SubscribeAttributeGridIdleBestFit()
        {
            UnsubscribeAttributeGridIdleBestFit();
            _attributeGridIdleBestFitHandler = (s, e) =>
            {
                UnsubscribeAttributeGridIdleBestFit();
                if (IsDisposed) return;
                FitAttributeGridOnSelectedTab();
                HideAllGridFeatureIdColumns();
            };
            Application.Idle += _attributeGridIdleBestFitHandler;
        }
    }
}
