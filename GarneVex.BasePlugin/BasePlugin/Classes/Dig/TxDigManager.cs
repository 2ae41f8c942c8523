/*
 * Holds the global state of the excavation feature: one dig layer stored beside the workspace, the
 * list of scheme nodes built from it, and helpers to load, save and extend both. AnalysisDig sets
 * PitFile and DigLayer when a project opens, and AddCase and the parameterless save depend on
 * them. Each top-level group of the dig layer is one scheme, and each polygon feature directly
 * inside it is one pit. GetName produces the numbered default names for both schemes and pits.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;
using DalnoLin.Scene;
using Path = System.IO.Path;
using FeatureType = DalnoLin.Data.FeatureType;

namespace GarneVex.BasePlugin.Classes.Dig
{
    public static class TxDigManager
    {
        /// <summary>
        /// Feature唯一标记
        /// </summary>
        public const string DigFeatureDescLab = "[Dig_Pit_Logo]";
        /// <summary>
        /// 方案
        /// </summary>
        public const string CaseName = "方案";
        /// <summary>
        /// 坑
        /// </summary>
        public const string DigName = "坑";
        /// <summary>
        /// 方案
        /// </summary>
        public const string DigCaseKey = "case";
        /// <summary>
        /// Image key returned by every TxDigPit node.
        /// </summary>
        public const string DigKey = "dig";
        static TxSceneControl _globeCtl { get => VelviVio.Instance.MainForm.GlobeControl; } 
        /// <summary>
        /// DigCases exists from the class's first use, so it can be read or cleared before any
        /// project is loaded.
        /// </summary>
        static TxDigManager()
        {
            DigCases = new BindingList<TxDigCase>();
        }


        /// <summary>
        /// 挖坑保存路径
        /// </summary>
        public static string PitFile { get; set; }

        
        /// <summary>
        /// 挖坑方案集合
        /// </summary>
        public static BindingList<TxDigCase> DigCases { get; private set; }


        /// <summary>
        /// 挖坑对应图层
        /// </summary>
        public static FeatureLayer DigLayer { get; set; }

        /// <summary>
        /// 保存挖坑到挖坑文件
        /// </summary>
        public static void SaveDigLayer(string workSpace)
        {
            // For a workspace file work.ext in folder F, the dig file becomes
            // F/work/terrainCasePit.tpkg; the folder is created if missing.
            string dir = Path.Combine(Path.GetDirectoryName(workSpace), Path.GetFileNameWithoutExtension(workSpace));
            TxDigManager.PitFile = Path.Combine(dir, "terrainCasePit.tpkg");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // PitFile is updated before saving, so it names the file just written.
            TxDigManager.DigLayer.SaveAs(PitFile);
        }

        /// <summary>
        /// 保存挖坑到挖坑文件
        /// </summary>
        public static void SaveDigLayer()
        {
            // Saves the layer to its current file; a failure is only shown to the user in a
            // message box, not returned.
            if (!DigLayer.Save())
            { 
                XtraMessageBox.Show("挖坑保存失败", "提示");

            } 
        }


        /// <summary>
        /// 新增挖坑方案
        /// </summary>
        /// <param name="caseName">方案名称</param>
        public static TxDigCase AddCase( DigTree  digTree,string caseName = "")
        {
            // Example: with schemes CaseName+1 and CaseName+2, an empty name becomes CaseName+3.
            if (string.IsNullOrEmpty(caseName))
                caseName = GetName(CaseName, DigCases.Select(o => o.NodeCaption).ToList());
            DalnoLin.Data.FeatureGroup folder = new DalnoLin.Data.FeatureGroup() { Name = caseName };
            DigLayer.Root.Add(folder);
            // The new group is moved to index 0 of the root, so it comes first in the layer.
            DigLayer.MoveFeature(folder, DigLayer.Root, 0);
            TxDigCase planNode = new TxDigCase(folder);
            // The tree is set before the scheme is listed, because pits built later copy it from
            // the scheme.
            planNode.TreeList = digTree; 
            DigCases.Add(planNode);
            // Every new scheme is saved to the dig file at once.
            SaveDigLayer();
            return planNode;
        }
        /// <summary>
        /// 追加方案
        /// </summary>
        public static TxDigCase AppendDigCasePit(FeatureLayer featureLayer, DigTree digTree )
        {
            // The scheme is named after the source file without its folder or extension, and the
            // source polygons are then copied in.
            TxDigCase planNode = AddCase(digTree, System.IO.Path.GetFileNameWithoutExtension(featureLayer.Url)); 
            DalnoLin.Data.FeatureGroup root = featureLayer?.Root; 
            AddTxDigPits(root, planNode);
            return planNode;
        }

        /// <summary>
        /// Walks the group recursively and adds every polygon feature as a pit of one scheme,
        /// flattening nested groups. Features are cloned, so the source layer is not changed, and
        /// non-polygon features are skipped.
        /// </summary>
        public static void AddTxDigPits(DalnoLin.Data.FeatureGroup group, TxDigCase digCase)
        {
            DalnoLin.Data.FeatureGroup fg = group;
            int index = 1;
            int length = fg.Length;
            foreach (var item in fg)
            {
                if (item.Type == FeatureType.Group)
                {
                    FeatureGroup featureGroup = item as FeatureGroup;
                    AddTxDigPits(featureGroup, digCase);
                    continue;
                }
                if (item.Geometry?.Type == GeometryType.Polygon)
                {
                    Feature newFeature = item.Clone();
                    if (string.IsNullOrEmpty(newFeature.Name))
                    {
                        // Unnamed polygons get a numbered default name. The counter is local to
                        // each recursion level, so each nested group starts again at 1.
                        newFeature.Name = String.Format("开挖面{0}", index);
                        index ++;
                    }
                    // Names are kept; each pit is inserted at the top, so the scheme lists them in
                    // reverse source order.
                    digCase.AddDigPit(newFeature, false);
                }
            }
        }

        /// <summary>
        /// 解析挖坑数据，仅在打开工程时有效
        /// </summary>
        public static void AnalysisDig()
        {
            // Same path rule as SaveDigLayer(string), applied to the open workspace.
            string pitConfigPath = Path.Combine(Path.GetDirectoryName(VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath));
            PitFile = System.IO.Path.Combine(pitConfigPath, "terrainCasePit.tpkg");
            // Emptied first, so schemes from an earlier load are dropped.
            DigCases.Clear();
            // Existence is checked before the layer is built from the path; a missing file gets
            // one default scheme group, which is saved immediately.
            bool isFileExist = File.Exists(PitFile);
            DigLayer = new FeatureLayer(PitFile);
            DigLayer.Root.Show = true;
            if (!isFileExist)
            {
                DalnoLin.Data.FeatureGroup caseGroup = new DalnoLin.Data.FeatureGroup() { Name = "方案1" };
                DigLayer.Root.Add(caseGroup);
                if (!DigLayer.Save())
                {
                    XtraMessageBox.Show("挖坑方案1创建失败", "提示");
                }
            }
            // The dig layer is added to the scene on each call.
            _globeCtl.Scene.Layers.Add(DigLayer);
            DalnoLin.Data.FeatureGroup root = DigLayer?.Root;
            if (root == null)
                return;
            // Only top-level groups become schemes, and other top-level features are skipped.
            // Within a scheme, only direct polygon children become pits.
            foreach (var item in root)
            {
                if (item.Type == FeatureType.Group)
                {
                    TxDigCase txDigPlanNode = new TxDigCase(item as FeatureGroup); 
                    var folder = txDigPlanNode.FeatureFolder;
                    item.Show = true;
                    //显示挖坑
                    foreach (var graphic in folder)
                    {
                        if (graphic.Geometry?.Type == GeometryType.Polygon)
                        {
                            TxDigPit txDigPit = new TxDigPit(graphic, txDigPlanNode);//生成挖坑
                            txDigPlanNode.TxNodes.Add(txDigPit);
                            // Same registration as AddDigPit: the model collection always, and the
                            // terrain collection only when the scheme's terrain setting, copied
                            // into the pit, is on.
                            _globeCtl.PitCollectionOnModel.AddPit(txDigPit);
                            if (txDigPit.DigSet.ExcavationOnTerrain)
                            {
                                _globeCtl.PitCollectionOnTerrain.AddPit(txDigPit);
                            }
                        }
                    }
                    DigCases.Add(txDigPlanNode);
                }
            }
        }

        /// <summary>
        /// 获取不重复名称
        /// </summary>
        public static string GetName(string name, List<string> list)
        {
            // Keeps names that contain the base text exactly once; a name with the base repeated
            // is ignored.
            var singleMatches = list.Where(o =>
            {
                var start = -1;
                var count = 0;
                do
                {
                    start = o.IndexOf(name, start + 1);
                    if (start != -1)
                    {
                        count++;
                    }
                } while (start != -1);
                if (count == 1) return true;
                return false;
            }).ToList();
            // Example: base DigName with DigName+1, DigName+3 and DigName+DigName keeps the first
            // two and returns DigName+4; with no matches it returns DigName+1.
            if (singleMatches.Count == 0)
                return name + "1";
            else
            { 
                var maxIndex = singleMatches.Select(o => {
                    try
                    {
                        var s = o.Replace(name, "");
                        int i = int.Parse(s);
                        return i;
                    }
                    catch (Exception)
                    {
                        // A remainder that is not a number, such as the bare base name (remainder
                        // empty) or DigName+x, counts as 1. So once any match exists, the result
                        // is at least base+2.
                        return 1;
                    }
                }).Max();
                return string.Concat(name, maxIndex + 1);
            }
        }
    }
}
