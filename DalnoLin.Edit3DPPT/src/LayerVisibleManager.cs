/*
 * Drives which globe layers, terrains, leader overlays and excavation pits are shown while a
 * presentation page plays, and puts the layer tree's own choices back afterwards. A page refresh
 * takes the page's visible LayerInfo entries and turns them into lowercased full paths,
 * redirecting GIS resource entries to matching files in the GIS data folder. It then shows exactly
 * the top-level globe layers and terrains whose full path is in that list, and syncs each layer's
 * leadTemp.kml companion and, for Shp layers, each feature inside it. Pit visibility goes to a
 * separate control action as a semicolon-joined ID list. The reset methods walk layer and terrain
 * groups recursively and take each leaf's visibility from its tree node check state.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Core;
using GarneVex.CommonTools;
using System.IO;
using DalnoLin.Edit3DPPT.Classes;

namespace DalnoLin.Edit3DPPT
{
    /// <summary>
    /// 图层可见性 管理器
    /// </summary>
    public class LayerVisibleManager
    {
        /// <summary>
        /// 刷新图层可见性
        /// </summary>
        /// <param name="Globe">球</param>
        /// <param name="index">页面索引</param>
        public static void RefreshLayerVisible(GSOGlobeControl Globe, int index,string rootPath="")
        {
            rootPath = string.Empty;
            Globe.Globe.ClearSelection();

            // A page whose Layers list is null only gets an empty list here; neither layer nor pit
            // visibility is touched for it on this call. An index outside pageList throws before
            // this point.
            if (PagesManagerControl.pageList[index].Layers == null)
            {
                PagesManagerControl.pageList[index].Layers = new List<LayerInfo>();
            }
            else
            {
                PageInfo page = PagesManagerControl.pageList[index];

                // Layer visibility is applied before pits, and both use the same PageInfo taken
                // from the static page list.
                RefreshLayerVisible(Globe, page, rootPath);
                setPitVisible(Globe, page);
            }
        }

        /// <summary>
        /// 重置挖坑可见性
        /// </summary>
        public static void resetPitVisible(GSOGlobeControl Globe)
        {
            // Pit state is restored by running a named control action with no arguments; nothing
            // here reads the globe.
            GarneVex.Instance.RunAction(null, "DalnoLin.BasePlugin.CtrlActions.OnDigCaseRecoverCtrlAction");
        }

        /// <summary>
        /// 设置挖坑的可见性
        /// </summary>
        /// <param name="Globe"></param>
        /// <param name="page"></param>
        public static void setPitVisible(GSOGlobeControl Globe, PageInfo page)
        {
            var iCount = Globe.Globe.GetPitCount();
            // IDs are joined with ';' and no leading separator, e.g. PitSchemeIDs "p1","p2" gives
            // "p1;p2". When page is null or is not an excavation page, the visibility action
            // receives the empty string as its ID list.
            var pitIds = string.Empty;
            if (page != null)
            {
                if (page.IsExcavation)
                {
                    foreach (var pitId in page?.PitSchemeIDs)
                    {
                        if (string.IsNullOrEmpty(pitIds))
                        {
                            pitIds = pitId;
                        }
                        else
                        {
                            pitIds += ";" + pitId;
                        }
                    }

                }
            }
            GarneVex.Instance.RunAction(null, "DalnoLin.BasePlugin.CtrlActions.OnDigCaseVisibleCtrlAction", pitIds);
            Globe.Refresh();
        }

        /// <summary>
        /// Sets every non-group layer in the group, and in each nested group, to hidden.
        /// </summary>
        public static void SetLayerGroupVisible(GSOLayerGroup group, bool visible = false)
        {
            for (int i = 0; i < group.Count; i++)
            {
                GSOLayer item = group[i];

                if (item is GSOLayerGroup)
                {
                    SetLayerGroupVisible(item as GSOLayerGroup);
                }
                else
                {
                    item.Visible = false;
                }
            }
        }

        /// <summary>
        /// 刷新图层可见性
        /// </summary>
        /// <param name="Globe"></param>
        /// <param name="page"></param>
        public static void RefreshLayerVisible(GSOGlobeControl Globe, PageInfo page, string rootPath = "")
        {
            try
            {
                Globe.Globe.ClearSelection();

                //比较可见状态图层,无论是局部还是顶层
                var showLayer = page.Layers.Where(a => a.LayerVisible).Select(a => PathWrap.GetFullPathName(PageDataHandle.CurWorkPathDir, a.LayerName).ToLower()).ToList();
                // Entries under the GIS resource folder or the online-map resource folder are not
                // used by their workspace path. Each one is swapped for the first existing file in
                // ConfigPath.GISDataFilePath whose lowercased path contains the layer's base name,
                // and entries with no such file keep their workspace path.
                for (int i = 0; i < showLayer.Count; i++)
                {
                    string layerPath = showLayer[i];
                    if (layerPath.Contains(@"Resources\GisLayer".ToLower()) || layerPath.Contains(@"Resources\GisLayer") || layerPath.Contains(@"资源文件\在线地图"))
                    {
                        string layerName = Path.GetFileNameWithoutExtension(layerPath);
                        string filesPath = ConfigPath.GISDataFilePath;
                        // Only files directly in the data folder are listed, and the listing is
                        // repeated for each entry that matches.
                        string[] srcfileName = Directory.GetFiles(filesPath);
                        // Only the part before the first '-' is matched, e.g.
                        // "...\resources\gislayer\roads-2.kml" gives base name "roads", which then
                        // matches any data file whose path contains "roads".
                        if (layerName.Contains("-")){
                            layerName = layerName.Split('-')[0];
                        }                      
                        for (int j = 0; j < srcfileName.Length; j++)
                        {
                            string fp = srcfileName[j];
                            

                            if (fp.ToLower().Contains(layerName))
                            {
                                if (File.Exists(fp))
                                {
                                    showLayer[i] = fp.ToLower();
                                    break;
                                }

                            }
                        }
                    }
                }
                GSOLayer favoriteNodeLayer = GarneVex.Instance.MainForm.TreeView.FavoriteNode.LayerHandle.Data as GSOLayer;

                //图层切换控制
                for (int i = 0; i < Globe.Globe.Layers.Count; i++)
                {
                    // Each top-level layer is matched by its own full lowercased path, and groups
                    // are not descended into here. Shp layers whose name does not end in ".lcad"
                    // also get each of their features set to the same state.
                    GSOLayer layer = Globe.Globe.Layers[i];
                    // Null, invalid and leadTemp.kml layers are skipped; the leader layers get
                    // their visibility from their source layer a few steps below.
                    if (layer == null || !layer.Valid || layer.Name.EndsWith("leadTemp.kml")) continue;
                    //如果当前可见图层集合有的话，就可见，没有的话都不可见
                    layer.Visible = showLayer.Contains(PathWrap.GetFullPathName(layer.Name).ToLower()) ? true : false;

                    //将temp相关的leader文件的可见性同步原图层
                    string tempPath = Path.Combine(ConfigPath.TempDirPath, Path.GetFileNameWithoutExtension(layer.Name) + "leadTemp.kml");
                    // For a layer named "d:\data\site.kml" the companion looked up is
                    // "<TempDirPath>\siteleadTemp.kml". Its features are set as well, so the
                    // companion layer and its features match the source.
                    GSOLayer tempLayer = Globe.Globe.Layers.GetLayerByPath(tempPath);
                    if (tempLayer != null)
                    {
                        tempLayer.Visible = layer.Visible;

                        SetLayerFeaturesVisible(tempLayer.GetAllFeatures(), layer.Visible);
                    }

                    //设置局部元素可见性
                    if (layer.Type == EnumLayerType.Shp &&
                        layer.Type != EnumLayerType.ImageTile &&
                        layer.Type != EnumLayerType.DEM && !Path.GetExtension(layer.Name).Equals(".lcad"))
                        SetLayerFeaturesVisible(layer.GetAllFeatures(), layer.Visible);
                }

                // Terrains use the same membership test against the same adjusted list, so a
                // terrain is shown only if its full lowercased path was a visible entry.
                for (int i = 0; i < Globe.Globe.Terrains.Count; i++)
                {
                    GSOTerrain terrainTemp = Globe.Globe.Terrains[i];
                    terrainTemp.Visible = showLayer.Contains(PathWrap.GetFullPathName(terrainTemp.Name).ToLower()) ? true : false;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception ends the pass and is only logged, so layers already visited keep
                // their new state and the rest keep their old one.
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// 设置矢量图层下的局部可见性
        /// </summary>
        /// <param name="features"></param>
        /// <param name="visible"></param>
        public static void SetLayerFeaturesVisible(GSOFeatures features, bool visible)
        {
            // Folders are walked recursively and only leaf features get the flag. Folders keep
            // their own Visible value, and empty folders are skipped.
            for (int i = 0; i < features.Length; i++)
            {
                GSOFeature item = features[i];
                if (item is GSOFeatureFolder)
                {
                    if ((item as GSOFeatureFolder).Features.Length > 0)
                        SetLayerFeaturesVisible((item as GSOFeatureFolder).Features, visible);
                }
                else
                {
                    item.Visible = visible;
                }
            }
        }

        /// <summary>
        /// 重置图层可见性
        /// </summary>
        public static void resetLayerVisible(GSOGlobeControl Globe)
        {
            // Restores visibility from the layer tree rather than from a page: layers first, then
            // terrains, each through its recursive setter.
            if (Globe.Globe.Layers != null)
                for (int i = 0; i < Globe.Globe.Layers.Count; i++)
                {
                    SetLayerVisible(Globe.Globe.Layers[i]);
                }
            if (Globe.Globe.Terrains != null)
                for (int i = 0; i < Globe.Globe.Terrains.Count; i++)
                {
                    SetTerrainVisible(Globe.Globe.Terrains[i]);
                }
        }

        /// <summary>
        /// 递归设置图层分组与图层可见性
        /// </summary>
        /// <param name="layerItem">图层项</param>
        public static void SetLayerVisible(GSOLayer layerItem)
        {
            // Groups are only traversed and never assigned; leaves take their state from the tree.
            if (layerItem is GSOLayerGroup)
            {
                var layerGroup = layerItem as GSOLayerGroup;
                for (var i = 0; i < layerGroup.Count; i++)
                {
                    SetLayerVisible(layerGroup[i]);
                }
            }
            else
            {
                //判断图层是否可见
                ILayerHandle layerHandle = GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(layerItem)?.LayerHandle;
                // A layer with no tree node or no handle keeps its current visibility.
                if (layerHandle == null) return;

                // Only an Unchecked node hides the layer; Checked, Indeterminate, or a node that
                // is not an IControl all leave it visible.
                layerItem.Visible = ((layerHandle.TreeListNode as IControl)?.itemChecked == System.Windows.Forms.CheckState.Unchecked) ? false : true;
            }
        }
        /// <summary>
        /// 递归设置地形分组与地形可见性
        /// </summary>
        /// <param name="terrain">地形项</param>
        public static void SetTerrainVisible(GSOTerrain terrain)
        {
            if (terrain is GSOTerrainGroup)
            {
                var layerGroup = terrain as GSOTerrainGroup;
                for (var i = 0; i < layerGroup.Count; i++)
                {
                    SetTerrainVisible(layerGroup[i]);
                }
            }
            else
            {
                //判断图层是否可见
                ILayerHandle layerHandle = GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(terrain)?.LayerHandle;
                // Same rule as for layers: no handle leaves the terrain unchanged, and only
                // Unchecked hides it.
                if (layerHandle == null) return;

                terrain.Visible = ((layerHandle.TreeListNode as IControl)?.itemChecked == System.Windows.Forms.CheckState.Unchecked) ? false : true;
            }
        }
    }

}
