/*
 * Opens the contour generation form for a polygon feature picked from a context menu. Run needs
 * ExtractTools.InitLayerDataSource(true) to succeed and takes the feature from the argument or the
 * focused tree node. It then hands a clone of that feature with ExtractTools.layerDataSource to
 * FormGenerateContour. Visible shows the entry only for polygons.
 */
using System;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Forms;

namespace GarneVex.EngineeringAnalysis.CtrlActions
{
    public class OnSelectPolygonGenerateContourCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Same source lookup as the other context actions: the argument first, then the focused
        /// tree node.
        /// </summary>
        public override void Run(params object[] data)
        {
            // Unlike the earthwork actions, this passes true to the initialisation call.
            if (ExtractTools.InitLayerDataSource(true))
            {
                TxFeature txFeature = null;
                if (data.Length != 0)
                {
                    txFeature = data[0] as TxFeature;
                }
                if (txFeature == null) txFeature = TreeView.FocuseNode as TxFeature;

                if (txFeature != null)
                {
                    var feature = txFeature.Fture.Clone();
                    if (feature != null)
                    {
                        // Unlike the earthwork actions, the clone is passed on with its own style
                        // and attributes.
                        FormGenerateContour generateContour = new FormGenerateContour(feature, ExtractTools.layerDataSource);
                        generateContour.FrmShow(Globe);
                        // Unchecking the source node happens after the form is shown, so a failed
                        // clone leaves the node checked.
                        TreeView.SetNodeCheck(txFeature, false);
                    }
                }
            }
            // Called on every Run, whether or not a form opened.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(5154));
        }

        public override bool Visible()
        {
            TxFeature txFeature = ControlCall.data as TxFeature;
            if (txFeature != null)
            {
                // Fture and its Geometry are read without null checks.
                if (txFeature.Fture.Geometry.Type == DalnoLin.Data.GeometryType.Polygon)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
