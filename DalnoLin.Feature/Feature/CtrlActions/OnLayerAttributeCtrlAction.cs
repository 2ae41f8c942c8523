/*
 * Opens a batch feature-information window for the layer or feature folder held by a tree node.
 * Run takes the node from its first argument and adds a generic attribute page when the node holds
 * a whole layer. For feature layers whose name ends in .kml or .kmz it also calls AddPages.
 * AddPages flattens the features through the recursive GetAllFeatures, groups them by tab name,
 * adds one template-style page per group in table-index order, and hands the full list to the
 * form. Visible and Enable decide from the focused tree node whether the menu item is shown and
 * clickable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Core.Scene.Layer;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.Forms;
using DalnoLin.Feature.UserControl;
using DalnoLin.Feature.UserControl.AdvanceStyle;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// Menu action whose work happens in Run; any exception thrown there is caught and sent to the
    /// main output instead of propagating.
    /// </summary>
    [ActionAttr("图层属性Tab", "图层属性Tab,用于承载TabPage")]
    public class OnLayerAttributeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                ITreeNode layerNode = null;
                // Only the first argument is read; a missing or non-ITreeNode argument leaves
                // layerNode null, and Run then does nothing.
                if (data.Length > 0)
                {
                    layerNode = data[0] as ITreeNode;
                }
                if (layerNode != null && layerNode.LayerHandle != null)
                {
                    // The form is created before the node data is checked, so on the early return
                    // for an empty folder it is never shown.
                    FrmBatchFeaturesInfo form = new FrmBatchFeaturesInfo();
                    form.Text = base.ControlCall.itemCaption;


                    // The handle data is either a whole layer or a feature folder, and each branch
                    // sets gSOLayer and gSOFeatures.
                    var obj = layerNode.LayerHandle.Data;
                    GSOFeatures gSOFeatures = null;
                    GSOLayer gSOLayer = null;
                    if (obj is GSOLayer)
                    {
                        gSOLayer = layerNode.LayerHandle.Data as GSOLayer;
                        gSOFeatures = gSOLayer.GetAllFeatures();
                        LayerAttributeUc uc = new LayerAttributeUc(gSOLayer, Globe);
                        form.AddPage("属性", uc);
                    }
                    else
                    {
                        if (obj is GSOFeatureFolder)
                        {
                            var columnFolder = obj as GSOFeatureFolder;
                            gSOLayer = columnFolder.GetLayer();
                            // The folder is looked up again in its layer by ID, and the features
                            // of that looked-up folder are used rather than those of the handle's
                            // folder object.
                            var oriFolder = gSOLayer.GetFeatureByID(columnFolder.ID) as GSOFeatureFolder;
                            gSOFeatures = oriFolder.Features;
                            // An empty folder ends Run without showing the form.
                            if (gSOFeatures.Length == 0) return;
                        }
                    }

                    // The extension comes from the layer name and is lowercased, so a name ending
                    // in .KMZ yields .kmz and still matches below.
                    string extension = Path.GetExtension(gSOLayer.Name).ToLower();
                    form.Layer = gSOLayer;
                    // Styled template pages are added only for feature layers loaded from KML or
                    // KMZ. Other layers get just the attribute page, and a folder node gets no
                    // attribute page at all.
                    if (gSOLayer is GSOFeatureLayer)
                    {
                        if (extension.Equals(".kml") || extension.Equals(".kmz"))
                            AddPages(form, gSOFeatures, gSOLayer);
                    }
                    form.FrmShow(Globe, EnumLocation.None);
                }
            }
            catch (Exception ex)
            {
                base.Main.Output(ex);
            }
        }

        /// <summary>
        /// 把所有的要素分类。分成：点、线、面
        /// </summary>
        /// <param name="features"></param>
        /// <returns></returns>
        private void AddPages(FrmBatchFeaturesInfo form, GSOFeatures features, GSOLayer gSOLayer)
        {
            // The flattened list drives the tabs: grouping is by TabName, and each group's
            // TableIndex, Kind and TempType are taken from its first member, so that member's
            // values stand for the whole tab.
            List<FeatureInfo> AllFeatures = GetAllFeatures(features);
            var grouping = AllFeatures.GroupBy(fi => fi.TabName)
            .Select(fiGroup => new { TabName = fiGroup.Key, FsInfo = fiGroup.ToList(), Index = fiGroup.FirstOrDefault().TableIndex, Kind = fiGroup.FirstOrDefault().Kind, TempType = fiGroup.FirstOrDefault().TempType });
            // Tabs are added in ascending TableIndex of each group's first feature, not in the
            // order the groups were found.
            foreach (var group in grouping.OrderBy(o => o.Index))
            {
                form.AddPage(group.TabName, new CtrlTemplateFeaturesStyle(group.TempType, group.Kind, group.FsInfo, gSOLayer as GSOFeatureLayer));
            }
            // The form receives the full flattened list, not the grouped one.
            form.FeaturesInfo = AllFeatures;//设置所有的要素

        }

        /// <summary>
        /// Collects vector features with marker, skeleton-animation, polyline or polygon geometry
        /// in traversal order, descending depth-first into nested folders. Null or empty input
        /// gives an empty list. For example, a marker plus a subfolder holding a polygon and a
        /// model yields [marker, polygon].
        /// </summary>
        private List<FeatureInfo> GetAllFeatures(GSOFeatures features)
        {
            List<FeatureInfo> AllFeatures = new List<FeatureInfo>();
            if (features != null && features.Length > 0)
            {
                for (int i = 0; i < features.Length; i++)
                {
                    var feature = features[i];
                    if (feature.Type == EnumFeatureType.eVector)
                    {
                        if (feature.Geometry.Type == EnumGeometryType.Marker ||
                       feature.Geometry.Type == EnumGeometryType.SkeletonAnimation ||
                       feature.Geometry.Type == EnumGeometryType.Polyline ||
                       feature.Geometry.Type == EnumGeometryType.Polygon)
                            AllFeatures.Add(new FeatureInfo(feature));
                    }
                    else if (feature.Type == EnumFeatureType.eFolder)
                    {
                        var folder = feature as GSOFeatureFolder;
                        GSOFeatures childFeatures = folder.Features;
                        var folderFeatures = GetAllFeatures(childFeatures);
                        AllFeatures.AddRange(folderFeatures);
                    }
                }
            }
            return AllFeatures;
        }

        public override bool Visible()
        {
            // A missing tree view, focus node or handle yields null here, which is not a folder
            // and so falls through to the base rule.
            object obj = base.TreeView?.FocusNode?.LayerHandle?.Data;
            if (obj is GSOFeatureFolder)
            {
                var columnFolder = obj as GSOFeatureFolder;
                GSOLayer gSOLayer = columnFolder.GetLayer();
                string extension = Path.GetExtension(gSOLayer.Name).ToLower();
                // For a folder, visibility depends only on its layer name ending in .kml or .kmz,
                // compared case-insensitively.
                if (extension.Equals(".kml") || extension.Equals(".kmz"))
                {
                    return true;
                }
                return false;
            }
            return base.Visible();
        }

        /// <summary>
        /// A folder node is enabled only if the folder, looked up by ID in the handle's layer,
        /// yields at least one marker, polyline or polygon geometry from GetAllFeatures. Every
        /// other node uses the base rule.
        /// </summary>
        public override bool Enable()
        {
            if (base.TreeView?.FocusNode?.LayerHandle is FeatureFolderHandle)
            {
                var layer = (base.TreeView?.FocusNode?.LayerHandle as FeatureFolderHandle).Layer;
                object obj = base.TreeView?.FocusNode?.LayerHandle?.Data;
                if (obj is GSOFeatureFolder)
                {
                    var columnFolder = obj as GSOFeatureFolder;
                    var oriFolder = layer.GetFeatureByID((columnFolder).ID) as GSOFeatureFolder;
                    var features = oriFolder.Features;
                    var allPointLines = features.GetAllFeatures().Where(o => o.Geometry is GSOGeoMarker || o.Geometry is GSOGeoPolyline3D || o.Geometry is GSOGeoPolygon3D).ToList();
                    if (allPointLines.Count == 0)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return base.Enable();
        }
    }
}
