/*
 * Base action for vector layer commands. Run does nothing, and Visible shows the item only when
 * ControlCall.data is a tree node whose layer type is exactly Geoscene_Globe_Feature.
 */
using GeoScene.Globe;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 矢量图层操作
    /// </summary>
    [ActionAttr("矢量图层操作基类", "矢量图层操作基类")]
    public class _FeatureLayerCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
        }
        public override bool Visible()
        {
            // A non-tree-node data value, a node without a GSOLayer, or any other layer type,
            // including the in-memory feature type, yields false.
            GSOLayer layer = ControlCall?.data is ITreeNode treeNode ? treeNode.LayerHandle?.Data as GSOLayer : null;
            if (layer != null)
            {
                if (layer.Type == EnumLayerType.Geoscene_Globe_Feature)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
