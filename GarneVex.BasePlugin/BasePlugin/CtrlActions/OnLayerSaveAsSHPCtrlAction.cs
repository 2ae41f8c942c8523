/*
 * Opens the save-as-shapefile form for a layer, a group or a single feature, taking the node from
 * data or the focused tree node. Each node type supplies the form with a FeatureLayer and a group,
 * null for a whole layer. A single feature goes in as a clone inside a new group named after it. A
 * usage record is logged before the switch whenever a node is found, whatever its type.
 */
using DalnoLin.Scene;
using GarneVex.Core;
using DalnoLin.Data;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.BasePlugin.Forms;
using GarneVex.DataImport.Forms;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 右键菜单另存为（shp）
    /// </summary>
    [ActionAttr("另存为shp", "另存为shp")]
    public class OnLayerSaveAsSHPCtrlAction : _CtrlAction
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
                // Logged for every resolved node, including node types that the switch below
                // ignores.
                BuriedMgr.BuriedInfo(5110, true//true为功能使用，false为性能优化使用
                , null
                );
                switch (node.TxNodeType)
                {
                    case NodeType.FeatureLayer:
                    case NodeType.BuiltInFeatureLayer:
                    case NodeType.Favorites:
                        FeatureLayer featureLayer = (node as TxFeatureLayer).FteLayer;
                        if (featureLayer != null)
                        {
                            // The layer case passes null for the group, while the other cases pass
                            // a group.
                            FrmTpkgSaveAsShp frm = new FrmTpkgSaveAsShp(featureLayer, null);
                            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, GarneVex.Controls.FormBase.EnumLocation.Center);
                        }
                        break;
                    case NodeType.FeatureGroup:
                        FeatureGroup featureGroup = (node as TxFeatureGroup).Group;
                        if (featureGroup != null)
                        {
                            // The group's owning layer is passed as the layer.
                            FrmTpkgSaveAsShp frm = new FrmTpkgSaveAsShp(featureGroup.Layer as FeatureLayer, featureGroup);
                            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, GarneVex.Controls.FormBase.EnumLocation.Center);
                        }
                        break;
                    case NodeType.Feature:
                        Feature feature = (node as TxFeature).Fture;
                        if (feature != null)
                        {
                            // A new group holds a clone of the feature, not the feature itself,
                            // and takes its name. The form is given this group with the feature's
                            // own layer.
                            FeatureGroup featureGroup2 = new FeatureGroup();
                            featureGroup2.Name = feature.Name;
                            featureGroup2.Add(feature.Clone());
                            FrmTpkgSaveAsShp frm = new FrmTpkgSaveAsShp(feature.Layer as FeatureLayer, featureGroup2);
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
