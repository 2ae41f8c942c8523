/*
 * Runs a batch style-editing command for nodes in the layer tree. Run takes either a list of
 * selected nodes or one node's children, and gathers every point, line and polygon feature beneath
 * them into FeatureInfo records, descending through feature groups. AddPages then sorts those
 * records into form tabs by TabName, ordered by TableIndex. The form opens only if at least one
 * page was added. Visible and Enable read the same kind of argument from ControlCall, or fall back
 * to the tree's focused node, to decide whether the command is shown and whether it can be
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Forms;
using GarneVex.Features.UserControl.AdvanceStyle;
using System.Collections;
using System.IO;
using DalnoLin.Scene;
using Path = System.IO.Path;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("批量修改样式", "图层属性Tab,用于承载TabPage")]
    public class OnBatchFeatureAttributeCtrlAction : _CtrlAction
    {
        /// <summary>
        /// A list argument is used as given. Any other argument is treated as a single node and
        /// only its direct children are taken. Nested groups are expanded later by
        /// GetAllFeaturesInfos. Nothing happens when data is empty, apart from the usage report.
        /// </summary>
        public override void Run(params object[] data)
        {

            try
            {
                if (data.Length != 0)
                {
                    List<ITxNode> nodelist = new List<ITxNode>();

                    switch (data[0])
                    {
                        case IList<ITxNode> nodes:
                            nodelist.AddRange(nodes);
                            break;
                        default:
                            ITxNode node = data[0] as ITxNode;
                            nodelist.AddRange(node.TxNodes);
                            break;
                    }


                    var frm = new FrmBatchFeaturesInfo();
                    frm.Text = "批量修改样式";
                    // The form's current layer is taken from the first collected node, so every
                    // node is assumed to belong to that one layer.
                    frm.CurLayer = nodelist.FirstOrDefault().TxLayer;
                    AddPages(frm, nodelist);
                    // The count of featuresUcs decides whether the form is shown, so a selection
                    // with no styleable features opens nothing.
                    if (frm.featuresUcs.Count > 0)
                        frm.FrmShow(Globe, Controls.FormBase.EnumLocation.Center);
                }

                // The usage report is sent after the form logic, including when data is empty. The
                // null-conditional skips it when no BuriedMgr exists.
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.BuriedInfo(5187);
                });
            }
            catch (Exception ex)
            {
                
            }
        }
        /// <summary>
        /// Index and Kind come from the first FeatureInfo of each TabName group, so all records
        /// sharing a tab name are treated as sharing those values. Example: records with tabs A
        /// (index 2), B (index 0) and A give page B first, then page A holding two records.
        /// </summary>
        private void AddPages(FrmBatchFeaturesInfo form, List<ITxNode> txNodes)
        {
            List<FeatureInfo> fsInfos = GetAllFeaturesInfos(txNodes);
            var iGroups = fsInfos.GroupBy(fi => fi.TabName).Select(fiGroup => new
            {
                TabName = fiGroup.Key,
                FsInfo = fiGroup.ToList(),
                Index = fiGroup.FirstOrDefault().TableIndex,
                Kind = fiGroup.FirstOrDefault().Kind
            });
            foreach (var group in iGroups.OrderBy(o => o.Index))
            {
                form.AddPage(group.TabName, new CtrlTemplateFeaturesStyle(group.Kind, group.FsInfo),"");
            }
        }
        /// <summary>
        /// Walks the nodes depth first and returns a flat list. Feature groups are recursed into.
        /// Features are kept only when their geometry is not null and is one of six point, line or
        /// polygon types. Other features are logged and skipped, and nodes of any other type are
        /// skipped without logging.
        /// </summary>
        private List<FeatureInfo> GetAllFeaturesInfos(List<ITxNode> txNodes)
        {
            List < FeatureInfo > features = new List<FeatureInfo>();
            foreach (var item in txNodes)
            {
                if (item.TxNodeType == NodeType.FeatureGroup)
                {
                    var featureGroup = item as TxFeatureGroup;
                    var allFeatures = GetAllFeaturesInfos(featureGroup.TxNodes.ToList());
                    features.AddRange(allFeatures);
                }
                else if (item.TxNodeType == NodeType.Feature)
                {
                    var feature = (item as TxFeature).Fture;
                    if (feature.Geometry != null)
                    {
                        // This is the same set of types that IsBatchStyleGeometry checks for
                        // Enable. Both must match, or the command could be enabled yet open no
                        // pages.
                        if (feature.Geometry.Type == GeometryType.Point || feature.Geometry.Type == GeometryType.MultiPoint ||
                            feature.Geometry.Type == GeometryType.Polyline || feature.Geometry.Type == GeometryType.MultiPolyline ||
                            feature.Geometry.Type == GeometryType.Polygon || feature.Geometry.Type == GeometryType.MultiPolygon)
                        {
                            FeatureInfo feainfo = new FeatureInfo(feature);
                            feainfo.FeatureNode = item as TxFeature;
                            features.Add(feainfo);
                        }
                        else 
                        {
                            VelviVio.Instance.LogManager.Logger.Info($"{feature.Name}要素类型为{feature.Geometry.Type}");
                        }
                    }
                    else  
                    {
                        VelviVio.Instance.LogManager.Logger.Info($"{feature.Name}要素geometry为null");
                    }
                }
            }
            return features;
        }
        /// <summary>
        /// A multi-selection needs at least two nodes, all of them features or feature groups, and
        /// at least one a TxFeature. A selection made only of groups stays hidden. Otherwise one
        /// node is taken from ControlCall data or from the tree's focused node.
        /// </summary>
        public override bool Visible()
        {
          

            if (ControlCall?.data is IList<ITxNode> nodes)
            {
                if (nodes.Count < 2) return false;
                else
                {
                    foreach (var node in nodes)
                    {
                        if (node.TxNodeType != NodeType.Feature && node.TxNodeType != NodeType.FeatureGroup) return false;
                    }
                }
                foreach (var node in nodes)
                {
                    if (node is TxFeature) return true;
                }
                return false;
            }
            if (ControlCall?.data is not ITxNode node1)
            {
                node1 = TreeView?.FocuseNode;
            }
            if (node1 is null) return false;
            else if (node1 is TxFeatureGroup)
            {
                 // A TxFeatureGroup is shown only when its owning layer's Url ends in ".tpkg",
                 // compared case-insensitively through ToLower. This test runs before the NodeType
                 // test below, so for TxFeatureGroup instances the extension rule decides.
                 FeatureGroup group= (node1 as TxFeatureGroup).Group;
                Layer layer = FeatureMethEx.GetLayer(group);
                string mExtension = Path.GetExtension(layer.Url);
                string mExt = mExtension.ToLower();
                if (mExt.Equals(".tpkg"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (node1.TxNodeType == NodeType.FeatureGroup || node1.TxNodeType == NodeType.FeatureLayer|| node1.TxNodeType==NodeType.BuiltInFeatureLayer) return true;
            else if (node1 is TxLayerBase && (node1 as TxLayerBase).TxNodeType == NodeType.BuiltInFeatureLayer)
            {
                return false;
            }
        return false;
        }

        /// <summary>
        /// A multi-selection needs at least two nodes and at least one styleable feature somewhere
        /// beneath them. A single group or feature layer is checked through its children. Any other
        /// node falls back to the base Enable.
        /// </summary>
        public override bool Enable()
        {
            if (ControlCall?.data is IList<ITxNode> nodes)
            {
                if (nodes.Count < 2) return false;
                return HasBatchStyleFeature(nodes);
            }
            ITxNode focusNode = ControlCall?.data as ITxNode;
            if (focusNode is null)
            {
                focusNode = TreeView?.FocuseNode;
            }
            ITxNode node = focusNode;
            if (node is TxFeatureGroup)
            {
                TxFeatureGroup featureGroupNode = node as TxFeatureGroup;
                return featureGroupNode != null && HasBatchStyleFeature(featureGroupNode.TxNodes);
            }
            else if (node is TxFeatureLayer)
            {
                TxFeatureLayer featureLayerNode = node as TxFeatureLayer;
                return featureLayerNode != null && HasBatchStyleFeature(featureLayerNode.TxNodes);
            }
            return base.Enable();
        }

        /// <summary>
        /// Returns true at the first point, line or polygon feature found, recursing into feature
        /// groups. A null sequence, or one with no such feature, returns false.
        /// </summary>
        private bool HasBatchStyleFeature(IEnumerable<ITxNode> nodes)
        {
            if (nodes is null) return false;
            foreach (ITxNode node in nodes)
            {
                if (node.TxNodeType == NodeType.FeatureGroup)
                {
                    TxFeatureGroup featureGroupNode = node as TxFeatureGroup;
                    if (featureGroupNode != null && HasBatchStyleFeature(featureGroupNode.TxNodes)) return true;
                }
                else if (node.TxNodeType == NodeType.Feature)
                {
                    Geometry geometry = (node as TxFeature)?.Fture?.Geometry;
                    if (geometry != null && IsBatchStyleGeometry(geometry.Type)) return true;
                }
            }
            return false;
        }

        private bool IsBatchStyleGeometry(GeometryType type)
        {
            return type == GeometryType.Point
                || type == GeometryType.MultiPoint
                || type == GeometryType.Polyline
                || type == GeometryType.MultiPolyline
                || type == GeometryType.Polygon
                || type == GeometryType.MultiPolygon;
        }
    }
}
