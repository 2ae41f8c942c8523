/*
 * Starts the grid-method earthwork calculation on a polygon feature that is already in the tree.
 * Run takes the feature from its first argument or from the focused tree node. It clones the
 * feature, applies the shared earthwork symbol, clears its attributes and opens
 * FormEarthworkCalculation with the shared layer data source. Visible offers the action only for
 * polygon features.
 */
using System;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Forms;

namespace GarneVex.EngineeringAnalysis.CtrlActions
{
    public class OnSelectPolygonEarthworkCalculationCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            if (ExtractTools.InitLayerDataSource(false))
            {
                TxFeature txFeature = null;
                if (data.Length != 0)
                {
                    txFeature = data[0] as TxFeature;
                }
                // With no TxFeature in the arguments the focused tree node is used, and if neither
                // is a feature nothing opens.
                if (txFeature == null) txFeature = TreeView.FocuseNode as TxFeature;
                if (txFeature != null)
                {
                    var feature = txFeature.Fture.Clone();
                    if (feature != null)
                    {
                        feature.Style.HeightReference = DalnoLin.Data.HeightReference.ClampToGround;
                        feature.Style = ExtractTools.earthworkPolygonSymbol.Clone();
                        // Attributes are removed from the clone, using the source feature's layer
                        // cast to FeatureLayer.
                        feature.RemoveAllAttribute(txFeature.Fture.Layer as DalnoLin.Scene.FeatureLayer);
                        FormEarthworkCalculation formEarthwork = new FormEarthworkCalculation(feature, ExtractTools.layerDataSource);
                        formEarthwork.Text = "土方量计算-方格网法";
                        formEarthwork.FrmShow(Globe);
                        // The source node is unchecked once the calculation form is shown.
                        TreeView.SetNodeCheck(txFeature, false);
                    }
                }
            }
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(5069));
        }

        public override bool Visible()
        {
            // The action is visible only when ControlCall.data is a TxFeature with polygon
            // geometry.
            TxFeature txFeature = ControlCall.data as TxFeature;
            if (txFeature != null)
            {
                if (txFeature.Fture.Geometry.Type == DalnoLin.Data.GeometryType.Polygon)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
