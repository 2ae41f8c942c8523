/*
 * Opens the CAD export form for whatever the tree's context menu targets: an imagery layer that
 * passes the Lcad checks, a feature layer, built-in layer or favorites node, a feature group, a
 * single feature, or a list of selected features. Run sends a list argument to
 * RunMultiFeaturesSaveAs; otherwise it takes one node from the argument or from the focused tree
 * node and switches on its node type. Visible and Enable read ControlCall.data to decide whether
 * the menu entry is shown and whether it can be clicked. Enable greys the entry out for targets
 * that are empty or made only of Rectangle-geometry features. RunAction is the entry point for
 * other code that already holds a FeatureLayer.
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
using GarneVex.DataImport.Forms.Builder;
using Path = System.IO.Path;

namespace GarneVex.DataImport.CtrlActions
{
    /// <summary>
    /// 工具栏右键菜单另存为CAD
    /// </summary>
    public class OnLayerSaveAsCADCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // A list argument is tried before a single node. When data is empty, both this lookup
            // and the single-node lookup yield null.
            IList<ITxNode> multiNodes = data.Length > 0
                ? data[0] as IList<ITxNode>
                : null;
            if (multiNodes != null)
            {
                RunMultiFeaturesSaveAs(multiNodes);
                return;
            }

            var ITxNode = data.Length > 0 ? data[0] as ITxNode : null;
            // With no usable node argument, the node that has focus in the tree is used instead,
            // so calling Run() with no arguments exports the focused node.
            ITxNode = ITxNode ?? this.TreeView.FocuseNode;
            if (ITxNode != null)
            {
                switch (ITxNode.TxNodeType)
                {
                    case NodeType.ImageryLayer:
                        string lcadImagerySourcePath;
                        // Only imagery nodes that pass the Lcad check and resolve to an absolute
                        // path open the form; any other imagery layer ends the case with no form.
                        // The BuriedInfo record is written only on that success path.
                        if (LcadLayerPathHelper.IsLcadImageryNode(ITxNode)
                            && LcadLayerPathHelper.TryGetLcadAbsolutePath(ITxNode, out lcadImagerySourcePath))
                        {
                            this.BuriedMgr.BuriedInfo(5169);
                            new FrmTpkgSaveAsCAD(lcadImagerySourcePath).FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
                        }
                        break;
                    case NodeType.FeatureLayer:
                    case NodeType.BuiltInFeatureLayer:
                    case NodeType.Favorites:
                        FeatureLayer layer = (ITxNode as TxFeatureLayer).FteLayer;
                        if (layer != null)
                        {
                            // For the whole-layer case the group argument is null, while RunAction
                            // passes layer.Root in the same position.
                            FrmTpkgSaveAsCAD frm = new FrmTpkgSaveAsCAD(layer, null, layer.Url);
                            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
                        }
                        break;
                    case NodeType.FeatureGroup:
                        FeatureGroup group = (ITxNode as TxFeatureGroup).Group;
                        if (group != null)
                        {
                            // The group's own layer and that layer's Url feed the form, so the
                            // export source comes from the group rather than from the tree node.
                            FrmTpkgSaveAsCAD frm = new FrmTpkgSaveAsCAD((group.Layer as FeatureLayer), group, group.Layer.Url);
                            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
                        }
                        break;
                    case NodeType.Feature:
                        Feature feature = (ITxNode as TxFeature).Fture;
                        if (feature != null)
                        {
                            // A single feature is wrapped in a new group named after it, so the
                            // form always receives a group. The group holds feature.Clone(), and
                            // the feature's layer still supplies the source layer and Url.
                            FeatureGroup tempFeatureGroup = new FeatureGroup
                            {
                                Name = feature.Name
                            };
                            tempFeatureGroup.Add(feature.Clone());

                            FrmTpkgSaveAsCAD frm = new FrmTpkgSaveAsCAD((feature.Layer as FeatureLayer), tempFeatureGroup, feature.Layer.Url);                           
                            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 开放接口  其他开放类  导出CAD 调用这个方法
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override object RunAction(object obj)
        {
            FeatureLayer layer = obj as FeatureLayer;
            if (layer != null)
            {
                // Unlike Run, the layer's Root group is passed explicitly, and the name attribute
                // key is set before the form is shown.
                FrmTpkgSaveAsCAD frm = new FrmTpkgSaveAsCAD(layer, layer.Root, layer.Url);
                
                // 设置默认图名为当前图层的taskyype
                frm.SetLayerNameAttributeKey("type");

                frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
            }
            // Returns true whether or not obj was a FeatureLayer, so a caller cannot tell from the
            // result whether a form opened.
            return true;
        }

        public override bool Visible()
        {
            // A multi-selection makes the entry visible only when it holds at least two nodes and
            // every one is a Feature node. Otherwise a single node is checked against the
            // supported node types.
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
            // Any list is accepted here, even one with fewer than two entries or with non-feature
            // nodes, because CollectMultiFeatures drops non-feature and duplicate entries. The
            // entry is disabled if nothing remains or if every remaining feature is a rectangle.
            // Example: two nodes for the same feature Id plus a layer node reduce to one feature.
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
            // A single feature is disabled only when its geometry is a Rectangle. Otherwise
            // control continues through the group and layer checks below and finally reaches
            // base.Enable().
            if (txFeature != null && IsGroundOverlayFeature(txFeature.Fture))
            {
                return false;
            }

            TxFeatureGroup txGroup = this.ControlCall?.data as TxFeatureGroup;
            if (txGroup != null)
            {
                // Groups and layers both use GetAllFeature, and a null or empty result disables
                // the entry before the rectangle test runs.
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
        /// A feature counts as a ground overlay when its geometry type is Rectangle; a null feature
        /// or null geometry never counts.
        /// </summary>
        private bool IsGroundOverlayFeature(DalnoLin.Data.Feature feature)
        {
            return feature != null && feature.Geometry != null && feature.Geometry.Type == GeometryType.Rectangle;
        }

        /// <summary>
        /// Returns false for a null or empty list, so an empty selection is never treated as
        /// all-overlay. A single non-rectangle entry, including a null TxFeature, ends the scan
        /// with false.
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
        /// Applies the same rule as the TxFeature overload to the plain features returned by
        /// GetAllFeature.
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

            // The first collected feature's layer becomes the source layer and Url for the whole
            // export, even if later features come from other layers. If that layer is not a
            // FeatureLayer, nothing opens.
            FeatureLayer sourceLayer = txFeatures[0].TxLayer as FeatureLayer;
            if (sourceLayer == null)
            {
                return;
            }

            FeatureGroup selectedGroup = new FeatureGroup
            {
                Name = GetMultiExportGroupName(txFeatures)
            };

            // Clones are added in reverse collection order: for selections A, B, C the group
            // receives C, B, A.
            foreach (TxFeature txFeature in Enumerable.Reverse(txFeatures))
            {
                if (txFeature?.Fture != null)
                {
                    selectedGroup.Add(txFeature.Fture.Clone());
                }
            }

            this.BuriedMgr.BuriedInfo(5169);
            FrmTpkgSaveAsCAD frm = new FrmTpkgSaveAsCAD(sourceLayer, selectedGroup, sourceLayer.Url);
            frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
        }

        private bool IsMultiFeatureMenuData(object data)
        {
            IList<ITxNode> multiNodes = data as IList<ITxNode>;
            // Lists with fewer than two entries return false here, so one selected feature in a
            // list does not count as a multi-selection.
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
        /// Keeps the first TxFeature seen for each Fture.Id and preserves input order. Null nodes,
        /// non-Feature nodes, nodes that are not TxFeature and features without Fture are skipped.
        /// A null input yields an empty list, never null.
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
        /// Builds the export group's name from the first feature's caption with its extension
        /// stripped. Example: captions "roads.dxf", "rivers.dxf" and "wells.dxf" give "roads等3个要素",
        /// a single feature gives "roads", and an empty list gives the fixed fallback.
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
