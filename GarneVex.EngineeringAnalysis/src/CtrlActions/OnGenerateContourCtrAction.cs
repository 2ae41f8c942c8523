/*
 * Generates contours for an area. A polygon selection form of type GenerateContour opens first,
 * and its close handler opens FormGenerateContour with the chosen polygon and the shared layer
 * data source.
 */
using GarneVex.Core;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Forms;
using DalnoLin.Data;

namespace GarneVex.EngineeringAnalysis.CtrlActions
{
    /// <summary>
    /// 提取等高线
    /// </summary>
    [ActionAttr("提取等高线", "提取等高线")]
    public class OnGenerateContourCtrAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {

            FormSelectOrDrawPolygon formSelectOrDrawPolygon = new FormSelectOrDrawPolygon(DestType.GenerateContour);
            formSelectOrDrawPolygon.FormClosed += Form_FormClosed;
            // This action passes true to InitLayerDataSource, while the other actions shown pass
            // false. The form shows only when the call succeeds.
            if (ExtractTools.InitLayerDataSource(true))
            {
                formSelectOrDrawPolygon.FrmShow(Globe);
            }
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(5154));
        }

        private void Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Feature polygonFeature = (sender as FormSelectOrDrawPolygon).polygonFeature;
            // If the form closes without a polygon, nothing opens.
            if (polygonFeature!=null)
            {
                FormGenerateContour generateContour = new FormGenerateContour(polygonFeature, ExtractTools.layerDataSource);
                generateContour.FrmShow(Globe);
            }
        }
    }
}
