/*
 * Moves the selected feature or feature-folder nodes to the top with MoveTop and then saves their
 * layer once. Run accepts a single ITxNode or a List<ITxNode> as its first argument. It sorts the
 * nodes by descending NodeIndex and calls MoveTop on each in that order. Visible shows the entry
 * only outside the scene context menu, and only for Feature or FeatureGroup nodes. For a list, all
 * nodes must also share one FeatureLayer. Failures in Run are logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Features.UserControl;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("置顶要素节点", "置顶-要素/要素文件夹")]
    public class OnFeaturesNodeMoveTopCtrlAction:_CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                //传递进来要素或文件夹节点，执行节点置顶
                List<ITxNode> nodes = null;

                // With no arguments, or with a first argument that is neither an ITxNode nor a
                // List<ITxNode>, nodes stays null and nothing moves.
                if (data.Length > 0)
                {
                    if (data[0] is ITxNode)
                    {
                        nodes = new List<ITxNode>() { (data[0] as ITxNode) };
                    }
                    else if (data[0] is List<ITxNode>)
                    {
                        nodes = data[0] as List<ITxNode>;
                    }
                }

                // The descending sort sets the order of the MoveTop calls. Indices 2, 6, 4 are
                // processed as 6, 4, 2, so the node that started with the smallest index is moved
                // last. Only the first sorted node supplies the layer to save. An empty list makes
                // nodes[0] throw, which lands in the catch.
                if (nodes != null)
                {
                    //1、降序排序
                    nodes = nodes.OrderByDescending(o => o.NodeIndex)
                        .ToList();

                    //记录FeatureLayer
                    FeatureLayer layer = nodes[0].TxLayer as FeatureLayer;
                    //2、遍历数据,执行置顶操作
                    foreach (var node in nodes)
                    {
                        // MoveTop takes no target index, so, unlike the move-up and move-down
                        // actions, nothing is computed before the loop.
                        node.MoveTop();
                    }
                    //层序改变后保存图层
                    layer.Save();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged under a message naming the move-to-top operation and is
                // not rethrown.
                VelviVio.Instance.LogManager.Logger.Error("要素节点置顶", ex);
            }
        }

        public override bool Visible()
        {
            // The entry is hidden in scene context menus before the data is examined.
            if (IsSceneContextMenu()) return false;

            if (ControlCall.data == null)
            {
                return false;
            }

            // Every entry must be non-null, of type Feature or FeatureGroup, and on the same layer
            // as the entry before it. Any failure hides the entry immediately, while an empty list
            // returns true.
            if (ControlCall.data is IList<ITxNode>)
            {
                IList<ITxNode> nodes = ControlCall.data as IList<ITxNode>;
                if (nodes != null)
                {
                    //确保同图层的才能同时选择(同节点类型)，并且要求节点类型为要素或要素文件夹
                    FeatureLayer firstLayer = null;
                    //依次检测
                    foreach (var node in nodes)
                    {
                        if (node != null)
                        {
                            if (node.TxNodeType != NodeType.Feature &&
                                node.TxNodeType != NodeType.FeatureGroup)
                            {
                                //隐藏
                                return false;
                            }
                            //验证同一图层
                            FeatureLayer layer = node.TxLayer as FeatureLayer;
                            // The comparison starts only from the second node, because firstLayer
                            // is null until the first node has been recorded.
                            if (firstLayer != null && layer != firstLayer)
                            {
                                return false;
                            }
                            firstLayer = layer;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }
            else if (ControlCall.data is ITxNode)
            {
                ITxNode node = ControlCall.data as ITxNode;

                // A single selected node is checked only for type, not for layer.
                if (node != null && (node.TxNodeType == NodeType.Feature ||
                                     node.TxNodeType == NodeType.FeatureGroup))
                {
                    return true;
                }
            }

            // Data that is neither a node list nor a node hides the entry.
            return false;
        }
    }
}
