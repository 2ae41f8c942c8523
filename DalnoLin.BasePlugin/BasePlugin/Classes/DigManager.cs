/*
 * Loads, creates and saves the excavation cases for the current workspace. Each case is a folder
 * of 3D polygon features in one KML feature layer on the globe. AnalysisDig must run first: it
 * works out the file paths from the workspace path, then reopens the case-based KML, imports a
 * legacy single-pit KML as one case, or creates a new layer holding one empty case. The static
 * DigLayer and DigCases are shared state that the other methods read and extend. Each polygon is
 * wrapped in a DigPit that puts its pit on the globe, and changes are written back through
 * SaveLayer or SaveAs.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;

using System.IO;
using System.Linq;
using System.Threading.Tasks;

using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Classes
{
    public class DigManager
    {
        public const string DigCaseKey = "case";
        /// <summary>
        /// Same literal that DigPit.Key returns.
        /// </summary>
        public const string DigKey = "dig";
        /// <summary>
        /// Base for generated case names; GetName appends a number to it.
        /// </summary>
        public const string CaseName = "方案";
        public const string DigName = "坑";

        /// <summary>
        /// Computed once when the type is initialised. A work path of dir/site.ext gives
        /// dir/site/terrainCasePit.kml. InitFilePath recomputes these three paths on each
        /// AnalysisDig, so a changed workspace is picked up.
        /// </summary>
        public static string pitFile = Path.Combine(Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), "terrainCasePit.kml");
        /// <summary>
        /// Legacy single-pit KML, imported as one case when no case-based file exists.
        /// </summary>
        public static string oldPitFile = Path.Combine(Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), "terrainPit.kml");
        /// <summary>
        /// Text file whose content gives the name of the imported legacy case.
        /// </summary>
        public static string oldPitText = Path.Combine(Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), "pitName.txt");
        /// <summary>
        /// Null until AnalysisDig runs and again after Clear; most members here dereference it
        /// without a check.
        /// </summary>
        public static GSOFeatureLayer DigLayer { get; set; }
        /// <summary>
        /// Order follows how the loaders build it, not the layer; AnalysisDigCurrent fills it in
        /// reverse of the layer's folder order.
        /// </summary>
        public static List<DigCase> DigCases = new List<DigCase>();

        /// <summary>
        /// Marks a feature Description as holding serialized DigPitSet JSON; DigPit strips it
        /// before parsing.
        /// </summary>
        public const string DigFeatureDescLab = "[Dig_Pit_Logo]";

        private static GSOGlobeControl _globeCtl { get { return GarneVex.Instance.MainForm.GlobeControl; } }

        public static void AnalysisDig()
        {
            // Clearing first stops a reload from appending to cases of an earlier load.
            DigCases.Clear();
            InitFilePath();
            // Checked in this order: the case-based file, then the legacy file, then a new empty
            // layer.
            if (File.Exists(pitFile))
            {
                DigLayer = _globeCtl.Globe.Layers.Add(pitFile) as GSOFeatureLayer;
                AnalysisDigCurrent();
            }
            else if (File.Exists(oldPitFile))
            {
                // The layer is bound to pitFile here as well, so the legacy data imported below is
                // saved under the case-based file name.
                DigLayer = _globeCtl.Globe.Layers.Add(pitFile) as GSOFeatureLayer;
                AnalysisDigOld();
            }
            else
            {
                DigLayer = _globeCtl.Globe.Layers.Add(pitFile) as GSOFeatureLayer;
                GSOFeatureFolder gSOFeatureFolder = new GSOFeatureFolder();
                GSOFeature feature = DigLayer.AddFeature(gSOFeatureFolder);
                // Default first case name, the same result GetName gives for an empty list.
                gSOFeatureFolder.Name = "方案1";
                DigCase digCase = new DigCase(feature as GSOFeatureFolder);
                string dir = Path.GetDirectoryName(pitFile);
                // The per-workspace folder is created here so that SaveAs can write into it.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                DigCases.Add(digCase);                
                DigLayer.SaveAs(pitFile);
            }
        }

        private static void InitFilePath()
        {
            pitFile = Path.Combine(Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), "terrainCasePit.kml");
            oldPitFile = Path.Combine(Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), "terrainPit.kml");
            oldPitText = Path.Combine(Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), "pitName.txt");
        }

        public static void Clear()
        {
            // Pits are held by the globe apart from the layer, so they are removed explicitly.
            // After this, AnalysisDig must run again before any member that uses DigLayer.
            _globeCtl.Globe.RemoveAllPits();
            DigCases.Clear();
            _globeCtl.Globe.Layers.Remove(DigLayer);
            DigLayer = null;            
        }
        private static void AnalysisDigOld()
        {
            DigCase digCase = AnalysisKml(oldPitFile);
            // Puts the pits in the opposite order to the one AnalysisKml produced.
            digCase.Digs.Reverse();
            if (File.Exists(oldPitText))
            {
                string datas = File.ReadAllText(oldPitText);
                // The file content is treated as a path, and only its file name without extension
                // becomes the case name.
                digCase.Name = Path.GetFileNameWithoutExtension(datas);
            }
            // AnalysisKml has already saved with SaveAs; this starts another save after the rename
            // and reversal.
            SaveLayer();
        }
        /// <summary>
        /// Imports every 3D polygon found in a KML file as one new case named after the file. The
        /// case is appended to DigCases and the layer is saved to pitFile. DigLayer must already be
        /// set.
        /// </summary>
        public static DigCase AnalysisKml(string path)
        {
            GSOFeatureFolder gSOFeatureFolder = new GSOFeatureFolder();
            DigLayer.AddFeature(gSOFeatureFolder);
            gSOFeatureFolder.Features = new GSOFeatures();
            gSOFeatureFolder.Name = Path.GetFileNameWithoutExtension(path);
            DigLayer.MoveBottom(gSOFeatureFolder);

            DigCase digCase = new DigCase(gSOFeatureFolder);
            GSOFeatures features = _globeCtl.Globe.DataManager.ReadFeatureData(path);
            List<GSOFeature> gSOFeatures = GetAllGeoPolygon3D(features);
            int index = 1;
            // Walking backwards numbers unnamed polygons from the end: with unnamed A, B and C, C
            // gets 1, B gets 2 and A gets 3.
            for (int i = gSOFeatures.Count - 1; i >= 0; i--)
            {
                GSOFeature gSOFeature = gSOFeatures[i];
                if (string.IsNullOrEmpty(gSOFeature.Name))
                {
                    gSOFeature.Name = string.Format("开挖面{0}", index);
                    index++;
                }
                DigLayer.AddFeatureToFolder(gSOFeatureFolder, gSOFeature);
            }

            // Forward pass that builds the pits. Each DigPit hides its feature and adds a globe
            // pit when its stored settings are checked.
            foreach (var polygon in gSOFeatures)
            {
                polygon.Visible = false;
                var geoPolygon = polygon.Geometry as GSOGeoPolygon3D;
                DigPit digPit = new DigPit(polygon, digCase);
                digCase.Digs.Add(digPit);
            }
            DigCases.Add(digCase);
            DigLayer.SaveAs(pitFile);
            return digCase;
        }

        /// <summary>
        /// Flattens a feature list into the features whose geometry is a 3D polygon, recursing into
        /// folders. A multi-geometry yields one new, unnamed feature per polygon part, without the
        /// parent's name or description. Other geometry types are dropped.
        /// </summary>
        public static List<GSOFeature> GetAllGeoPolygon3D(GSOFeatures featureList)
        {
            List<GSOFeature> featuresPolygon = new List<GSOFeature>();
            for (int i = 0; i < featureList.Length; i++)
            {
                GSOFeature feature = featureList[i];
                if (feature.Type == EnumFeatureType.EnumGeoPlacemark)
                {
                    if (feature.Geometry?.Type == EnumGeometryType.EnumGeoPolygon3D)
                    {
                        var geoPolygon = feature.Geometry as GSOGeoPolygon3D;                        
                        featuresPolygon.Add(feature);
                    }
                    else if (feature.Geometry?.Type == EnumGeometryType.EnumGeoMultiGeometry)
                    {
                        var geoMultiGeometry = feature.Geometry as GSOGeoMultiGeometry;
                        for (int j = 0; j < geoMultiGeometry.GetCount(); j++)
                        {
                            var geo = geoMultiGeometry.GetSubGeometry(j);
                            if (geo is GSOGeoPolygon3D)
                            {
                                GSOFeature newFeature = new GSOFeature();
                                newFeature.Geometry = geo;
                                featuresPolygon.Add(newFeature);
                            }
                        }
                    }
                }
                else if (feature.Type == EnumFeatureType.EnumGeoFolder)
                {
                    var features = (feature as GSOFeatureFolder).Features;
                    if (features != null)
                    {
                        var polygons = GetAllGeoPolygon3D(features);
                        featuresPolygon.AddRange(polygons);
                    }
                }
            }
            return featuresPolygon;
        }

        /// <summary>
        /// Rebuilds cases from an opened case-based layer. Each top-level folder becomes a DigCase
        /// and each 3D polygon inside it becomes a DigPit. Both loops run from last to first, so
        /// DigCases and every Digs list end up in reverse file order. Top-level features that are
        /// not folders, and children that are not polygons, are skipped.
        /// </summary>
        private static void AnalysisDigCurrent()
        {
            var gSOFeatureFolders = DigLayer.GetAllFeatures();
            for (int i = gSOFeatureFolders.Length - 1; i >= 0; i--)
            {
                GSOFeature gSOFeatureFolder = gSOFeatureFolders[i];
                if (gSOFeatureFolder.Type == EnumFeatureType.EnumGeoFolder)
                {
                    DigCase digCase = new DigCase(gSOFeatureFolder as GSOFeatureFolder);
                    GSOFeatures gSOFeatures = digCase.FeatureFolder.Features;
                    for (int j = gSOFeatures.Length - 1; j >= 0; j--)
                    {
                        GSOFeature gSOFeature = gSOFeatures[j];
                        if (gSOFeature.Geometry?.Type == EnumGeometryType.EnumGeoPolygon3D)
                        {
                            var geoPolygon = gSOFeature.Geometry as GSOGeoPolygon3D;
                            gSOFeature.Visible = false;
                            DigPit digPit = new DigPit(gSOFeature, digCase);
                            digCase.Digs.Add(digPit);
                        }
                    }
                    DigCases.Add(digCase);
                }
            }
        }

        /// <summary>
        /// Creates an empty case with the next free numbered name, marks it checked, appends it and
        /// starts an asynchronous save.
        /// </summary>
        public static DigCase AddNewDigCase()
        {
            string name = GetName(CaseName, DigCases.Select(o => o.Name).ToList());
            GSOFeatureFolder gSOFeatureFolder = new GSOFeatureFolder();
            DigLayer.AddFeature(gSOFeatureFolder);
            DigLayer.MoveBottom(gSOFeatureFolder);
            gSOFeatureFolder.Features = new GSOFeatures();
            gSOFeatureFolder.Name = name;
            DigCase digCase = new DigCase(gSOFeatureFolder);            
            digCase.DigCaseSet.Checked = true;
            DigCases.Add(digCase);
            SaveLayer();
            return digCase;
        }

        /// <summary>
        /// Returns name followed by one more than the largest number found after name in list. Only
        /// entries that contain name exactly once count. The number is what remains after name is
        /// removed, and a remainder that does not parse counts as 1. For example, an empty list
        /// gives name1, entries name1 and name3 give name4, and an entry equal to name alone gives
        /// name2.
        /// </summary>
        public static string GetName(string name, List<string> list)
        {
            var keys = list.Where(o =>
            {
                int last = -1;
                int count = 0;
                do
                {
                    last = o.IndexOf(name, last + 1);
                    if (last != -1)
                    {
                        count++;
                    }
                } while (last != -1);
                if (count == 1) return true; else return false;
            }).ToList();
            if (keys.Count == 0)
            {
                // String concatenation, so this appends the digit 1 to name.
                return name + 1;
            }
            else
            {
                var maxNum = keys.Select(o =>
                {
                    try
                    {
                        // Replace would remove every occurrence, but the filter above leaves only
                        // entries with a single one.
                        var suffix = o.Replace(name, "");
                        var suffixNum = Int32.Parse(suffix);
                        return suffixNum;
                    }
                    catch (Exception)
                    {
                        return 1;
                    }
                }).Max();
                return string.Format("{0}{1}",name,(maxNum+1));
            }
        }
        /// <summary>
        /// Refreshes the view, then writes the dataset on a thread-pool task without waiting. The
        /// method returns before the file is written, and any exception stays on that task.
        /// </summary>
        public static void SaveLayer()
        {
            _globeCtl.Refresh();

            Task.Run(() =>
            {
                DigLayer.Dataset.Save();
            });
        }

        /// <summary>
        /// Calls SetIndex on each case in DigCases order.
        /// </summary>
        public static void SetCaseIndex()
        {
            foreach (var digCase in DigCases)
            {
                digCase.SetIndex();
            }
        }
    }
}
