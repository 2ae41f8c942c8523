/*
 * Moves the selected feature or feature-folder tree nodes to the bottom of their parent and saves
 * their layer. Visible controls when the command is offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarneVex.Core;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// 置底要素节点
    /// </summary>
    [ActionAttr("置底要素节点", "置底-要素/要素文件夹")]
    public class OnFeaturesNodeMoveBottomCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // Any error is logged and does not propagate. An empty list, for example, fails at
            // informaNode[0] and is logged.
            try
            {
                //把被选中的节点置为最底
                List<Core.Interface.Control.TreeView.ITxNode> informaNode = null;
                if (data.Length > 0)
                {
                    if (data[0] is Core.Interface.Control.TreeView.ITxNode)
                        informaNode = new List<Core.Interface.Control.TreeView.ITxNode>() { data[0] as Core.Interface.Control.TreeView.ITxNode };
                    else if (data[0] is List<Core.Interface.Control.TreeView.ITxNode>)
                        informaNode = data[0] as List<Core.Interface.Control.TreeView.ITxNode>;
                }
                if (informaNode != null)
                {
                    // Sorting by NodeIndex fixes the order of the moves, so the result does not
                    // depend on the order in which the nodes were selected.
                    informaNode = informaNode.OrderBy(o => o.NodeIndex)?.ToList();
                    DalnoLin.Scene.FeatureLayer featureLayer = informaNode[0].TxLayer as DalnoLin.Scene.FeatureLayer;

                    foreach (Core.Interface.Control.TreeView.ITxNode selectedNode in informaNode)
                    {
                        selectedNode.MoveBottom();
                    }
                    // A single save of the first node's layer covers all the moves, because
                    // Visible allows a multi-selection only when every node shares one
                    // FeatureLayer.
                    featureLayer.Save();
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error("要素节点置底", ex);
            }
        }

        /// <summary>
        /// Shows the command only for tree selections. A list qualifies when every node is
        /// non-null, is a Feature or FeatureGroup, and belongs to the same FeatureLayer; an empty
        /// list passes because no node fails a check. A single node only needs the right type.
        /// </summary>
        public override bool Visible()
        {
            // 场景右键菜单中不显示
            if (IsSceneContextMenu()) return false;
            if (ControlCall.data == null)
            {
                return false;
            }
            if (ControlCall.data is IList<Core.Interface.Control.TreeView.ITxNode>)
            {
                IList<Core.Interface.Control.TreeView.ITxNode> nodes = ControlCall.data as IList<Core.Interface.Control.TreeView.ITxNode>;
                if (nodes != null)
                {
                    DalnoLin.Scene.FeatureLayer moveLayer = null;
                    foreach (var node in nodes)
                    {
                        if (node != null)
                        {
                            // 仅支持要素和要素文件夹节点
                            if (node.TxNodeType != Core.Interface.Control.TreeView.NodeType.Feature &&
                                node.TxNodeType != Core.Interface.Control.TreeView.NodeType.FeatureGroup)
                            {
                                return false;
                            }
                            DalnoLin.Scene.FeatureLayer layer = node.TxLayer as DalnoLin.Scene.FeatureLayer;
                            // Compares each node's layer with the first node's layer; any mismatch
                            // hides the command.
                            if (moveLayer != null && layer != moveLayer)
                            {
                                return false;
                            }
                            else
                            {
                                moveLayer = layer;
                            }
                        }
                        else return false;
                    }
                    return true;
                }
            }
            else if (ControlCall.data is Core.Interface.Control.TreeView.ITxNode)
            {
                Core.Interface.Control.TreeView.ITxNode node = ControlCall.data as Core.Interface.Control.TreeView.ITxNode;
                // 单选时同样支持要素和要素文件夹节点
                if (node != null &&
                    (node.TxNodeType == Core.Interface.Control.TreeView.NodeType.Feature || node.TxNodeType == Core.Interface.Control.TreeView.NodeType.FeatureGroup))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
