/*
 * Opens the two-period earthwork comparison form for a polygon feature picked from a context menu.
 * Run goes on only when ExtractTools.InitLayerDataSource(false) succeeds, then takes the feature
 * from the first argument or the focused tree node. It clones that feature, gives the copy the
 * shared earthwork polygon symbol and makes it visible, then passes it with
 * ExtractTools.layerDataSource to the form. Visible limits the menu entry to polygon geometry.
 */
using System;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Forms;

namespace GarneVex.EngineeringAnalysis.CtrlActions
{
    public class OnContextEarthworkCalculateComparisonCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            if (ExtractTools.InitLayerDataSource(false))
            {
                TxFeature txFeature = null;
                // Checking the length first lets Run be called with no arguments without an index
                // error.
                if (data.Length != 0)
                {
                    txFeature = data[0] as TxFeature;
                }
                if (txFeature == null) txFeature = TreeView.FocuseNode as TxFeature;
                if (txFeature != null)
                {
                    // A clone, so the earthwork style and attribute removal below leave the layer
                    // feature untouched.
                    var feature = txFeature.Fture.Clone();
                    if (feature != null)
                    {
                        feature.Style.HeightReference = DalnoLin.Data.HeightReference.ClampToGround;
                        // Replacing the whole style discards the HeightReference set just above
                        // unless the cloned symbol carries the same value.
                        feature.Style = ExtractTools.earthworkPolygonSymbol.Clone();
                        // Attributes defined by the source layer are stripped from the copy before
                        // it goes into the comparison form.
                        feature.RemoveAllAttribute(txFeature.Fture.Layer as DalnoLin.Scene.FeatureLayer);
                        // Only this action sets Show explicitly, so the copy is displayed whatever
                        // its source state was.
                        feature.Show = true;
                        FormEarthworkCalculateComparison formEarthwork = new FormEarthworkCalculateComparison(feature, ExtractTools.layerDataSource);
                        formEarthwork.Text = "土方量计算-两期对比";
                        formEarthwork.FrmShow(Globe);
                        // The source node is unchecked only after the form is shown, and only when
                        // a feature was found.
                        TreeView.SetNodeCheck(txFeature, false);
                    }
                }
            }
            // Runs on every call, even when initialisation failed or no feature was found.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(5091));
        }

        /// <summary>
        /// Two-period comparison is offered only for polygon features.
        /// </summary>
        public override bool Visible()
        {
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
