/*
 * Places newly drawn, pasted or moved globe features into the tree's target layer, gives them
 * numbered default names, and opens the matching edit window. It also holds helpers that count or
 * search features, convert camera heights to levels and back, and map screen pixels to scene
 * points. The usual sequence is ShowAddFeatureDlg: createNodeByFeature names the feature from the
 * collection it will join, then drawEnd adds it under the focused folder or the layer root, saves
 * the layer, and may call LookSelobjAttribute. All of these read shared state from
 * GarneVex.Instance.MainForm, the tree's DestLayerNode and FocusNode, plus the static fields
 * feature_drawAdd and dlg.
 */
using DevExpress.Data;
using DevExpress.XtraTreeList;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.Forms;
using static DalnoLin.Core.SceneControlUtility;

namespace DalnoLin.Feature.Class
{
    /// <summary>
    /// Stateless apart from the static fields feature_drawAdd, listServerName and dlg, so every
    /// caller shares one pending feature and one settings dialog.
    /// </summary>
    public static class Unity
    {

        /// <summary>
        /// 根据对象创建下级节点
        /// </summary>
        public static void createNodeByFeature(GSOFeature eFeature, bool rename = true)
        {
            // A null feature is ignored; no name is set and nothing else happens.
            if (eFeature == null) return;

            // A default name is given only when the name is null, empty or whitespace; a feature
            // with any label becomes "标签" whatever its geometry, and otherwise the geometry type
            // picks the name.
            if (string.IsNullOrWhiteSpace(eFeature.Name))
            {
                if (eFeature.Label != null)
                {
                    eFeature.Name = "标签";
                }
                else
                {
                    // Surface, PlaneSurface and the others each get their own word, while
                    // DynamicModelMarker and PlotObject share "动态模型" and any unlisted type falls
                    // to "对象".
                    switch (eFeature.Geometry.Type)
                    {
                        case EnumGeometryType.Surface:
                            eFeature.Name = "面";
                            break;
                        case EnumGeometryType.PlaneSurface:
                            eFeature.Name = "水面";
                            break;

                        case EnumGeometryType.Polyline:
                            eFeature.Name = "线";
                            break;
                        case EnumGeometryType.Marker:
                            eFeature.Name = "标注";
                            break;
                        case EnumGeometryType.GroundOverlay:
                            eFeature.Name = "贴地标注";
                            break;
                        case EnumGeometryType.ModelMarker:
                            // The outer check accepts whitespace-only names but this one does not,
                            // so a model marker named "  " keeps that name here and later just
                            // gets a number appended.
                            if (string.IsNullOrEmpty(eFeature.Name))
                                eFeature.Name = "模型";
                            break;
                        case EnumGeometryType.Arrow:
                            eFeature.Name = "箭头";
                            break;
                        case EnumGeometryType.DynamicMarker:
                            eFeature.Name = "动态标注";
                            break;
                        case EnumGeometryType.DynamicModelMarker:
                        case EnumGeometryType.PlotObject:
                            eFeature.Name = "动态模型";
                            break;
                        default:
                            eFeature.Name = "对象";
                            break;
                    }
                }
            }
            // The collection used for numbering comes from the globe's DestLayerFeatureAdd layer;
            // if that layer isn't valid the method stops after the default name, with no number
            // added.
            var destLayerFeatureAdd = GarneVex.Instance.MainForm.GlobeControl.Globe.DestLayerFeatureAdd as GSOFeatureLayer;
            if (!destLayerFeatureAdd.Valid)
                return;

            GSOFeatures features = null;

            // The focused tree node's data decides whether numbering is scoped to one folder; with
            // no focused node this is null and the whole layer is used.
            var selFolder = GarneVex.Instance.MainForm.TreeView.FocusNode?.LayerHandle.Data;

            #region 当目标图层选中所在的要素集节点时，则目标对象节点指定选中的节点

            // Numbering is limited to the focused folder only when that folder lies somewhere
            // below the target layer node in the tree.
            if (selFolder is GSOFeatureFolder eFolder)
            {
                var tree = GarneVex.Instance.MainForm.TreeView;
                ITreeNode nde = tree.FocusNode;
                // Walks up from the focused node; the loop ends when some node's parent is
                // DestLayerNode, meaning the focus is under the target layer, or when the root is
                // reached.
                while (nde.ParentTreeNode != null)
                {
                    if (nde.ParentTreeNode.Equals(tree.DestLayerNode))//要素集节点所在的父节点是目标图层时
                    {
                        // The folder is looked up in the target layer by the focused folder's ID,
                        // so the collection read is the layer's own copy of that folder.
                        features = (destLayerFeatureAdd.GetFeatureByID(eFolder.ID) as GSOFeatureFolder).Features;
                        break;
                    }
                    nde = nde.ParentTreeNode;
                }
            }
            #endregion

            // Falls back to every feature the target layer returns when the focus isn't a folder
            // under the target layer.
            if (features == null)
            {
                features = destLayerFeatureAdd.GetAllFeatures();
            }
            //加误差验证（拷贝，粘贴过来时，要素名称同名问题）
            if (rename)
            {
                // Takes the largest number already used after this name by features of the same
                // geometry type, then adds one; subfolders are not searched because
                // isCompareChildren stays false. Example: with "线1" and "线4" present, a new
                // polyline named "线" becomes "线5"; with none present it becomes "线1".
                int origin = getFeatureNameNumFromSameType(features, eFeature);
                origin++;
                eFeature.Name = eFeature.Name + origin.ToString();

                // A dynamic marker also shows the name as its geometry name and marker text, so
                // both are set to the numbered name.
                if (eFeature.Geometry.Type == EnumGeometryType.DynamicMarker)
                {
                    var dynamicMarker = eFeature.Geometry as GSOGeoDynamicMarker;
                    if (dynamicMarker != null)
                    {
                        (dynamicMarker as GSOGeometry).Name = eFeature.Name;
                        (dynamicMarker as GSOGeoMarker).Text = eFeature.Name;
                    }
                }
                else if (eFeature.Geometry.Type == EnumGeometryType.Marker)
                {
                    // For a plain marker the label is updated only if it already shows text, so an
                    // empty label stays empty.
                    if (eFeature.Label != null)
                    {
                        if (!string.IsNullOrEmpty(eFeature.Label.Text))
                        {
                            eFeature.Label.Text = eFeature.Name;
                        }
                    }
                }

            }

        }

        /// <summary>
        /// 要素绘制结束
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="isNew"></param>
        /// <param name="template"></param>
        public static void drawEnd(GSOFeature feature = null, bool isNew = false, FeatureTemplate template = null)
        {
            // Called without an argument, the pending feature_drawAdd is taken and cleared at
            // once, so a pending feature is handed on once only.
            if (feature == null)
            {
                feature = feature_drawAdd;
                feature_drawAdd = null;
            }

            // Nothing is added when there is no feature or it has no geometry.
            if (feature == null || feature.Geometry == null) return;

            LayerHandle handle = GarneVex.Instance.MainForm.TreeView.DestLayerNode.LayerHandle as LayerHandle;

            if (handle != null)
            {
                // Placement rule: a focused feature folder under the target layer receives the
                // feature; any other focus, or none, sends it to the target layer's root.
                FeatureFolderHandle folderHandle = GarneVex.Instance.MainForm.TreeView.FocusNode?.LayerHandle as FeatureFolderHandle;
                if (folderHandle != null)
                {
                    #region 验证

                    bool isUnderDestLayer = false;
                    var tree = GarneVex.Instance.MainForm.TreeView;
                    ITreeNode nde = tree.FocusNode;
                    // Same upward walk as in createNodeByFeature: true only when DestLayerNode is
                    // an ancestor of the focused node.
                    while (nde.ParentTreeNode != null)
                    {
                        if (nde.ParentTreeNode.Equals(tree.DestLayerNode))//要素集节点所在的父节点是目标图层时
                        {
                            isUnderDestLayer = true;
                            break;
                        }
                        nde = nde.ParentTreeNode;
                    }

                    #endregion

                    // A folder focused in another layer is not used; the feature then goes to the
                    // target layer root.
                    if (isUnderDestLayer)
                    {
                        folderHandle.AddFeature(feature);
                    }
                    else
                        handle.AddFeature(feature);
                }
                else
                    handle.AddFeature(feature);
                // As every add of the program does, the layer is saved at once, so the feature is
                // in its data file before any window opens.
                handle.SaveLayer();
            }

            // The info window opens for geometry types other than Marker, DynamicMarker,
            // ModelMarker, GroundOverlay, Surface and Polyline, and for any type when
            // GlobalParameters.AfterDrawShowInfo is set. Example: an Arrow always opens it, while
            // a Polyline does so only with that setting on.
            GSOLayer featureLayer = GarneVex.Instance.MainForm.GlobeControl.Globe.DestLayerFeatureAdd;

            // 判断打开详情
            if ((feature.Geometry.Type != EnumGeometryType.Marker
                && feature.Geometry.Type != EnumGeometryType.DynamicMarker
                && feature.Geometry.Type != EnumGeometryType.ModelMarker
                && feature.Geometry.Type != EnumGeometryType.GroundOverlay
                && feature.Geometry.Type != EnumGeometryType.Surface
                && feature.Geometry.Type != EnumGeometryType.Polyline) || GlobalParameters.AfterDrawShowInfo)
            {
                LookSelobjAttribute(feature, featureLayer, isNew, template);
            }
        }

        /// <summary>
        /// Runs the same placement and save steps as drawEnd, including taking the pending
        /// feature_drawAdd when no feature is given, but opens no window itself.
        /// </summary>
        public static void drawEndWithFeatureInfoForm(GSOFeature feature = null)
        {
            if (feature == null)
            {
                feature = feature_drawAdd;
                feature_drawAdd = null;
            }

            if (feature == null || feature.Geometry == null) return;

            // With no LayerHandle on the target node, the feature is neither added nor saved.
            LayerHandle handle = GarneVex.Instance.MainForm.TreeView.DestLayerNode.LayerHandle as LayerHandle;

            if (handle != null)
            {
                FeatureFolderHandle folderHandle = GarneVex.Instance.MainForm.TreeView.FocusNode?.LayerHandle as FeatureFolderHandle;
                if (folderHandle != null)
                {
                    #region 验证

                    bool isUnderDestLayer = false;
                    var tree = GarneVex.Instance.MainForm.TreeView;
                    ITreeNode nde = tree.FocusNode;
                    while (nde.ParentTreeNode != null)
                    {
                        if (nde.ParentTreeNode.Equals(tree.DestLayerNode))//要素集节点所在的父节点是目标图层时
                        {
                            isUnderDestLayer = true;
                            break;
                        }
                        nde = nde.ParentTreeNode;
                    }

                    #endregion

                    if (isUnderDestLayer)
                    {
                        folderHandle.AddFeature(feature);
                    }
                    else
                        handle.AddFeature(feature);
                }
                else
                    handle.AddFeature(feature);
                // One save after the add writes the layer whichever handle received the feature.
                handle.SaveLayer();
            }
        }

        /// <summary>
        /// Picks the edit window by geometry type: model markers and ground overlays get their own
        /// editors, and all other types share the single settings dialog kept in dlg.
        /// </summary>
        public static void LookSelobjAttribute(GSOFeature feature, GSOLayer layer, bool isNew = false, FeatureTemplate template = null)
        {
            if (feature != null)
            {
                // Highlighting is switched off before editing starts.
                if (feature.HighLight)
                {
                    feature.HighLight = false;
                }
                // GetFrmModelEdit builds the editor for this feature and layer, and FrmShow
                // centres it on the globe control.
                if (feature.Geometry.Type == EnumGeometryType.ModelMarker)
                {
                    var modelEditDlg = FrmModelEdit.GetFrmModelEdit(feature, layer, GarneVex.Instance.MainForm.GlobeControl);
                    modelEditDlg.FrmShow(GarneVex.Instance.MainForm.GlobeControl, Controls.FormBase.EnumLocation.Centre);
                }
                else if (feature.Geometry.Type == EnumGeometryType.GroundOverlay)
                {
                    var modelEditDlg = FrmFeatureGroundOverlayEdit.GetFrmModelEdit(feature, layer, GarneVex.Instance.MainForm.GlobeControl);
                    modelEditDlg.FrmShow(GarneVex.Instance.MainForm.GlobeControl, Controls.FormBase.EnumLocation.Centre);
                }
                else
                {
                    // When no settings dialog is open, a new one is created for this feature;
                    // otherwise the open one is reused.
                    if (dlg == null)
                    {
                        // The close callback clears dlg so the next call creates a fresh dialog,
                        // and the template's recent style list is saved only when the dialog ended
                        // with OK.
                        dlg = new FrmFeatureSettings(feature, layer, isNew, delegate (DialogResult DialogResult, GSOFeature GSOFeature)
                        {
                            // Without this reset dlg would keep pointing at a closed dialog and
                            // later calls would take the reuse branch.
                            dlg = null;
                            if (DialogResult == DialogResult.OK)
                            {
                                template?.SaveRecentlyStyleList();
                            }
                        });
                        dlg.FrmShow(GarneVex.Instance.MainForm.GlobeControl, Controls.FormBase.EnumLocation.Centre);
                        // Page 1 is selected only when a template was passed in.
                        if (template != null)
                        {
                            dlg.SetSelectedPage(1);
                        }
                        (GarneVex.Instance.MainForm as Form).Activate();
                    }
                    else
                    {
                        // The open dialog is asked to Save first; the new feature is hidden until
                        // Save's callback runs, which shows it again, saves the template's styles
                        // and switches the dialog to this feature and layer.
                        feature.Visible = false;
                        dlg.Save(new Action(() =>
                        {
                            feature.Visible = true;
                            template?.SaveRecentlyStyleList();
                            dlg.UpdateFeature(feature, layer, isNew);
                            if (template != null)
                            {
                                dlg.SetSelectedPage(1);
                            }
                        }));
                    }
                }
            }    
        }

        /// <summary>
        /// 添加要素--对话框
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="globeControl1"></param>
        /// <param name="isNew"></param>
        /// <param name="template"></param>
        /// <param name="rename"></param>
        /// <returns></returns>
        public static GSOFeature ShowAddFeatureDlg(GSOFeature feature, GSOGlobeControl globeControl1, bool isNew = true, FeatureTemplate template = null, bool rename = true)
        {
            // The name is set before drawEnd adds and saves the feature, so the saved layer stores
            // the numbered name; the same feature object is returned.
            createNodeByFeature(feature, rename);
            drawEnd(feature, isNew, template);

            return feature;
        }


        #region 算法

        /// <summary>
        /// 通过要素名称查找要素
        /// </summary>
        /// <param name="features"></param>
        /// <param name="featureName"></param>
        private static GSOFeature getFeatureByName(GSOFeatures features, string featureName)
        {
            // Depth-first search: each feature entry is compared by exact name, folders are
            // searched recursively in order, and the first match wins.
            GSOFeature getfeature = null;
            for (int i = 0; i < features.Length; i++)
            {
                var feature = features[i];
                // Entries that are neither a feature nor a folder are skipped.
                if (feature.Type == EnumFeatureType.Feature)
                {
                    if (feature.Name == featureName)
                    {
                        return feature;
                    }
                }
                else
                {
                    if (feature.Type == EnumFeatureType.Folder)
                    {
                        GSOFeatureFolder folder = feature as GSOFeatureFolder;
                        getfeature = getFeatureByName(folder.Features, featureName);
                        if (getfeature != null)
                        {
                            return getfeature;
                        }
                    }
                }
            }
            // Reached only when nothing matched, so this returns null.
            return getfeature;
        }

        /// <summary>
        /// 获取对应的要素类型的要素名称中数字最大值（获取与指定要素类型相同的，名称为指定名称在最后一个数字是多少）
        /// </summary>
        /// <param name="features"> 要素集 </param>
        /// <param name="destFeature"> 指定的要素（类型与名称） </param>
        /// <param name="isCompareChildren"> 是否遍历子集 </param>
        /// <returns> 返回 名称后面的数字最大值 </returns>
        public static int getFeatureNameNumFromSameType(GSOFeatures features, GSOFeature destFeature, bool isCompareChildren = false)
        {
            // The target's current name is the prefix looked for in the other names.
            string name = destFeature.Name;
            //名称为指定名称在最后一个数字是多少
            int maxNum = 0;
            if (features != null)
            {
                for (int i = 0; i < features.Length; i++)
                {
                    GSOFeature feature = features[i];
                    // Entries with no geometry are skipped before the type checks below.
                    if (feature == null || feature.Geometry == null)
                    {
                        continue;
                    }
                    else if (feature.Type == EnumFeatureType.Feature
                        && !SceneControlUtility.EqualsTX(feature, destFeature)
                        && feature.Geometry.Type == destFeature.Geometry.Type)
                    {
                        // Only features of the same geometry type, other than the target as judged
                        // by SceneControlUtility.EqualsTX, are compared.
                        if (feature.Name.StartsWith(name))
                        {
                            // Every occurrence of the name is removed and what remains must parse
                            // as an integer. Example: target "面" and existing "面12" leave "12";
                            // "面" alone leaves nothing and "面a" leaves "a", and neither parses, so
                            // neither counts.
                            var newname = feature.Name.Replace(name, "");
                            if (int.TryParse(newname, out int newnum))
                            {
                                if (newnum > maxNum)
                                {
                                    maxNum = newnum;
                                }
                            }
                        }
                    }
                    else if (isCompareChildren && feature.Type == EnumFeatureType.Folder)
                    {
                        // With isCompareChildren set, each folder's own maximum is taken and
                        // compared with the running maximum.
                        int folderMaxNum = getFeatureNameNumFromSameType((feature as GSOFeatureFolder).Features, destFeature, isCompareChildren);
                        if (folderMaxNum > maxNum)
                        {
                            maxNum = folderMaxNum;
                        }
                    }
                }
            }
            return maxNum;
        }

        /// <summary>
        /// 获取与指定要素类型相同的要素集合
        /// </summary>
        /// <param name="features"></param>
        /// <param name="destFeature"></param>
        /// <param name="isCompareChildren"></param>
        /// <returns></returns>
        public static int getFeatureCountFromSameType(GSOFeatures features, GSOFeature destFeature, bool isCompareChildren = false)
        {
            // Counts features of the target's geometry type, leaving out the target itself as
            // judged by EqualsTX; folders are entered only when isCompareChildren is true, and a
            // null collection gives 0.
            int count = 0;
            if (features != null)
            {
                for (int i = 0; i < features.Length; i++)
                {
                    GSOFeature feature = features[i];
                    if (feature == null || feature.Geometry == null)
                    {
                        continue;
                    }
                    else if (feature.Type == EnumFeatureType.Feature
                        && !SceneControlUtility.EqualsTX(feature, destFeature)
                        && feature.Geometry.Type == destFeature.Geometry.Type)
                    {
                        count++;
                    }
                    else if (isCompareChildren && feature.Type == EnumFeatureType.Folder)
                    {
                        // Each folder's count is added to the running total, so nested matches are
                        // counted once per level.
                        count += getFeatureCountFromSameType((feature as GSOFeatureFolder).Features, destFeature, isCompareChildren);
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// 根据要素类型获取要素集中要素几何图形相同的数量
        /// </summary>
        /// <param name="features"></param>
        /// <param name="type"></param>
        /// <param name="isCompareChildren"></param>
        /// <returns></returns>
        public static int getFeatureLengthByGeometryType(GSOFeatures features, EnumGeometryType type, bool isCompareChildren = false)
        {
            // Like getFeatureCountFromSameType but matches a given geometry type and excludes no
            // feature.
            int count = 0;
            if (features != null)
            {
                for (int i = 0; i < features.Length; i++)
                {
                    GSOFeature feature = features[i];
                    if (feature == null || feature.Geometry == null)
                    {
                        continue;
                    }
                    else if (feature.Type == EnumFeatureType.Feature
                        && feature.Geometry.Type == type)
                    {
                        count++;
                    }
                    else if (isCompareChildren && feature.Type == EnumFeatureType.Folder)
                    {
                        count += getFeatureLengthByGeometryType((feature as GSOFeatureFolder).Features, type, isCompareChildren);
                    }
                }
            }

            return count;
        }

        //得到全路径
        internal static string GetFullPathName(string rootPath, string pathName)
        {
            // An empty pathName is returned unchanged, and any exception gives null.
            string fullPath = pathName;
            try
            {
                if (pathName != string.Empty)
                {
                    string currentDirPath = System.Environment.CurrentDirectory;
                    // The process's current directory is switched to rootPath so that
                    // Path.GetFullPath resolves a relative pathName against it, then set back.
                    // Example: rootPath "C:\data" and pathName "models\a.x" give
                    // "C:\data\models\a.x"; an absolute pathName comes back only normalised.
                    System.Environment.CurrentDirectory = rootPath;
                    fullPath = Path.GetFullPath(pathName);
                    System.Environment.CurrentDirectory = currentDirPath;
                }
            }
            catch (Exception)
            {
                return null;
            }

            return fullPath;
        }

        #endregion

        /// <summary>
        /// 平面设置相机
        /// </summary>
        /// <param name="control"></param>
        public static void SetPlaneControlCameraSet(GSOPlane3DControl control)
        {
            // Puts the plane scene's camera at a fixed position and focus point each time it is
            // called.
            var vpos = new GSOPoint3d(0.479025225434338, -0.969274271962673, -20.0591301563757);
            var vfoc = new GSOPoint3d(64.8904903207572, -3.18055468146352E-15, -42.456605565141);
            control.Plane3DScene.SetCameraState(vpos, vfoc);
        }

        #region a

        /// <summary>
        /// Feature waiting to be handed to drawEnd or drawEndWithFeatureInfoForm; both take it when
        /// called without a feature and set it back to null.
        /// </summary>
        public static GeoScene.Data.GSOFeature feature_drawAdd = null;

        public static List<string> listServerName = new List<string>();

        /// <summary>
        /// The single shared settings dialog; null when none is open, set in LookSelobjAttribute
        /// and cleared by its close callback.
        /// </summary>
        private static DalnoLin.Feature.Forms.FrmFeatureSettings dlg = null;

        /// <summary>
        /// 当前屏幕坐标系统的 3D 坐标点
        /// </summary>
        public static GSOPoint3d getScreenToScenePoint(int x, int y)
        {
            // A pick at the pixel is tried first; when it finds nothing or a point at or below
            // zero height, ScreenToScene is tried as well.
            GSOPoint3d point = new GSOPoint3d();
            GSOLayer topLayer;
            GarneVex.Instance.MainForm.GlobeControl.Globe.HitTest(x, y, out topLayer, out point, true, true);
            // A zero point means the hit test found nothing; a point at or below zero height is
            // also treated as needing the fallback.
            if (point.IsZero() || point.Z <= 0)
            {
                // If the fallback is zero too, the hit test's point is returned as it was.
                GSOPoint3d point2 = GarneVex.Instance.MainForm.GlobeControl.Globe.ScreenToScene(x, y);
                if (point2.IsZero() == false)
                {
                    if (point.IsZero())
                    {
                        point = point2;
                    }
                    // Height is clamped to 0 and then replaced by the fallback's height if that is
                    // positive. Example: a hit at height -3 with a fallback at 5 returns height 5;
                    // with a fallback at -2 it returns 0.
                    if (point.Z <= 0)
                    {
                        point.Z = 0;
                    }
                    if (point2.Z > 0)
                    {
                        point.Z = point2.Z;
                    }
                }
            }

            return point;
        }

        /// <summary>
        /// 获取测量地球视图高度
        /// </summary>
        /// <remarks>把摄像机的线性高度转换为米制视图高度</remarks>
        public static int getLevelByHeight(double nHeight)
        {
            // Thresholds are tested from highest to lowest and the first one reached gives the
            // level: 10123000 or more is 2, below 1500 is 20. Example: 150000 is under 180000 but
            // reaches 133000, so the level is 10.
            int nResult = 0;

            if (nHeight >= 10123000)
                nResult = 2;
            else if (nHeight >= 7123000)
                nResult = 3;
            else if (nHeight >= 6321000)
                nResult = 4;
            else if (nHeight >= 5522000)
                nResult = 5;
            else if (nHeight >= 3436000)
                nResult = 6;
            else if (nHeight >= 539000)
                nResult = 7;
            else if (nHeight >= 305000)
                nResult = 8;
            else if (nHeight >= 180000)
                nResult = 9;
            else if (nHeight >= 133000)
                nResult = 10;
            else if (nHeight >= 100000)
                nResult = 11;
            else if (nHeight >= 76500)
                nResult = 12;
            else if (nHeight >= 58200)
                nResult = 13;
            else if (nHeight >= 23500)
                nResult = 14;
            else if (nHeight >= 9600)
                nResult = 15;
            else if (nHeight >= 4000)
                nResult = 16;
            else if (nHeight >= 2000)
                nResult = 17;
            else if (nHeight >= 1700)
                nResult = 18;
            else if (nHeight >= 1500)
                nResult = 19;
            else
                nResult = 20;

            return nResult;
        }

        /// <summary>
        /// 由视图高度得到摄像机的线性飞行高度
        /// </summary>
        /// <param name="nLevel"></param>
        public static double getHeightByLevel(int nLevel)
        {
            // Inverse of getLevelByHeight: each level from 2 to 19 returns the lowest height that
            // still maps to it, so feeding the result back gives the same level.
            double nResult = 0;
            switch (nLevel)
            {
                case 2:
                    nResult = 10123000;
                    break;
                case 3:
                    nResult = 7123000;
                    break;
                case 4:
                    nResult = 6321000;
                    break;
                case 5:
                    nResult = 5522000;
                    break;
                case 6:
                    nResult = 3436000;
                    break;
                case 7:
                    nResult = 539000;
                    break;
                case 8:
                    nResult = 305000;
                    break;
                case 9:
                    nResult = 180000;
                    break;
                case 10:
                    nResult = 133000;
                    break;
                case 11:
                    nResult = 100000;
                    break;
                case 12:
                    nResult = 76500;
                    break;
                case 13:
                    nResult = 58200;
                    break;
                case 14:
                    nResult = 23500;
                    break;
                case 15:
                    nResult = 9600;
                    break;
                case 16:
                    nResult = 4000;
                    break;
                case 17:
                    nResult = 2000;
                    break;
                case 18:
                    nResult = 1700;
                    break;
                case 19:
                    nResult = 1500;
                    break;
                // Level 20 returns 1000, below the 1500 threshold, which getLevelByHeight also
                // maps to 20.
                case 20:
                    nResult = 1000;
                    break;
                // Any other level, such as 0, 1 or 21, returns 113444, which getLevelByHeight maps
                // to level 11.
                default:
                    nResult = 113444;
                    break;
            }
            return nResult;
        }

        /// <summary>
        /// 根据要素列表更新图层--带树(从剪切，复制，从树转移)
        /// </summary>
        /// <param name="features"></param>
        public static void BatchAddFeaturesByTree(List<GSOFeature> features)
        {
            // A null or empty list returns at once, so nothing is added and the layer isn't saved.
            if (features == null || features.Count == 0) return;

            // Without a LayerHandle on the target node, none of the features are added.
            LayerHandle handle = GarneVex.Instance.MainForm.TreeView.DestLayerNode.LayerHandle as LayerHandle;

            if (handle != null)
            {
                // Uses the same placement rule as drawEnd: the focused folder if it is under the
                // target layer, otherwise the target layer's root.
                FeatureFolderHandle fdHandle = GarneVex.Instance.MainForm.TreeView.FocusNode?.LayerHandle as FeatureFolderHandle;
                if (fdHandle != null)
                {
                    #region 验证

                    bool isUnderDestLayer = false;
                    var tree = GarneVex.Instance.MainForm.TreeView;
                    ITreeNode nde = tree.FocusNode;
                    while (nde.ParentTreeNode != null)
                    {
                        if (nde.ParentTreeNode.Equals(tree.DestLayerNode))//要素集节点所在的父节点是目标图层时
                        {
                            isUnderDestLayer = true;
                            break;
                        }
                        nde = nde.ParentTreeNode;
                    }

                    #endregion

                    if (isUnderDestLayer)
                    {
                        foreach (var item in features)
                        {
                            // Each feature is cloned before adding, so the added items are
                            // separate objects from those in the list, and they keep their names,
                            // since no renaming is done here.
                            fdHandle.AddFeature(item.Clone());
                        }
                    }
                    else
                    {
                        foreach (var item in features)
                        {
                            handle.AddFeature(item.Clone());
                        }
                    }
                }
                else
                {
                    foreach (var item in features)
                    {
                        handle.AddFeature(item.Clone());
                    }
                }
                // The layer is saved once, after all clones have been added.
                handle.SaveLayer();
            }
        }

        #endregion
    }
}
