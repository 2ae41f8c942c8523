/*
 * Runs the grid-method earthwork calculation in two steps. A polygon selection form is shown
 * first. When it closes with a polygon, FormEarthworkCalculation opens on that polygon with the
 * shared layer data source.
 */
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Forms;
using DalnoLin.Data;

namespace GarneVex.EngineeringAnalysis.CtrlActions
{
    /// <summary>
    /// 土方量计算-方格网
    /// </summary>
    [ActionAttr("土方量计算", "土方量计算")]
    public class OnEarthworkCalculationCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FormSelectOrDrawPolygon formEarthwork = new FormSelectOrDrawPolygon(DestType.ExtractElevation);
            formEarthwork.Text = "土方量计算-方格网法";
            // The close handler is attached before the form is shown, so the form's result reaches
            // Form_FormClosed.
            formEarthwork.FormClosed += Form_FormClosed;
            // The selection form opens only when ExtractTools.InitLayerDataSource succeeds, but
            // the usage code below is recorded in either case.
            if (ExtractTools.InitLayerDataSource(false))
            {
                formEarthwork.FrmShow(Globe);
            }
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(5069));
        }

        private void Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Feature featureTemp = (sender as FormSelectOrDrawPolygon).polygonFeature;
            // If the form closes without a polygon, nothing further opens.
            if (featureTemp!= null)
            {
                featureTemp.Style.HeightReference = DalnoLin.Data.HeightReference.ClampToGround;
                // The feature gets its own clone of the shared earthwork polygon symbol.
                featureTemp.Style = ExtractTools.earthworkPolygonSymbol.Clone();
                FormEarthworkCalculation formEarthwork = new FormEarthworkCalculation(featureTemp, ExtractTools.layerDataSource);
                formEarthwork.Text = "土方量计算-方格网法";
                formEarthwork.FrmShow(Globe);
            }
        }

    }
}
