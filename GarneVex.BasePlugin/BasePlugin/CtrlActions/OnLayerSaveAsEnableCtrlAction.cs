/*
 * Decides whether the save-as menu item is enabled. Run does nothing, and Enable holds all the
 * logic.
 */
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 右键菜单另存为显示不显示（针对kml，kmz，shp）
    /// </summary>
    [ActionAttr("另存为右键菜单是否置灰判断", "另存为右键菜单是否置灰判断")]
    public class OnLayerSaveAsEnableCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {

        }

        /// <summary>
        /// Layers and groups are enabled only when they hold at least one feature somewhere in
        /// their tree. A single feature is always enabled, and any other node or non-node data is
        /// disabled.
        /// </summary>
        public override bool Enable()
        {
            ITxNode txNode = ControlCall.data as ITxNode;
            if (txNode != null)
            {

                if (txNode.TxNodeType == NodeType.FeatureLayer ||
                    txNode.TxNodeType == NodeType.BuiltInFeatureLayer ||
                    txNode.TxNodeType == NodeType.FeatureGroup ||
                    txNode.TxNodeType == NodeType.Favorites)
                {


                    FeatureGroup group;
                    if (txNode.TxNodeType == NodeType.FeatureGroup)
                    {
                        group = (txNode as TxFeatureGroup).Group;
                    }
                    else
                    {
                        // Non-group nodes are reached through TxLayerBase and the layer's Root
                        // group. The empty test then treats layers and groups the same way.
                        group = (((txNode as TxLayerBase).TxLayer) as FeatureLayer).Root;
                    }
                    //如果图层中数据为空时，不可保存
                    return !CheckLayerIsEmpty(group);
                }
                else if (txNode.TxNodeType == NodeType.Feature)
                {
                    return true;
                }
            }

            return false;
        }



        /// <summary>
        /// A null or zero-length group counts as empty. Otherwise any feature child means not
        /// empty, and a subgroup means not empty when that subgroup is not empty.
        /// </summary>
        bool CheckLayerIsEmpty(FeatureGroup featureGroup)
        {
            if (featureGroup == null) return true;
            if (featureGroup.Length == 0) return true;
            // The first non-group item returns false at once. A subgroup returns false only if its
            // own recursive check finds a feature. A group holding only one empty subgroup is
            // therefore empty, while a group whose subgroup holds a feature is not.
            foreach (var item in featureGroup)
            {
                if (item is FeatureGroup)
                {
                    if (!CheckLayerIsEmpty(item as FeatureGroup)) return false;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
    }
}
