/*
 * Moves the selected feature or feature-folder nodes up, to the index just before the smallest
 * NodeIndex in the selection, and then saves their layer. Run normalises its first argument, which
 * is a single ITxNode or a List<ITxNode>, into a list. It sorts the list by descending NodeIndex
 * and calls MoveUpTo on each node with one shared target. Visible shows the entry only outside the
 * scene context menu, and only for Feature or FeatureGroup nodes. A multi-node selection must also
 * come from a single FeatureLayer. Any exception in Run is logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("上移要素节点", "上移-要素/要素文件夹")]
    public class OnFeaturesNodeMoveUpCtrlAction:_CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                //传递进来要素或文件夹节点，执行节点上移
                List<ITxNode> nodes = null;

                // Only an ITxNode or a concrete List<ITxNode> is taken. Anything else, or an empty
                // argument array, leaves nodes null and skips the move.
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

                // After the descending sort the last element has the smallest NodeIndex, so
                // indices 4, 9, 6 become 9, 6, 4 with a target of 3. A selection that contains
                // index 0 gives -1, which is passed to MoveUpTo unchanged. An empty list throws at
                // the index lookup and is logged.
                if (nodes != null)
                {
                    //1、降序排序
                    nodes = nodes.OrderByDescending(o => o.NodeIndex).ToList();

                    //2、记录最后一个节点的索引值-1
                    int nodeIndex = nodes[nodes.Count - 1].NodeIndex - 1;

                    //记录FeatureLayer
                    FeatureLayer layer = nodes[0].TxLayer as FeatureLayer;
                    //3、遍历数据,执行上移
                    foreach (var node in nodes)
                    {
                        // Nodes are moved from the largest index to the smallest, and all of them
                        // go to the same precomputed target.
                        node.MoveUpTo(nodeIndex);
                    }
                    //层序改变后保存图层
                    layer.Save();
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and not rethrown. When the throw comes before Save, the
                // layer is left unsaved.
                VelviVio.Instance.LogManager.Logger.Error("要素节点上移", ex);
            }
        }

        public override bool Visible()
        {
            // Scene context menus never show this entry.
            if (IsSceneContextMenu()) return false;

            if (ControlCall.data == null)
            {
                return false;
            }

            // Each list entry must be non-null, a Feature or FeatureGroup node, and on the same
            // layer as the previous entry. An empty list falls through the loop and returns true.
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
                            // Because firstLayer starts null, the first node only records its
                            // layer. A layer that is not a FeatureLayer becomes null and suspends
                            // the check for the following node.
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

                // A single node qualifies by type alone, with no layer check.
                if (node != null && (node.TxNodeType == NodeType.Feature ||
                                     node.TxNodeType == NodeType.FeatureGroup))
                {
                    return true;
                }
            }

            // Any other data type hides the entry.
            return false;
        }
    }
}
