/*
 * Opens a section line analysis on a polyline feature that is already in the tree. Run takes the
 * feature from its first argument or from the focused tree node, gives a clone a yellow line style
 * and passes it to FormSelectionLine. Visible offers the action only for polyline features.
 */
using System;
using System.Drawing;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Forms;
using DalnoLin.Data;

namespace GarneVex.EngineeringAnalysis.CtrlActions
{
    public class OnLineToSectionLineCtrlAction : _CtrlAction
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
                // A TxFeature in the first argument takes precedence, and the focused tree node is
                // the fallback.
                if (txFeature == null) txFeature = TreeView.FocuseNode as TxFeature;
                if (txFeature != null)
                {
                    // The yellow style below is set on this clone, not on the feature held by the
                    // tree node.
                    DalnoLin.Data.Feature feature = txFeature.Fture.Clone();
                    if (feature.Geometry.Type == GeometryType.Polyline)
                    {
                        feature.Style = new TxPolyLineStyle(Color.FromArgb(255, 235, 17));
                        FormSelectionLine frmSelectionLine = new FormSelectionLine(feature);
                        frmSelectionLine.FrmShow(Globe);
                        // Once the form is open, the source node is unchecked in the tree.
                        TreeView.SetNodeCheck(txFeature, false);
                    }
                }
            }
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(5074));
        }

        public override bool Visible()
        {
            // Visible reads ControlCall.data rather than Run's arguments, and it hides the action
            // for non-feature data or for any geometry other than a polyline.
            TxFeature txFeature = ControlCall.data as TxFeature;
            if (txFeature != null)
            {
                if (txFeature.Fture.Geometry.Type == GeometryType.Polyline)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
