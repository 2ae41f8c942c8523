/*
 * Makes the chosen feature layer node the tree's destination layer.
 */
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 图层编辑
    /// </summary>
    [ActionAttr("图层编辑", "将图层设置为球的destlayer")]
    public class OnLayerEditCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Unlike the other actions here, there is no fallback to the focused node, so empty or
        /// non-node data does nothing.
        /// </summary>
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITxNode;
            }
            if (node != null)
            {
                TreeView.DestLayerNode = node;
            }
        }

        public override bool Visible()
        {
            ITxNode txnode = ControlCall.data as ITxNode;
            if (txnode != null)
            {
                // Groups are not offered here, only the three layer-like node types.
                return txnode.TxNodeType == NodeType.BuiltInFeatureLayer ||
                        txnode.TxNodeType == NodeType.FeatureLayer ||
                        txnode.TxNodeType == NodeType.Favorites;
            }
            return false;
        }
    }
}
