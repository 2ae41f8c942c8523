/*
 * Gathers features from the selected tree nodes and, once the user has drawn a geometry, opens a
 * batch along-line motion form for them. Run accepts either a list of nodes or a single node, and
 * falls back to the focused tree node when the single argument is not an ITxNode. In a list, a
 * feature adds itself and a group adds every feature in it. A single layer or group node adds
 * every feature under its layer root or its group. Visible decides whether the entry appears,
 * using the same input as Run.
 */
using DevExpress.XtraBars.Docking;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;
using Path = System.IO.Path;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("批量设置沿线运动", "批量设置沿线运动")]
    public class OnBatchFeatureAlongLineCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            if (data.Length != 0)
            {
                // layer stays null when no node resolves to a feature layer, and the batch form
                // still receives that null.
                FeatureLayer layer = null;
                List<Feature> features = new List<Feature>();
                if (data[0] is List<ITxNode>)
                {
                    List<ITxNode> nodes = data[0] as List<ITxNode>;
                    foreach (ITxNode node in nodes)
                    {
                        if (node is TxFeature)
                        {
                            Feature fea = (node as TxFeature).Fture;
                            features.Add(fea);
                        }
                        else if (node is TxFeatureGroup)
                        {
                            FeatureGroup group = (node as TxFeatureGroup).Group;
                            features.AddRange(group.GetAllFeature());
                        }
                    }
                    // For a list the layer comes from the first node only, so nodes from other
                    // layers add their features but not their layer.
                    layer = nodes.FirstOrDefault()?.TxLayer as FeatureLayer;
                }
                else
                {
                    ITxNode node = data[0] as ITxNode;
                    if (node == null) node = TreeView.FocuseNode;
                    if (node != null)
                    {
                        FeatureGroup group = null;
                        // Both 3D tiles node types are handled like a plain feature layer and take
                        // every feature under the layer's root group.
                        if (node.TxNodeType == NodeType.FeatureLayer || node.TxNodeType == NodeType.Txe3DTilesLayer || node.TxNodeType == NodeType.TxTxe3DTilesLayer)
                        {
                            group = (node.TxLayer as FeatureLayer)?.Root;
                        }
                        else if (node.TxNodeType == NodeType.FeatureGroup)
                        {
                            group = (node as TxFeatureGroup)?.Group;
                        }
                        if (group != null)
                        {
                            features.AddRange(group.GetAllFeature());
                        }
                        layer = node.TxLayer as FeatureLayer;
                    }
                }
                // The callback captures features and layer as they are when Run executes, so later
                // tree changes do not affect them.
                FrmSelectDraw frm = new FrmSelectDraw((DalnoLin.Data.Geometry geometry) =>
                {
                    Main.InvokeTask(() =>
                    {
                        FrmBatchAlongLineMotion f = new FrmBatchAlongLineMotion(geometry, features, layer);
                        f.FrmShow(Globe, EnumLocation.Center);
                    });
                });
                frm.FrmShow(Globe, EnumLocation.Center);
            }
        }

        public override bool Visible()
        {
            // For a list the entry shows only when every node is a feature or a feature group, and
            // an empty list also returns true.
            if (ControlCall.data is List<ITxNode>)
            {
                List<ITxNode> nodes = ControlCall.data as List<ITxNode>;
                foreach (ITxNode node in nodes)
                {
                    if (node.TxNodeType != NodeType.Feature && node.TxNodeType != NodeType.FeatureGroup)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                ITxNode node = ControlCall.data as ITxNode;
                if (node == null)
                {
                    node = TreeView?.FocuseNode;
                }

                // A group node shows the entry only when its owning layer's Url ends in .tpkg,
                // compared case-insensitively, e.g. "City.TPKG" passes and "city.json" does not.
                if (node is TxFeatureGroup)
                {
                    FeatureGroup gr = (node as TxFeatureGroup).Group;
                    Layer layer = FeatureMethEx.GetLayer(gr);
                    var url= Path.GetExtension(layer.Url).ToLower();
                    if (url.Equals(".tpkg"))
                    {
                        return true;
                    }

                    return false;
                }
                else if (node?.TxNodeType == NodeType.FeatureLayer || node?.TxNodeType == NodeType.Txe3DTilesLayer || node?.TxNodeType == NodeType.TxTxe3DTilesLayer)
                {
                    return true;
                }
                else if (node is TxLayerBase && (node as TxLayerBase).TxNodeType == NodeType.TxTxe3DTilesLayer)
                {
                    return false;
                }

                return false;
            }
        }
    }
}
