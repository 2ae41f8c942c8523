/*
 * Extracts elevation points for an area. A polygon selection form opens first. Its close handler
 * then passes the chosen polygon, the point extraction type and the shared layer data source to
 * FormElevationandSurfaceAnalysis.
 */
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;

namespace GarneVex.EngineeringAnalysis.CtrlActions
{
    /// <summary>
    /// 提取高程点
    /// </summary>
    [ActionAttr("提取高程点", "用于面的高程点提取")]
    public class OnExtractElevationCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FormSelectOrDrawPolygon formExtractElevation = new FormSelectOrDrawPolygon(DestType.ExtractElevation);
            formExtractElevation.FormClosed += Form_FormClosed;
            // Without a prepared layer data source the form is not shown, though the usage code
            // below is still recorded.
            if (ExtractTools.InitLayerDataSource(false))
            {
                formExtractElevation.FrmShow(Globe);
            }
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(5059));
        }

        private void Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Feature polygonFeature = (sender as FormSelectOrDrawPolygon).polygonFeature;
            if (polygonFeature != null)
            {
                // If the form closes without a polygon, no analysis form opens.
                FormElevationandSurfaceAnalysis frmElevationandSurface = new FormElevationandSurfaceAnalysis(polygonFeature, ExtractTools.ExtractPntType.点, ExtractTools.layerDataSource);
                frmElevationandSurface.FrmShow(Globe);
            }
        }
    }
}
