/*
 * Opens the save-as-CAD form for a layer, a group or a single feature from the layer tree. Run
 * takes the passed node or the focused node, and each node type supplies the form with a
 * FeatureLayer, an optional FeatureGroup and the layer's Url. A single feature is wrapped in a new
 * group holding a clone of it, so every case reaches the form as layer plus group. Visible lists
 * the node types that Run handles.
 */
using DalnoLin.Scene;
using GarneVex.Core;
using DalnoLin.Data;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.BasePlugin.Forms;
using GarneVex.DataImport.Forms.Builder;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 右键菜单另存为（CAD）
    /// </summary>
    public class OnLayerSaveAsCADCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITxNode;
            }
            if (node == null) node = TreeView.FocuseNode;
            if (node != null)
            {
                // Node types not listed here fall through the switch with no effect.
                switch (node.TxNodeType)
                {
                    case NodeType.FeatureLayer:
                    case NodeType.BuiltInFeatureLayer:
                    case NodeType.Favorites:

                        FeatureLayer featureLayer = (node as TxFeatureLayer).FteLayer;
                        if (featureLayer != null)
                        {
                            // The layer case passes null for the group. The group and feature
                            // cases pass a group.
                            FrmTpkgSaveAsCAD frm = new FrmTpkgSaveAsCAD(featureLayer, null, featureLayer.Url);
                            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, GarneVex.Controls.FormBase.EnumLocation.Center);
                        }
                        break;
                    case NodeType.FeatureGroup:
                        FeatureGroup featureGroup = (node as TxFeatureGroup).Group;
                        if (featureGroup != null)
                        {
                            // The layer and Url come from the group's owning layer, not from the
                            // node.
                            FrmTpkgSaveAsCAD frm = new FrmTpkgSaveAsCAD(featureGroup.Layer as FeatureLayer, featureGroup, featureGroup.Layer.Url);
                            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, GarneVex.Controls.FormBase.EnumLocation.Center);
                        }
                        break;
                    case NodeType.Feature:
                        Feature feature = (node as TxFeature).Fture;
                        if (feature != null)
                        {
                            // The temporary group takes the feature's name, and a clone is added
                            // rather than the feature itself. The layer and Url still come from
                            // the original feature.
                            FeatureGroup featureGroup2 = new FeatureGroup();
                            featureGroup2.Name = feature.Name;
                            featureGroup2.Add(feature.Clone());
                            FrmTpkgSaveAsCAD frm = new FrmTpkgSaveAsCAD(feature.Layer as FeatureLayer, featureGroup2, feature.Layer.Url);
                            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, GarneVex.Controls.FormBase.EnumLocation.Center);
                        }
                        break;
                }
            }
        }

        public override bool Visible()
        {
            ITxNode txnode = ControlCall.data as ITxNode;
            if (txnode != null)
            {
                //暂时只支持图层、组、对象另存为
                return txnode.TxNodeType == NodeType.BuiltInFeatureLayer ||
                        txnode.TxNodeType == NodeType.FeatureLayer ||
                        txnode.TxNodeType == NodeType.Feature ||
                        txnode.TxNodeType == NodeType.FeatureGroup ||
                        txnode.TxNodeType == NodeType.Favorites;
            }
            return false;
        }
    }
}
