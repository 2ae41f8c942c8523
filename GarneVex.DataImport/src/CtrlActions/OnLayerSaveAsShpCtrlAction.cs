/*
 * Opens the shapefile export form for the node the tree's context menu targets, or for a list of
 * selected features, using the same routing as the CAD action. Run tries a node list first, then a
 * single node, then the focused tree node, and dispatches on node type. Visible and Enable gate
 * the menu entry from ControlCall.data, greying it out for empty targets and for targets made only
 * of Rectangle features. The form is built from a layer and a group only, with no Url. BuriedInfo
 * code 5110 is recorded for layer, group, feature and multi-selection exports, and 5167 for
 * imagery.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataImport.Forms;
using Path = System.IO.Path;

namespace GarneVex.DataImport.CtrlActions
{
    /// <summary>
    /// 工具栏右键菜单另存为Shp
    /// </summary>
    [ActionAttr("另存为shp", "另存为shp")]
    public class OnLayerSaveAsSHPCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // data[0] is first tried as a node list. Only if that cast fails is it tried as a
            // single node, and after that the focused tree node is used.
            IList<ITxNode> multiNodes = data.Length > 0
                ? data[0] as IList<ITxNode>
                : null;
            if (multiNodes != null)
            {
                RunMultiFeaturesSaveAs(multiNodes);
                return;
            }

            var ITxNode = data.Length > 0 ? data[0] as ITxNode : null;
            ITxNode = ITxNode ?? this.TreeView.FocuseNode;
            if (ITxNode != null)
            {
                switch (ITxNode.TxNodeType)
                {
                    case NodeType.ImageryLayer:
                        string lcadImagerySourcePath;
                        // An imagery export needs both the Lcad check and a resolved absolute
                        // path; otherwise the case ends without a form or a BuriedInfo record.
                        if (LcadLayerPathHelper.IsLcadImageryNode(ITxNode)
                            && LcadLayerPathHelper.TryGetLcadAbsolutePath(ITxNode, out lcadImagerySourcePath))
                        {
                            this.BuriedMgr.BuriedInfo(5167);
                            new FrmTpkgSaveAsShp(lcadImagerySourcePath).FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
                        }
                        break;
                    case NodeType.FeatureLayer:
                    case NodeType.BuiltInFeatureLayer:
                    case NodeType.Favorites:
                        // Code 5110 is recorded before FteLayer is checked for null, so the record
                        // is written even when no form opens; the group and feature cases follow
                        // the same order.
                        this.BuriedMgr.BuriedInfo(5110);
                        FeatureLayer layer = (ITxNode as TxFeatureLayer).FteLayer;
                        if (layer != null)
                        {
                            // A null group is passed for the whole layer, whereas RunAction passes
                            // layer.Root.
                            FrmTpkgSaveAsShp frm = new FrmTpkgSaveAsShp(layer, null);
                            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
                        }
                        break;
                    case NodeType.FeatureGroup:
                        this.BuriedMgr.BuriedInfo(5110);
                        FeatureGroup group = (ITxNode as TxFeatureGroup).Group;
                        if (group != null)
                        {
                            // The source layer is taken from the group itself rather than from the
                            // tree node.
                            FrmTpkgSaveAsShp frm = new FrmTpkgSaveAsShp((group.Layer as FeatureLayer), group);
                            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
                        }
                        break;
                    case NodeType.Feature:
                        this.BuriedMgr.BuriedInfo(5110);
                        Feature feature = (ITxNode as TxFeature).Fture;
                        if (feature != null)
                        {
                            // A lone feature is placed in a new group bearing its name and holding
                            // feature.Clone(), and the feature's layer serves as the source.
                            FeatureGroup tempFeatureGroup = new FeatureGroup
                            {
                                Name = feature.Name
                            };
                            tempFeatureGroup.Add(feature.Clone());
                            FrmTpkgSaveAsShp frm = new FrmTpkgSaveAsShp((feature.Layer as FeatureLayer), tempFeatureGroup);
                            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
                        }
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// 开放接口  其他开放类  导出Shp 调用这个方法
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override object RunAction(object obj)
        {
            FeatureLayer layer = obj as FeatureLayer;
            if (layer != null)
            {
                // Exports the layer's Root group and returns true in every case, including when
                // obj is not a FeatureLayer.
                FrmTpkgSaveAsShp frm = new FrmTpkgSaveAsShp(layer, layer.Root);
                frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
            }
            return true;
        }
        public override bool Visible()
        {
            // Shows the entry for two or more Feature nodes, or for a single node of a supported
            // feature type or an Lcad imagery node.
            if (this.IsMultiFeatureMenuData(this.ControlCall?.data))
            {
                return true;
            }

            var ITxNode = this.ControlCall.data as ITxNode;
            if (ITxNode != null)
            {
                if (ITxNode.TxNodeType == NodeType.BuiltInFeatureLayer || ITxNode.TxNodeType == NodeType.FeatureLayer || ITxNode.TxNodeType == NodeType.Feature || ITxNode.TxNodeType == NodeType.FeatureGroup || ITxNode.TxNodeType == NodeType.Favorites || LcadLayerPathHelper.IsLcadImageryNode(ITxNode))
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        public override bool Enable()
        {
            // A list is enabled only if at least one distinct feature survives
            // CollectMultiFeatures and not all survivors are rectangles. Example: three nodes for
            // one feature with Rectangle geometry reduce to one overlay feature, which disables
            // the entry.
            IList<ITxNode> multiNodes = this.ControlCall?.data as IList<ITxNode>;
            if (multiNodes != null)
            {
                List<TxFeature> selectedFeatures = CollectMultiFeatures(multiNodes);
                if (selectedFeatures.Count == 0)
                {
                    return false;
                }

                if (AreAllGroundOverlayFeatures(selectedFeatures))
                {
                    return false;
                }

                return true;
            }

            TxFeature txFeature = this.ControlCall?.data as TxFeature;
            // A rectangle feature is disabled at once; any other single feature passes on to the
            // later checks and then to base.Enable().
            if (txFeature != null && IsGroundOverlayFeature(txFeature.Fture))
            {
                return false;
            }

            TxFeatureGroup txGroup = this.ControlCall?.data as TxFeatureGroup;
            if (txGroup != null)
            {
                // A group or layer with no features from GetAllFeature, or a null group or root,
                // disables the entry.
                var features = txGroup.Group?.GetAllFeature();
                if (features == null || features.Count == 0)
                {
                    return false;
                }

                if (AreAllGroundOverlayFeatures(features))
                {
                    return false;
                }

                return true;
            }

            TxFeatureLayer txLayer = this.ControlCall?.data as TxFeatureLayer;
            if (txLayer != null)
            {
                var root = txLayer.FteLayer?.Root;
                var features = root?.GetAllFeature();
                if (features == null || features.Count == 0)
                {
                    return false;
                }

                if (AreAllGroundOverlayFeatures(features))
                {
                    return false;
                }

                return true;
            }

            return base.Enable();
        }

        /// <summary>
        /// Ground overlays are identified only by a Rectangle geometry type; a null feature or null
        /// geometry returns false.
        /// </summary>
        private bool IsGroundOverlayFeature(DalnoLin.Data.Feature feature)
        {
            return feature != null && feature.Geometry != null && feature.Geometry.Type == DalnoLin.Data.GeometryType.Rectangle;
        }

        /// <summary>
        /// An empty or null list gives false, and the first non-rectangle or null entry also gives
        /// false.
        /// </summary>
        private bool AreAllGroundOverlayFeatures(IList<TxFeature> txFeatures)
        {
            if (txFeatures == null || txFeatures.Count == 0)
            {
                return false;
            }

            foreach (TxFeature txFeature in txFeatures)
            {
                if (!IsGroundOverlayFeature(txFeature?.Fture))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The same test as the TxFeature overload, for plain features.
        /// </summary>
        private bool AreAllGroundOverlayFeatures(IList<DalnoLin.Data.Feature> features)
        {
            if (features == null || features.Count == 0)
            {
                return false;
            }

            foreach (DalnoLin.Data.Feature feature in features)
            {
                if (!IsGroundOverlayFeature(feature))
                {
                    return false;
                }
            }

            return true;
        }

        private void RunMultiFeaturesSaveAs(IList<ITxNode> nodes)
        {
            List<TxFeature> txFeatures = CollectMultiFeatures(nodes);
            if (txFeatures.Count == 0)
            {
                return;
            }

            // Only the first feature's layer is used as the export source; a non-FeatureLayer
            // there stops the export silently.
            FeatureLayer sourceLayer = txFeatures[0].TxLayer as FeatureLayer;
            if (sourceLayer == null)
            {
                return;
            }

            FeatureGroup selectedGroup = new FeatureGroup
            {
                Name = GetMultiExportGroupName(txFeatures)
            };

            // Iterating Enumerable.Reverse leaves txFeatures unchanged while adding the clones
            // last-first.
            foreach (TxFeature txFeature in Enumerable.Reverse(txFeatures))
            {
                if (txFeature?.Fture != null)
                {
                    selectedGroup.Add(txFeature.Fture.Clone());
                }
            }

            // Unlike the single-node cases, this record is written only after a source layer and a
            // group are ready.
            this.BuriedMgr.BuriedInfo(5110);
            FrmTpkgSaveAsShp frm = new FrmTpkgSaveAsShp(sourceLayer, selectedGroup);
            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
        }

        private bool IsMultiFeatureMenuData(object data)
        {
            IList<ITxNode> multiNodes = data as IList<ITxNode>;
            // Requires at least two entries, each a non-null Feature node.
            if (multiNodes == null || multiNodes.Count < 2)
            {
                return false;
            }

            foreach (ITxNode node in multiNodes)
            {
                if (node == null || node.TxNodeType != NodeType.Feature)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Filters to TxFeature nodes that have a Fture, drops repeats of the same Fture.Id, and
        /// keeps first-seen order. A null input returns an empty list.
        /// </summary>
        private List<TxFeature> CollectMultiFeatures(IEnumerable<ITxNode> nodes)
        {
            List<TxFeature> result = new List<TxFeature>();
            HashSet<ulong> addedFeatureIds = new HashSet<ulong>();
            if (nodes == null)
            {
                return result;
            }

            foreach (ITxNode node in nodes)
            {
                if (node == null || node.TxNodeType != NodeType.Feature)
                {
                    continue;
                }

                TxFeature txFeature = node as TxFeature;
                if (txFeature?.Fture == null)
                {
                    continue;
                }

                if (addedFeatureIds.Contains(txFeature.Fture.Id))
                {
                    continue;
                }

                addedFeatureIds.Add(txFeature.Fture.Id);
                result.Add(txFeature);
            }

            return result;
        }

        /// <summary>
        /// Names the group after the first feature's caption without its extension. Example: two
        /// features captioned "a.shp" and "b.shp" give "a等2个要素".
        /// </summary>
        private string GetMultiExportGroupName(IList<TxFeature> txFeatures)
        {
            if (txFeatures == null || txFeatures.Count == 0)
            {
                return "选中要素";
            }

            if (txFeatures.Count == 1)
            {
                return Path.GetFileNameWithoutExtension(txFeatures[0].NodeCaption);
            }

            return Path.GetFileNameWithoutExtension(txFeatures[0].NodeCaption) + "等" + txFeatures.Count.ToString() + "个要素";
        }
    }
}
