/*
 * Keeps the globe's pits and a layer of pit polygons in step. Each pit has a polygon feature in
 * the pit layer and a GSOGeoPit added to the globe under the same name. Pit parameters come from
 * the static PitInfo settings, and addPitPolygon stores them on the feature in six indexed
 * user-defined slots. The load methods read those slots back into PitInfo for each feature before
 * calling addPitToGlobe, and then restore the user's values. PitsPolygonList mirrors the layer's
 * polygons for overlap checks when a new pit is added, and SaveAllPits writes the layer after each
 * change.
 */
namespace DalnoLin.BasePlugin.Classes
{
    using GeoScene.Data;
    using GeoScene.Globe;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using DalnoLin.BasePlugin.CtrlActions;
    using DalnoLin.Core;
    using global::GarneVex.CommonTools.Xml;
    using DalnoLin.DataProcessingBuilder;
    using DevExpress.XtraEditors;

    public class PitHelper
    {
        /// <summary>
        /// Pits that are added back to the globe after every RemoveAllPits call in this class, so
        /// they survive a clear.
        /// </summary>
        public static List<GSOGeoPit> pitList = new List<GSOGeoPit>();
        /// <summary>
        /// Read once, when the type is first initialized, so the main form and its globe control
        /// must exist before PitHelper is first touched.
        /// </summary>
        public static GSOGlobeControl globeControl = GarneVex.Instance.MainForm.GlobeControl;//globe控件
        private static List<LSPit> _listPits;//坑的信息集合
        /// <summary>
        /// The getter replaces a null list with a new empty one, so reading ListPits never gives
        /// null, even after the setter has been given null.
        /// </summary>
        public static List<LSPit> ListPits
        {
            get
            {
                if (_listPits != null)
                    return _listPits;
                else
                {
                    _listPits = new List<LSPit>();
                    return _listPits;
                }
            }
            set { _listPits = value; }
        }//坑的信息集合

        private static GSOLayer _pitLayer;
        public static GSOLayer PitLayer
        {
            // The layer is looked up by ConfigPathAnalysis.PitLayerPath on every read, so a value
            // assigned through the setter lasts only until the next read. A null result means that
            // no layer at that path is loaded in the globe.
            get { _pitLayer = Utility.getLayerByName(globeControl, ConfigPathAnalysis.PitLayerPath); return _pitLayer; }
            set { _pitLayer = value; }
        }//坑对应的图层

        /// <summary>
        /// 存储挖坑图层坑的多边形的信息 用于判断新建的坑可否与已有坑合并
        /// </summary>
        private static List<GSOGeoPolygon3D> pitsPolygonList = new List<GSOGeoPolygon3D>();
        public static List<GSOGeoPolygon3D> PitsPolygonList
        {
            get
            {
                return pitsPolygonList;
            }
            set
            {
                pitsPolygonList = value;
            }
        }

        /// <summary>
        /// Reloads the pit layer from disk and rebuilds a globe pit for every polygon feature,
        /// making each one visible. Unlike InitPit, it adds to PitsPolygonList without clearing it
        /// first. It returns without saving when the layer fails to load.
        /// </summary>
        public static void DisplayAllPits()
        {
            if (PitLayer != null)
            {
                // Removing the loaded layer makes the Layers.Add below load a fresh copy from the
                // file.
                GarneVex.Instance.MainForm.GlobeControl.RemoveData(PitLayer.Name);
                PitLayer = null;
            }
            globeControl.Globe.Layers.Add(ConfigPathAnalysis.PitLayerPath);

            // The PitLayer getter finds the newly added layer here, and it gives null when the
            // load failed.
            if (PitLayer != null)
            {
                if (File.Exists(ConfigPathAnalysis.PitConfigPath))
                {
                    // The XML pit list is read once and its file is deleted, so later reloads do
                    // not import it again.
                    ListPits = XmlHelper.ReadXml<List<LSPit>>(ConfigPathAnalysis.PitConfigPath);
                    File.Delete(ConfigPathAnalysis.PitConfigPath);
                }
                //挖坑集合清理
                globeControl.Globe.RemoveAllPits();

                #region 读取创建的坑
                // RemoveAllPits has just cleared these as well, so they are put back.
                if (pitList != null && pitList.Count != 0)
                {
                    foreach (GSOGeoPit pit in pitList)
                    {
                        globeControl.Globe.AddPit(pit.Name, pit);
                    }
                }
                // The user's current settings are kept here because the loop overwrites PitInfo
                // for each feature.
                bool tmpBodyVisible = PitInfo.BodyVisible;
                bool tmpBottomVisible = PitInfo.BottomVisible;
                bool tmpbDigPitByDepth = PitInfo.bDigPitByDepth;
                double tmpdDigPitValue = PitInfo.dDigPitValue;
                double tmpdDigPitWidthAlongLine = PitInfo.dDigPitWidthAlongLine;
                double tmpdDigPitWidthAlongLineBottom = PitInfo.dDigPitWidthAlongLineBottom;
                GSOFeatures features = PitLayer.GetAllFeatures();
                for (int i = 0; i < features.Length; i++)
                {
                    LSPit lSPit = null;
                    if (ListPits != null && ListPits.Count > 0)
                    {
                        // Only the first imported LSPit is used, and it supplies defaults to every
                        // feature that has no stored attributes.
                        lSPit = ListPits[0];
                    }
                    if (PitLayer == null)
                    {
                        continue;
                    }
                    GSOFeature feature = features[i];
                    // The geometry is cloned, so setting the name and adding to the list do not
                    // touch the feature's own geometry. Features that are not 3D polygons are
                    // skipped.
                    if (feature.Geometry.Clone() is GSOGeoPolygon3D polygon)
                    {
                        polygon.Name = feature.Name;
                        PitsPolygonList.Add(polygon);
                        // An empty or missing slot 0 marks a feature that was never given pit
                        // attributes, so defaults are written to it.
                        if (feature.GetUserDefine(0) == null || feature.GetUserDefine(0) == "")
                        {
                            if (lSPit != null)
                            {
                                PitInfo.dDigPitValue = lSPit.PitDepth;
                                PitInfo.bDigPitByDepth = lSPit.PitDepthUsing;
                                // The stored bottom width is the top width plus the difference on
                                // both sides. With BottomDiffWidth 1.5 and a top width of 6, the
                                // bottom width is 1.5*2+6 = 9, and PitInfo.dDigPitBottomDiffWidth
                                // later gives (9-6)/2 = 1.5 again.
                                PitInfo.dDigPitWidthAlongLineBottom = lSPit.BottomDiffWidth * 2 + PitInfo.dDigPitWidthAlongLine;
                            }
                            // AddUserDefine appends a field and SetUserDefine writes by index, so
                            // the order BodyVisible, BottomVisible, bDigPitByDepth, dDigPitValue,
                            // dDigPitWidthAlongLine, dDigPitWidthAlongLineBottom must match slots
                            // 0 to 5. The same order is used in InitPit, addPitPolygon and
                            // RenamePit.
                            feature.AddUserDefine("BodyVisible");
                            feature.SetUserDefine(0, "false");
                            feature.AddUserDefine("BottomVisible");
                            feature.SetUserDefine(1, "false");
                            feature.AddUserDefine("bDigPitByDepth");
                            feature.SetUserDefine(2, PitInfo.bDigPitByDepth.ToString());
                            feature.AddUserDefine("dDigPitValue");
                            feature.SetUserDefine(3, PitInfo.dDigPitValue.ToString());
                            feature.AddUserDefine("dDigPitWidthAlongLine");
                            feature.SetUserDefine(4, PitInfo.dDigPitWidthAlongLine.ToString());
                            feature.AddUserDefine("dDigPitWidthAlongLineBottom");
                            feature.SetUserDefine(5, PitInfo.dDigPitWidthAlongLineBottom.ToString());
                        }
                        else
                        {
                            // The stored attributes are loaded into the static PitInfo settings,
                            // because addPitToGlobe reads the pit's parameters from there. The
                            // user's settings are restored after the loop.
                            PitInfo.BodyVisible = Convert.ToBoolean(feature.GetUserDefine(0));
                            PitInfo.BottomVisible = Convert.ToBoolean(feature.GetUserDefine(1));
                            PitInfo.bDigPitByDepth = Convert.ToBoolean(feature.GetUserDefine(2));
                            PitInfo.dDigPitValue = Convert.ToDouble(feature.GetUserDefine(3));
                            PitInfo.dDigPitWidthAlongLine = Convert.ToDouble(feature.GetUserDefine(4));
                            PitInfo.dDigPitWidthAlongLineBottom = Convert.ToDouble(feature.GetUserDefine(5));
                        }
                        // Every feature is made visible, and it is flagged as changed so that
                        // SaveAllPits at the end writes the attributes and the visibility.
                        feature.Visible = true;
                        feature.MarkModifyFlag(EnumModifyFlag.AttributePart);
                        // isAddPolygon is false because the feature already exists in the layer,
                        // and only the globe pit is created.
                        addPitToGlobe(polygon, null, false);
                    }
                }
                // The user's PitInfo values are restored, so the per-feature values do not leak
                // into pits created later.
                PitInfo.BodyVisible = tmpBodyVisible;
                PitInfo.BottomVisible = tmpBottomVisible;
                PitInfo.bDigPitByDepth = tmpbDigPitByDepth;
                PitInfo.dDigPitValue = tmpdDigPitValue;
                PitInfo.dDigPitWidthAlongLine = tmpdDigPitWidthAlongLine;
                PitInfo.dDigPitWidthAlongLineBottom = tmpdDigPitWidthAlongLineBottom;
                #endregion
            }
            else
            {
                return;
            }
            // Persists the attributes written to untagged features and the forced visibility.
            SaveAllPits();
        }

        /// <summary>
        /// Reloads the pit layer and rebuilds the globe pits and PitsPolygonList from it. Hidden
        /// features keep their state. They still go into PitsPolygonList, so they count for merge
        /// checks, but they get no globe pit. Nothing happens when the layer fails to load.
        /// </summary>
        public static void InitPit()
        {

            if (PitLayer != null)
            {
                // The loaded layer is dropped so that Layers.Add loads it again from its file.
                GarneVex.Instance.MainForm.GlobeControl.RemoveData(PitLayer.Name);
                PitLayer = null;
            }
            globeControl.Globe.Layers.Add(ConfigPathAnalysis.PitLayerPath);

            if (PitLayer != null)
            {
                if (File.Exists(ConfigPathAnalysis.PitConfigPath))
                {
                    // A one-time import: the file is deleted once it has been read.
                    ListPits = XmlHelper.ReadXml<List<LSPit>>(ConfigPathAnalysis.PitConfigPath);
                    File.Delete(ConfigPathAnalysis.PitConfigPath);
                }
                //挖坑集合清理
                globeControl.Globe.RemoveAllPits();
                #region 读取创建的坑
                // RemoveAllPits also removed the pits in pitList, so they are added again.
                if (pitList != null && pitList.Count != 0)
                {
                    foreach (GSOGeoPit pit in pitList)
                    {
                        globeControl.Globe.AddPit(pit.Name, pit);
                    }
                }
                // Cleared so that the list matches the reloaded layer exactly and holds no
                // polygons from an earlier load.
                PitsPolygonList.Clear();
                // Saved here because the loop overwrites PitInfo with each feature's stored
                // values.
                bool tmpBodyVisible = PitInfo.BodyVisible;
                bool tmpBottomVisible = PitInfo.BottomVisible;
                bool tmpbDigPitByDepth = PitInfo.bDigPitByDepth;
                double tmpdDigPitValue = PitInfo.dDigPitValue;
                double tmpdDigPitWidthAlongLine = PitInfo.dDigPitWidthAlongLine;
                double tmpdDigPitWidthAlongLineBottom = PitInfo.dDigPitWidthAlongLineBottom;
                GSOFeatures features = PitLayer.GetAllFeatures();
                for (int i = 0; i < features.Length; i++)
                {
                    LSPit lSPit = null;
                    if (ListPits != null && ListPits.Count > 0)
                    {
                        // The first imported entry gives the defaults for every feature that has
                        // no attributes yet.
                        lSPit = ListPits[0];
                    }
                    if (PitLayer == null)
                    {
                        continue;
                    }
                    GSOFeature feature = features[i];
                    if (feature.Geometry.Clone() is GSOGeoPolygon3D polygon)
                    {
                        polygon.Name = feature.Name;
                        PitsPolygonList.Add(polygon);
                        // Only features with no stored attributes are tagged and marked as
                        // modified, so features that are already tagged are not flagged for
                        // writing.
                        if (feature.GetUserDefine(0) == null || feature.GetUserDefine(0) == "")
                        {
                            if (lSPit != null)
                            {
                                PitInfo.dDigPitValue = lSPit.PitDepth;
                                PitInfo.bDigPitByDepth = lSPit.PitDepthUsing;
                                // Example: BottomDiffWidth 2 with a top width of 6 stores a bottom
                                // width of 2*2+6 = 10.
                                PitInfo.dDigPitWidthAlongLineBottom = lSPit.BottomDiffWidth * 2 + PitInfo.dDigPitWidthAlongLine;
                            }
                            feature.AddUserDefine("BodyVisible");
                            feature.SetUserDefine(0, "false");
                            feature.AddUserDefine("BottomVisible");
                            feature.SetUserDefine(1, "false");
                            feature.AddUserDefine("bDigPitByDepth");
                            feature.SetUserDefine(2, PitInfo.bDigPitByDepth.ToString());
                            feature.AddUserDefine("dDigPitValue");
                            feature.SetUserDefine(3, PitInfo.dDigPitValue.ToString());
                            feature.AddUserDefine("dDigPitWidthAlongLine");
                            feature.SetUserDefine(4, PitInfo.dDigPitWidthAlongLine.ToString());
                            feature.AddUserDefine("dDigPitWidthAlongLineBottom");
                            feature.SetUserDefine(5, PitInfo.dDigPitWidthAlongLineBottom.ToString());
                            feature.MarkModifyFlag(EnumModifyFlag.AttributePart);
                        }
                        else
                        {
                            // Loaded into PitInfo because addPitToGlobe reads the pit parameters
                            // from there.
                            PitInfo.BodyVisible = Convert.ToBoolean(feature.GetUserDefine(0));
                            PitInfo.BottomVisible = Convert.ToBoolean(feature.GetUserDefine(1));
                            PitInfo.bDigPitByDepth = Convert.ToBoolean(feature.GetUserDefine(2));
                            PitInfo.dDigPitValue = Convert.ToDouble(feature.GetUserDefine(3));
                            PitInfo.dDigPitWidthAlongLine = Convert.ToDouble(feature.GetUserDefine(4));
                            PitInfo.dDigPitWidthAlongLineBottom = Convert.ToDouble(feature.GetUserDefine(5));
                        }
                        // Features hidden by HidePit or HideAllPits stay off the globe, but their
                        // polygons were already added to PitsPolygonList above.
                        if (feature.Visible)
                        {
                            addPitToGlobe(polygon, null, false);
                        }
                    }
                }
                // Saves the layer while PitInfo still holds the last feature's values, and PitInfo
                // is restored just after.
                SaveAllPits();
                #endregion
                PitInfo.BodyVisible = tmpBodyVisible;
                PitInfo.BottomVisible = tmpBottomVisible;
                PitInfo.bDigPitByDepth = tmpbDigPitByDepth;
                PitInfo.dDigPitValue = tmpdDigPitValue;
                PitInfo.dDigPitWidthAlongLine = tmpdDigPitWidthAlongLine;
                PitInfo.dDigPitWidthAlongLineBottom = tmpdDigPitWidthAlongLineBottom;
            }
        }

        /// <summary>
        /// 给图层添加坑
        /// </summary>
        /// <param name="polygon">坑的多边形</param>
        public static GSOGeoPit AddPit(GSOGeoPolygon3D polygon, bool isSave = true, bool isRefreshNode = true)
        {
            // Creates a pit from the polygon. When isSave is true, it first offers to merge with
            // any stored pits the polygon overlaps. Answering No cancels the whole call and
            // returns null, and nothing is added.
            // The pit layer is loaded only by InitPit, so a dig before the pit list was opened loads it first.
            if (PitLayer == null)
                InitPit();
            // Clamping to the ground makes the pit polygon follow the terrain whatever altitudes
            // it was drawn with.
            polygon.AltitudeMode = GeoScene.Data.EnumAltitudeMode.ClampToGround;
            GSOGeoPit geoPit = null;
            if (isSave)
            {
                // Checks the new polygon against every stored polygon, hidden pits included.
                List<GSOGeoPolygon3D> unionPolygonList = getUnionPolygonList(polygon);
                if (unionPolygonList != null && unionPolygonList.Count > 0)
                {
                    if (XtraMessageBox.Show("与已有坑相交，是否合并", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return null;
                    }
                    // A generated name for the drawn polygon, used when the polygon has none.
                    string pitPolygonName = getNameInLayer(PitLayer, ConfigPathAnalysis.DefalutPitNamePrefix);
                    string unionPolygonNames = string.Empty;
                    for (int i = 0; i < unionPolygonList.Count; i++)
                    {
                        // The merged pit is named after its parts. Overlapping pits A and B give
                        // "A_B_合并".
                        unionPolygonNames += unionPolygonList[i].Name + "_";
                    }
                    unionPolygonNames += "合并";
                    //底层绘制的多边形没名称 为了使用创建的名称显示坑图层需要临时给底层绘制的多边形命名
                    if (string.IsNullOrWhiteSpace(polygon.Name))
                        polygon.Name = pitPolygonName;
                    // Starts from a clone of the drawn polygon and unions each overlapping polygon
                    // in list order.
                    var unionPolygon = getUnionPolygon(polygon, unionPolygonList);
                    unionPolygon.Name = unionPolygonNames;
                    List<string> ListNames = new List<string>();
                    ListNames.Add(polygon.Name);
                    // Each absorbed pit is removed from the globe, from PitsPolygonList and from
                    // the layer, so that only the merged pit remains.
                    for (int i = unionPolygonList.Count - 1; i >= 0; i--)
                    {
                        var tmpPolygon = unionPolygonList[i];
                        globeControl.Globe.RemovePitByName(tmpPolygon.Name);
                        PitsPolygonList.Remove(tmpPolygon);
                        GSOFeatures features = PitLayer?.GetFeatureByName(tmpPolygon.Name, true);
                        if (features != null && features.Length > 0)
                        {
                            features[0].Delete();
                        }
                    }
                    // The merged polygon is added to the layer but not to PitsPolygonList; the
                    // pit list's refresh (isRefreshNode) rebuilds that list from the layer.
                    geoPit = addPitToGlobe(unionPolygon);
                }
                else
                {
                    // With no overlap the polygon is added as drawn. If it has no name,
                    // addPitToGlobe gives it a generated one.
                    geoPit = addPitToGlobe(polygon);
                }
            }
            else
            {
                // With isSave false the pit is shown on the globe only: no layer feature is
                // created and nothing is saved.
                geoPit = addPitToGlobe(polygon, null, isSave);
            }
            if (isSave)
                SaveAllPits();
            // The pit list is refreshed by running OnPitListCtrlAction on the first control
            // registered under that action's full type name.
            if (isRefreshNode)
                new OnPitListCtrlAction { ActionControl = GarneVex.Instance.GetControlByActionkey(typeof(OnPitListCtrlAction).FullName).FirstOrDefault() }.Run();
            globeControl.Refresh();
            return geoPit;
        }

        /// <summary>
        /// Reloads the pit list panel when one is registered in the dock bar manager. isRefreshData
        /// is passed on to its refreshNode.
        /// </summary>
        public static void InitPitTree(bool openDockBar = true, bool isRefreshData = true)
        {
            IDockbar dockTree = GarneVex.Instance.MainForm.DockBarManager[typeof(Control_PitList)];//创建对象
            if (dockTree != null)
            {
                Control_PitList newTreeList = dockTree.Control as Control_PitList;
                newTreeList.refreshNode(isRefreshData);
            }
        }

        /// <summary>
        /// Removes the globe pit and its PitsPolygonList entry. isDeletePolygon decides whether the
        /// layer feature is deleted too, and isSave whether the layer is written afterwards.
        /// </summary>
        public static void DeletePit(string polygonName, bool isDeletePolygon = true, bool isSave = true)
        {
            globeControl.Globe.RemovePitByName(polygonName);
            RemovePolygonByName(polygonName);
            if (isDeletePolygon)
                deletePolygonByName(polygonName);
            if (isSave)
                SaveAllPits();
            globeControl.Refresh();
        }

        /// <summary>
        /// Empties the layer, the imported ListPits and the globe, then puts back the pits held in
        /// pitList.
        /// </summary>
        public static void DeleteAllPits(bool isRefreshNode = true, bool isSave = true)
        {
            PitLayer?.RemoveAllFeature();
            ListPits?.Clear();
            globeControl.Globe.RemoveAllPits();
            if (pitList != null && pitList.Count != 0)
            {
                foreach (GSOGeoPit pit in pitList)
                {
                    globeControl.Globe.AddPit(pit.Name, pit);
                }
            }
            globeControl.Refresh();
            if (isSave)
                SaveAllPits();
            // InitPitTree refreshes the pit list panel so that it shows the empty layer.
            if (isRefreshNode)
                InitPitTree(false);
        }

        /// <summary>
        /// Takes the pit off the globe but keeps its feature, marked invisible, so InitPit does not
        /// redraw it. Its polygon stays in PitsPolygonList and still counts for merging. It expects
        /// the layer to be loaded and to hold a feature with this name.
        /// </summary>
        public static void HidePit(string polygonName, bool isDeletePolygon = true, bool isSave = true)
        {
            globeControl.Globe.RemovePitByName(polygonName);
            GSOFeatures features = PitLayer?.GetFeatureByName(polygonName, true);
            features[0].Visible = false;
            features[0].MarkModifyFlag(EnumModifyFlag.AttributePart);
            globeControl.Refresh();
            SaveAllPits();
        }
        /// <summary>
        /// Hides every feature in the layer and clears the globe, except for the pits in pitList,
        /// which are added back. It expects the layer to be loaded.
        /// </summary>
        public static void HideAllPits()
        {
            GSOFeatures features = PitLayer?.GetAllFeatures();
            for (int i = 0; i < features.Length; i++)
            {
                features[i].Visible = false;
                features[i].MarkModifyFlag(EnumModifyFlag.AttributePart);
            }
            globeControl.Globe.RemoveAllPits();
            if (pitList != null && pitList.Count != 0)
            {
                foreach (GSOGeoPit pit in pitList)
                {
                    globeControl.Globe.AddPit(pit.Name, pit);
                }
            }
            globeControl.Refresh();
            SaveAllPits();
        }
        /// <summary>
        /// 保存挖坑图层
        /// </summary>
        public static void SaveAllPits(string workSpacePath = "")
        {
            ConfigPathAnalysis.WorkspacePath = workSpacePath;
            if (string.IsNullOrWhiteSpace(workSpacePath))
            {
                PitLayer?.Save();
            }
            else
                PitLayer?.SaveAs(ConfigPathAnalysis.PitLayerPath);
            ConfigPathAnalysis.WorkspacePath = "";
        }
        /// <summary>
        /// 坑名称标注修改
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public static bool RenamePit(string oldName, string newName)
        {
            // Both the feature and its geometry are renamed, so that name lookups and the pit list
            // agree, and a drawn pit is put back on the globe under the new name. A name that
            // another pit already has gives false.
            GSOFeatures others = PitLayer.GetFeatureByName(newName, true);
            // When no feature has oldName, nothing is renamed, but the result is still true.
            if (others != null && others.Length > 0)
                return false;
            GSOFeatures features = PitLayer.GetFeatureByName(oldName, true);
            if (features != null && features.Length > 0)
            {
                features[0].Name = newName;
                features[0].Geometry.Name = newName;
            }
            // Only the first polygon with oldName is renamed, because of the break below.
            foreach (GSOGeoPolygon3D item in PitsPolygonList)
            {
                if (item.Name.Equals(oldName))
                {
                    item.Name = newName;
                    if (features != null && features.Length > 0 && features[0].Visible)
                    {
                        // The globe finds its pits by name, so the pit is added again under the
                        // new name with the settings stored on its feature (slots 0 to 5).
                        GSOFeature feature = features[0];
                        globeControl.Globe.RemovePitByName(oldName);
                        GSOGeoPit geoPit = new GSOGeoPit();
                        geoPit.BodyVisible = Convert.ToBoolean(feature.GetUserDefine(0));
                        geoPit.BottomVisible = Convert.ToBoolean(feature.GetUserDefine(1));
                        geoPit.Name = newName;
                        geoPit.PitPolygon = item;
                        geoPit.PitDepthUsing = Convert.ToBoolean(feature.GetUserDefine(2));
                        geoPit.PitDepth = Convert.ToDouble(feature.GetUserDefine(3));
                        // The bottom difference is rebuilt from the stored widths: a bottom width
                        // of 9 in slot 5 and a top width of 6 in slot 4 give (9-6)/2 = 1.5.
                        geoPit.BottomDiffWidth = (Convert.ToDouble(feature.GetUserDefine(5)) - Convert.ToDouble(feature.GetUserDefine(4))) / 2;
                        globeControl.Globe.AddPit(newName, geoPit);
                        globeControl.Refresh();
                    }
                    break;
                }
            }
            return true;
        }
        #region private
        /// <summary>
        /// 判断多边形是否可合并
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="otherPolygon"></param>
        /// <returns></returns>
        private static bool isPolygonUnion(GSOGeoPolygon3D polygon, GSOGeoPolygon3D otherPolygon)
        {
            GSOFeature subject = new GSOFeature();
            subject.Geometry = polygon;
            GSOFeature clipGeometry = new GSOFeature();
            clipGeometry.Geometry = otherPolygon;
            GSOFeatures features;
            int errorCode;
            GeoScene.Engine.GSODataEngineUtility.GSPolygonClipPolygon(subject, clipGeometry, out features, out errorCode);
            return features.Length > 0;
        }
        /// <summary>
        /// 返回多边形的并集
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="otherPolygon"></param>
        /// <returns></returns>
        private static GSOGeoPolygon3D getUnionPolygon(GSOGeoPolygon3D polygon, GSOGeoPolygon3D otherPolygon)
        {
            GSOGeoPolygon3D unionPolygon = polygon.Clone() as GSOGeoPolygon3D;
            GSOFeature subject = new GSOFeature();
            subject.Geometry = unionPolygon;
            GSOFeature clipGeometry = new GSOFeature();
            clipGeometry.Geometry = otherPolygon.Clone();
            GSOFeatures features;
            int errorCode;
            GeoScene.Engine.GSODataEngineUtility.PolygonUnionPolygon(subject, clipGeometry, out features, out errorCode);
            if (errorCode == (int)GeoScene.Data.EnumErrorCode.Success && features != null && features.Length > 0)
            {
                unionPolygon = features[0].Geometry as GSOGeoPolygon3D;
            }
            return unionPolygon;
        }
        /// <summary>
        /// 返回可与当前多边形合并的多边形列表
        /// </summary>
        /// <param name="polygon"></param>
        /// <returns></returns>
        private static List<GSOGeoPolygon3D> getUnionPolygonList(GSOGeoPolygon3D polygon)
        {
            List<GSOGeoPolygon3D> listUnionPolygon = new List<GSOGeoPolygon3D>();
            if (PitsPolygonList != null)
            {
                for (int i = 0; i < PitsPolygonList.Count; i++)
                {
                    GSOGeoPolygon3D otherPolygon = PitsPolygonList[i];
                    if (isPolygonUnion(polygon, otherPolygon))
                    {
                        listUnionPolygon.Add(PitsPolygonList[i]);
                    }
                }
            }
            return listUnionPolygon;
        }

        /// <summary>
        /// 获取挖坑多边形求并集后的多边形
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="listPits"></param>
        /// <returns></returns>
        private static GSOGeoPolygon3D getUnionPolygon(GSOGeoPolygon3D polygon, List<GSOGeoPolygon3D> listPits)
        {
            if (listPits == null || listPits.Count == 0)
                return polygon;
            GSOGeoPolygon3D unionPolygon = polygon.Clone() as GSOGeoPolygon3D;
            for (int i = 0; i < listPits.Count; i++)
            {
                unionPolygon = getUnionPolygon(unionPolygon, listPits[i]);
            }
            return unionPolygon;
        }
        /// <summary>
        /// 根据坑名称删除多边形
        /// </summary>
        /// <param name="pitName"></param>
        public static void RemovePolygonByName(string pitName)
        {
            for (int i = 0; i < PitsPolygonList.Count; i++)
            {
                if (PitsPolygonList[i].Name.Equals(pitName))
                {
                    PitsPolygonList.Remove(pitsPolygonList[i]);
                }
            }
        }
        /// <summary>
        /// 根据坑名称获取LSPit，如果属于一个组合坑，返回组合坑
        /// </summary>
        /// <param name="pitName"></param>
        /// <returns></returns>
        public static LSPit getLSPitByName(string pitName)
        {
            for (int i = 0; i < ListPits.Count; i++)
            {
                LSPit pit = ListPits[i];
                if (pit.Name.Equals(pitName))
                    return pit;
                if (pit.IsUnionPit && pit.ListPolygonNames.Contains(pitName))
                    return pit;
            }
            return null;
        }
        /// <summary>
        /// 根据名称取出坑图层中要素并删除
        /// </summary>
        /// <param name="pitName"></param>
        private static void deletePolygonByName(string pitName)
        {
            GSOFeatures features = PitLayer?.GetFeatureByName(pitName, true);
            if (features != null && features.Length > 0)
            {
                features[0].Delete();
            }
        }
        /// <summary>
        /// Groups the named layer polygons into clusters of overlapping pits and adds one LSPit per
        /// cluster to ListPits. A single pit keeps its name and gets a globe pit only. A cluster of
        /// two or more polygons gets a new name from the union prefix and a new layer feature.
        /// </summary>
        private static void createLSPit(List<string> listNames)
        {
            var pitLayer = PitLayer;
            if (pitLayer == null) return;
            List<GSOGeoPolygon3D> polygons = new List<GSOGeoPolygon3D>();
            for (int i = 0; i < listNames.Count; i++)
            {
                GSOFeatures features = pitLayer.GetFeatureByName(listNames[i], true);
                if (features != null && features.Length > 0)
                {
                    polygons.Add(features[0].Geometry as GSOGeoPolygon3D);
                }
            }
            if (polygons.Count == 0) return;
            // Example: A overlaps B, B overlaps C and D stands alone. A is taken and merged with
            // B, and the inner scan restarts, so A∪B then takes in C. In the next round D stands
            // alone.
            for (int i = 0; i < polygons.Count; i++)
            {
                if (polygons.Count == 0) return;
                GSOGeoPolygon3D polygon = polygons[i].Clone() as GSOGeoPolygon3D;
                polygons.RemoveAt(i);
                // Set to -1 because the taken polygon was removed at index i, so the loop's i++
                // brings the next round back to index 0.
                i = -1;
                List<string> ListNames = new List<string>();
                ListNames.Add(polygon.Name);
                for (int j = 0; j < (polygons.Count); j++)
                {
                    if (polygons.Count == 0)
                    {
                        break;
                    }
                    GSOGeoPolygon3D otherPolygon = polygons[j].Clone() as GSOGeoPolygon3D;
                    if (isPolygonUnion(polygon, otherPolygon))
                    {
                        polygons.RemoveAt(j);
                        polygon = getUnionPolygon(polygon, otherPolygon);
                        ListNames.Add(otherPolygon.Name);
                        // The inner scan restarts after each merge, because the enlarged polygon
                        // may now overlap polygons that were checked earlier.
                        j = -1;
                    }
                }
                if (ListNames.Count > 1)
                {
                    polygon.Name = getNameInLayer(pitLayer, ConfigPathAnalysis.DefalutUnionPitNamePrefix);
                }
                GSOGeoPit newPit = addPitToGlobe(polygon, null, (ListNames.Count > 1));
                LSPit newLSPit = new LSPit(newPit);
                if (ListNames.Count > 1)
                {
                    newLSPit.IsUnionPit = true;
                    newLSPit.ListPolygonNames = ListNames;
                }
                ListPits.Add(newLSPit);
            }
        }

        /// <summary>
        /// Builds a globe pit from the current PitInfo settings and adds it under the polygon's
        /// name. If the polygon has no name, a generated name is used. With isAddPolygon, the
        /// polygon (and polygonChild, if given) is also written to the layer with those settings. A
        /// null polygon gives null.
        /// </summary>
        private static GSOGeoPit addPitToGlobe(GSOGeoPolygon3D polygon, GSOGeoPolygon3D polygonChild = null, bool isAddPolygon = true)
        {
            if (polygon == null)
                return null;
            // When the layer is not loaded, getNameInLayer returns "", so an unnamed polygon gives
            // a pit with an empty name.
            string polygonName = string.IsNullOrWhiteSpace(polygon.Name) ? getNameInLayer(PitLayer, ConfigPathAnalysis.DefalutPitNamePrefix) : polygon.Name;
            GSOGeoPit geoPit = new GSOGeoPit();
            geoPit.BodyVisible = PitInfo.BodyVisible;
            geoPit.BottomVisible = PitInfo.BottomVisible;
            geoPit.Name = polygonName;
            geoPit.PitPolygon = polygon;
            geoPit.PitDepth = PitInfo.dDigPitValue;
            geoPit.PitDepthUsing = PitInfo.bDigPitByDepth;
            // Derived from the two widths. The defaults of 6 and 6 give (6-6)/2 = 0.
            geoPit.BottomDiffWidth = PitInfo.dDigPitBottomDiffWidth;
            globeControl.Globe.AddPit(polygonName, geoPit);
            if (isAddPolygon)
            {
                addPitPolygon(polygon, polygonName, PitInfo.dDigPitValue);
                if (polygonChild != null)
                    addPitPolygon(polygonChild, polygonChild.Name, PitInfo.dDigPitValue);
            }
            globeControl.Refresh();
            return geoPit;
        }
        /// <summary>
        /// 给挖坑图层添加坑多边形
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="pitName"></param>
        /// <param name="pitDepth"></param>
        /// <returns></returns>
        private static GSOFeature addPitPolygon(GSOGeometry geometry, string pitName, double pitDepth)
        {
            if (geometry == null)
                return null;
            if (geometry.Type == EnumGeometryType.Polygon3D)
            {
                GSOSimplePolygonStyle3D polygonStyle = new GSOSimplePolygonStyle3D();
                polygonStyle.Fill = true;
                // The alpha value is 0, so the fill is fully transparent, and with the outline
                // hidden the layer polygon does not draw over the pit.
                polygonStyle.FillColor = System.Drawing.Color.FromArgb(0,0, 255, 255);
                polygonStyle.OutLineVisible = false;
                geometry.Style = polygonStyle;
            }
            // The geometry and the feature both get the name, so name lookups on the layer and the
            // entries in PitsPolygonList match.
            geometry.Name = pitName;
            GSOFeature feature = new GSOFeature();
            feature.Geometry = geometry;
            feature.Name = pitName;
            feature.Visible = true;
            feature.Description = SetDescription(pitName, pitDepth);
            feature.AddUserDefine("BodyVisible");
            feature.SetUserDefine(0, PitInfo.BodyVisible.ToString());
            feature.AddUserDefine("BottomVisible");
            feature.SetUserDefine(1, PitInfo.BottomVisible.ToString());
            feature.AddUserDefine("bDigPitByDepth");
            feature.SetUserDefine(2, PitInfo.bDigPitByDepth.ToString());
            feature.AddUserDefine("dDigPitValue");
            feature.SetUserDefine(3, PitInfo.dDigPitValue.ToString());
            feature.AddUserDefine("dDigPitWidthAlongLine");
            feature.SetUserDefine(4, PitInfo.dDigPitWidthAlongLine.ToString());
            feature.AddUserDefine("dDigPitWidthAlongLineBottom");
            feature.SetUserDefine(5, PitInfo.dDigPitWidthAlongLineBottom.ToString());
            feature.MarkModifyFlag(EnumModifyFlag.AttributePart);
            return PitLayer?.AddFeature(feature);
        }
        /// <summary>
        /// 根据多边形创建坑对象
        /// </summary>
        /// <param name="polygon">坑的多边形</param>
        /// <returns>坑对象</returns>
        private static GSOGeoPit getGeoPit(GSOGeoPolygon3D polygon)
        {
            if (polygon == null)
                return null;
            string polygonName = string.IsNullOrWhiteSpace(polygon.Name) ? getNameInLayer(PitLayer, ConfigPathAnalysis.DefalutPitNamePrefix) : polygon.Name;
            GSOGeoPit geoPit = new GSOGeoPit();
            geoPit.BodyVisible = PitInfo.BodyVisible;
            geoPit.BottomVisible = PitInfo.BottomVisible;
            geoPit.Name = polygonName;
            geoPit.PitPolygon = polygon;
            geoPit.PitDepth = PitInfo.dDigPitValue;
            geoPit.PitDepthUsing = PitInfo.bDigPitByDepth;
            geoPit.BottomDiffWidth = PitInfo.dDigPitBottomDiffWidth;
            return geoPit;
        }

        /// <summary>
        /// Takes as a starting number the count of features that the lookup returns for the bare
        /// prefix, plus one, and raises it until no feature has the candidate name. For example,
        /// with prefix P and three features found, P4 is tried first, then P5 if P4 exists. A null
        /// layer gives "".
        /// </summary>
        private static string getNameInLayer(GSOLayer layer, string prefix)
        {
            if (layer == null)
                return "";
            int minimum = 1;
            string newName = prefix + (layer.GetFeatureByName(prefix, false).Length + minimum).ToString();
            while (layer.GetFeatureByName(newName, true).Length > 0)
            {
                minimum++;
                newName = prefix + (layer.GetFeatureByName(prefix, false).Length + minimum).ToString();
            }
            return newName;
        }

        /// <summary>
        /// Builds the HTML balloon shown for a pit, with its name and depth in a two-row table. The
        /// HTML comment in front of it carries the balloon settings: a 150 by 100 content size,
        /// text content and the balloonex show mode. The depth is turned into text by string
        /// concatenation, so it uses the current culture's number format.
        /// </summary>
        public static string SetDescription(string pitName, double pitDepth)
        {
            string description;
            description = "<html><head><style>html,body{background-color:#E2E2E1;width: 100%;height:auto;margin:0px;overflow:hidden;}td{border-bottom:1px solid #E2E2E1;padding-left:5px}tr{height:25px}</style></head><body>";
            description += @"<div style=""width:100%;height:auto;margin:0 auto;border:0px solid #254AD1;border-radius:5px;background-color:#E2E2E1;padding-top:10px"">";
            description += @"<table style=""width: 98%;font-family:微软雅黑 ; font-size:13px ;color:#000000;margin:0 auto;background-color:#F1F1F0;"" cellspacing=""0"" cellpadding=""0""  >";
            description += @"<tr><td style='width:70px;border-right:1px solid #E2E2E1'>坑名称</td><td>" + pitName + "</td></tr>";
            description += @"<tr><td style='width:70px;border-right:1px solid #E2E2E1'>坑深度</td><td>" + pitDepth + "</td></tr>";
            description += @"</table></div></body></html>";
            string str = "<!-- " + "<BALLOON>" + "<CONTENT_CX>" + 150 + "</CONTENT_CX>" + "<CONTENT_CY>" + 100 + "</CONTENT_CY>" + "<CONTENT_TYPE>text</CONTENT_TYPE>" + "<SHOW_MODE>balloonex</SHOW_MODE>" + "-->";
            return str + description;
        }
        #endregion
    };
    
    /// <summary>
    /// 本地挖坑类
    /// </summary>
    public class LSPit
    {
        /// <summary>
        /// The globe pit this entry was built from. It is kept out of XML, so it is null after
        /// deserialization.
        /// </summary>
        private GSOGeoPit _pit;
        public LSPit()
        {
            IsUnionPit = false;
        }
        /// <summary>
        /// The Pit setter reads the pit's properties, so geoPit must not be null.
        /// </summary>
        public LSPit(GSOGeoPit geoPit)
        {
            this.Pit = geoPit;
            IsUnionPit = false;
        }
        public string Name { get; set; }
        public bool PitDepthUsing { get; set; }
        public double PitDepth { get; set; }
        public double PitBottomAlt { get; set; }
        public double BottomDiffWidth { get; set; }
        public bool IsUnionPit { get; set; }
        public List<string> ListPolygonNames { get; set; }
        /// <summary>
        /// Only the scalar copies are serialized. After XmlHelper.ReadXml, DisplayAllPits and
        /// InitPit use PitDepth, PitDepthUsing and BottomDiffWidth from these copies.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GSOGeoPit Pit
        {
            get
            {
                return _pit;
            }
            set
            {
                // Copies the pit's values into the serializable properties. Later changes to the
                // pit are not reflected until Pit is assigned again.
                _pit = value;
                Name = value.Name;
                PitDepthUsing = value.PitDepthUsing;
                PitDepth = value.PitDepth;
                PitBottomAlt = value.PitBottomAlt;
                BottomDiffWidth = value.BottomDiffWidth;
            }
        }
    }
    /// <summary>
    /// 存储挖坑参数信息
    /// </summary>
    public class PitInfo
    {
        /// <summary>
        /// 挖坑深度 单位 米
        /// </summary>
        public static double dDigPitValue = 3;
        /// <summary>
        /// 过滤深度是否根据触发点的高度 默认为 true  否则 为false
        /// </summary>
        public static bool bDigPitByDepth = true;
        /// <summary>
        /// 挖坑面沿路线方向的宽度
        /// </summary>
        public static double dDigPitWidthAlongLine = 6;
        /// <summary>
        /// 挖坑底面沿路线方向的宽度
        /// </summary>
        public static double dDigPitWidthAlongLineBottom = 6;
        /// <summary>
        /// 挖坑底部与挖坑面的差值
        /// </summary>
        public static double dDigPitBottomDiffWidth { get { return (dDigPitWidthAlongLineBottom - dDigPitWidthAlongLine) / 2; } }

        /// <summary>
        /// Both visibility flags default to false. addPitToGlobe and addPitPolygon read them for
        /// new pits, and DisplayAllPits and InitPit overwrite them with each feature's values
        /// before restoring them.
        /// </summary>
        public static bool BodyVisible = false;
        public static bool BottomVisible = false;
    }
}
