/*
 * Opens the model edit form for a tree feature after binding the globe's model editor to it. Run
 * takes the node from the first argument or the focused tree node, and it ignores nodes that are
 * not a TxFeature or have no feature. Visible shows the entry for point features that have a model
 * path and are not on an along-route position. Enable follows the feature's Show flag.
 */
using System;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features;
using GarneVex.Features.Forms;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// 窗口--打开控制类
    /// </summary>
    [ActionAttr("模型编辑", "打开模型编辑窗口")]
    class OnModelEditCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                ITxNode node = null;
                if (data.Length != 0)
                {
                    node = data[0] as ITxNode;
                }
                if (node == null)
                    node = TreeView.FocuseNode;
                TxFeature feature = (node as TxFeature);
                if (feature != null)
                {
                    Feature ft = feature.Fture;
                    if (ft != null)
                    {
                        // The layer is looked up before editing so the confirm action can save it.
                        // A layer that is not a FeatureLayer gives null, and then nothing is
                        // saved.
                        var layer = FeatureMethEx.GetLayer(ft) as FeatureLayer;
                        Globe.ModelEditor.StartEditing(ft);
                        var frm = new BasePlugin.Forms.FrmLayerModelEdit(Globe.ModelEditor);
                        frm.PositionAction = () => { Globe.GlobeManipulator.FlyTo(ft); };
                        frm.SureOkAction = () =>
                        {
                            layer?.Save();
                        };
                        frm.FrmShow(Globe, Controls.FormBase.EnumLocation.Center);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the model edit label instead of being passed to the
                // caller.
                VelviVio.Instance.LogManager.Logger.Error("模型编辑", ex);
            }
        }

        public override bool Visible()
        {
            TxFeature feature = ControlCall.data as TxFeature;
            if (feature != null)
            {
                var ft = feature.Fture;
                if (ft.Geometry != null)
                {
                    if (ft.Geometry.Type == GeometryType.Point)
                    {
                        var symbol = ft.Style as PointStyle;
                        // The comparison uses the exact type, so only a position whose type is
                        // exactly AlongRoutePositionProperty hides the entry.
                        if ((ft.Geometry as PointGeometry).Position.GetType() != typeof(AlongRoutePositionProperty))
                            return symbol?.ModelSymbol?.Model != null;
                    }
                }
            }
            return false;
        }

        public override bool Enable()
        {
            TxFeature feature = ControlCall.data as TxFeature;
            if (feature != null)
            {
                Feature ft = feature.Fture;
                // A hidden feature disables the entry because Enable returns the feature's Show
                // flag.
                return ft.Show;
            }
            return false;
        }


    }
}
