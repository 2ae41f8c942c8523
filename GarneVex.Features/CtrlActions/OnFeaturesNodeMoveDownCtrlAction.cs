/*
 * Moves the selected feature or feature-folder nodes down, to the index just past the largest
 * NodeIndex in the selection, and then saves their layer. Run takes either one ITxNode or a
 * List<ITxNode> as its first argument and turns it into a list. It sorts that list by NodeIndex
 * and sends every node to one shared target index. Visible reads ControlCall.data to decide
 * whether the entry shows. Outside the scene context menu, it requires Feature or FeatureGroup
 * nodes, and for a list it also requires that they all share one FeatureLayer. Exceptions in Run
 * are logged, not rethrown.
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
    [ActionAttr("下移要素节点", "下移-要素/要素文件夹")]
    public class OnFeaturesNodeMoveDownCtrlAction:_CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                //传递进来要素或文件夹节点，执行节点下移-靠近图层底部
                List<ITxNode> nodes=null;

                // An empty argument array leaves nodes null, so Run does nothing. So does a first
                // argument of any other type, including an IList that is not a concrete
                // List<ITxNode>.
                if (data.Length > 0)
                {
                    if (data[0] is ITxNode)
                    {
                        nodes=new List<ITxNode>() {(data[0] as ITxNode)};
                    }
                    else if (data[0] is List<ITxNode>)
                    {
                        nodes = data[0] as List<ITxNode>;
                    }
                }

                // The ascending sort puts the largest NodeIndex last, so indices 3, 7, 5 sort to
                // 3, 5, 7 and give a target of 8. The layer is read from the first node only, and
                // Save runs once after all moves. An empty list makes the last-element lookup
                // throw, and the catch below logs it.
                if (nodes != null)
                {
                    //1、升序排序
                    nodes = nodes.OrderBy(o=>o.NodeIndex).ToList();

                    //2、记录最后一个节点的索引值+1
                    int nodeIndex = nodes[nodes.Count-1].NodeIndex + 1;

                    //记录FeatureLayer
                    FeatureLayer layer = nodes[0].TxLayer as FeatureLayer;
                    //3、遍历数据,执行下移
                    foreach (var node in nodes)
                    {
                        // Nodes are moved in ascending index order, and each is sent to the same
                        // target that was fixed before the loop.
                        node.MoveDownTo(nodeIndex);
                    }
                    //层序改变后保存图层
                    layer.Save();
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed. If it occurs before layer.Save, the layer is
                // not saved.
                VelviVio.Instance.LogManager.Logger.Error("要素节点置底", ex);
            }
        }

        public override bool Visible()
        {
            // In a scene context menu the entry is always hidden, whatever the data holds.
            if (IsSceneContextMenu()) return false;

            if (ControlCall.data == null)
            {
                return false;
            }

            // A list passes only if every entry is non-null, has type Feature or FeatureGroup, and
            // matches the previous entry's layer. An empty list never enters the loop, so it
            // returns true.
            if (ControlCall.data is IList<ITxNode>)
            {
                IList<ITxNode> nodes=ControlCall.data as IList<ITxNode>;
                if (nodes != null)
                {
                    //确保同图层的才能同时选择(同节点类型)，并且要求节点类型为要素或要素文件夹
                    FeatureLayer firstLayer = null;
                    //依次检测
                    foreach (var node in nodes)
                    {
                        if (node != null)
                        {
                            if (node.TxNodeType != NodeType.Feature&&
                                node.TxNodeType!=NodeType.FeatureGroup)
                            {
                                //隐藏
                                return false;
                            }
                            //验证同一图层
                            FeatureLayer layer=node.TxLayer as FeatureLayer;
                            // For the first node firstLayer is still null, so it only records that
                            // node's layer. A TxLayer that is not a FeatureLayer casts to null,
                            // and then the comparison is skipped for the next node.
                            if (firstLayer != null&&layer!=firstLayer)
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
                ITxNode node=ControlCall.data as ITxNode;

                // A single node needs only the Feature or FeatureGroup type; its layer is not
                // checked.
                if (node!=null&&(node.TxNodeType==NodeType.Feature||
                                 node.TxNodeType==NodeType.FeatureGroup))
                {
                    return true;
                }
            }

            // Any other kind of data hides the entry.
            return false;
        }
    }
}
