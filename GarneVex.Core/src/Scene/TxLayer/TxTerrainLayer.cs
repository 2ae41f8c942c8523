/*
 * Terrain layer node: InitTxLayer builds a TerrainLayer from DataPath, TerrLayer exposes it with
 * that type, and the node supplies its own icon and menu keys. Location skips the fly-to for
 * layers marked by two fixed substrings, and ProjectSave can copy an added online base map into
 * the project on save-as.
 */
using System.Xml.Serialization;
using DalnoLin.Scene;
using GarneVex.Core.Interface.Control.TreeView;
using System.IO;
using GarneVex.CommonTools;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GarneVex.Core.Scene;
using System.Windows.Forms;

namespace GarneVex.Core.Scene.TxLayer
{
    public class TxTerrainLayer : TxLayerBase, ITxNode
    {
        [XmlIgnore]
        public TerrainLayer TerrLayer { get { return this.TxLayer as TerrainLayer; } }
        [XmlIgnore]
        public override NodeType TxNodeType
        {
            get
            {
                return NodeType.TerrainLayer;
            }
        }

        protected override void InitTxLayer()
        {
            this.TxLayer = new TerrainLayer(DataPath);
        }

        string _menuKey = "TerrainMenuKey";
        string _floatMenuKey = "TerrainFloatMenuKey";
        [XmlIgnore]
        public override string StripMenuKey
        {
            get
            {
                return _menuKey;
            }
            set
            {
                _menuKey = value;
            }
        }
        [XmlIgnore]
        public override string ImageKey
        {
            get
            {
                return LayerImage.地形图层key;//"地形图层";
            }
        }
        [XmlIgnore]
        public override string FloatMenuKey
        {
            get
            {
                return _floatMenuKey;
            }
            set
            {
                _floatMenuKey = value;
            }
        }

        private static bool ContainsStarMapTerrainMarkers(string text)
        {
            // True only when the text contains both marker substrings, compared ordinally; null or
            // empty text gives false.
            if (string.IsNullOrEmpty(text))
                return false;
            return text.IndexOf("星图", StringComparison.Ordinal) >= 0
                && text.IndexOf("地形", StringComparison.Ordinal) >= 0;
        }

        private bool ShouldSkipStarMapTerrainLocate()
        {
            // DataPath, Caption and the layer's Url are checked in turn, and any one holding both
            // markers skips the fly-to.
            if (ContainsStarMapTerrainMarkers(DataPath) || ContainsStarMapTerrainMarkers(Caption))
                return true;
            var u = TerrLayer?.Url;
            return !string.IsNullOrEmpty(u) && ContainsStarMapTerrainMarkers(u);
        }
        public override void Location()
        {
            if (ShouldSkipStarMapTerrainLocate())
                return;
            base.Location();
        }

        /// <summary>
        /// 保存到文件系统
        /// </summary>
        public override void ProjectSave(bool isSaveAs)
        {
            //如果是添加的在线底图就需要复制到工程中
            if (isSaveAs && IsOnlineMapInPrj)
            {
                // The copy goes to a folder named after the project file, next to it: with a
                // WorkPath ending in 'work\\demo.tpz' the target is 'work\\demo\\在线底图\\' plus
                // DataPath's file name. Missing folders are created on the way.
                string projectPath = Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath);
                if (!Directory.Exists(projectPath))
                {
                    Directory.CreateDirectory(projectPath);
                }

                string projectName = Path.Combine(projectPath, Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath));
                if (!Directory.Exists(projectName))
                {
                    Directory.CreateDirectory(projectName);
                }
                var filePath = Path.Combine(projectName, "在线底图", Path.GetFileName(DataPath));
                if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                }

                // The source is the layer's Url, not DataPath. DataPath switches to the copy,
                // stored relative to the workspace folder, only when the copied file exists; this
                // branch does not call base.ProjectSave, so Index is not refreshed.
                File.Copy(TerrLayer.Url, filePath, true); // true 表示如果目标文件已存在，则覆盖它
                if (File.Exists(filePath))
                {
                    DataPath = filePath;
                    if (Path.IsPathRooted(DataPath))
                    {
                        DataPath = ConfigPath.GetRelativePath(Path.GetDirectoryName(VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath), DataPath);
                    }
                }
            }
            else
            {
                base.ProjectSave(isSaveAs);
            }
        }
    }
}
