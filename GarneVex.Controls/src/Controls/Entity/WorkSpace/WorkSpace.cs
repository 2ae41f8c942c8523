// Program G's work space (the open project), missing from GarneVex.Controls: a project file (.tpz) is a "GlobeWorkSpace" XML
// document whose sections (ProjectSetting, TxLayers, CoordinateInfo) are read and written through XmlConfigNodeMgr,
// as the project archive (GarneVex.ProjectArchive.Classes) and the project converter (GarneVex.BasePlugin) read them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using GarneVex.Core;
using GarneVex.Core.Entity.EventArgs;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.WorkSpace;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.Controls.Entity.WorkSpace
{
    /// <summary>
    /// 工作空间管理
    /// </summary>
    public class WorkSpace : IWorkSpace
    {
        private WorKSpaceStatus status = WorKSpaceStatus.No;
        private CoordinateInfo currentCoordinateInfo;
        private TxLayers layers;

        public WorkSpace()
        {
            ProjectMgr = new XmlConfigNodeMgr();
            ProjectMgr.RootName = "GlobeWorkSpace";
            ProjectMgr.Version = "1.0";
            ProjectMgr.Encoding = "GB18030";
            ProjectMgr.RegisterConfig<ProjectSetting>();
            ProjectMgr.RegisterConfig<TxLayers>(node => LoadLayers(node.GetConfig<TxLayers>()));
            ProjectMgr.RegisterConfig<CoordinateInfo>(node =>
            {
                currentCoordinateInfo = node.GetConfig<CoordinateInfo>();
                CurrentCoordinateInfoChanged?.Invoke(this, EventArgs.Empty);
            });
        }

        #region 属性

        public string FavoritesCaption { get; set; }

        public string RootLayerCaption { get; set; }

        /// <summary>
        /// Raises WorKSpaceStatusChanged when the value changes.
        /// </summary>
        public WorKSpaceStatus Status
        {
            get { return status; }
            set
            {
                if (status == value)
                    return;
                status = value;
                WorKSpaceStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ProjectInfo CurrentProjectInfo { get; set; }

        /// <summary>
        /// 当前工程文件路径
        /// </summary>
        public string WorkPath { get; set; }

        /// <summary>
        /// The temporary project (ConfigPath.TempDirPath) has no project file of its own.
        /// </summary>
        public bool IsCache
        {
            get { return string.IsNullOrEmpty(WorkPath) || PathEquals(WorkPath, ConfigPath.TempDirPath); }
        }

        public XmlConfigNodeMgr ProjectMgr { get; private set; }

        public GlobeWorkSpace WorkSpaceConfig { get; private set; }

        /// <summary>
        /// Kept in the project's CoordinateInfo section, so it is saved with the project.
        /// </summary>
        public CoordinateInfo CurrentCoordinateInfo
        {
            get { return currentCoordinateInfo; }
            set
            {
                currentCoordinateInfo = value;
                var node = ProjectMgr.GetXmlConfig(typeof(CoordinateInfo).Name);
                if (node != null)
                    node.Config = value;
                CurrentCoordinateInfoChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private IFormMain Main
        {
            get { return VelviVio.Instance.MainForm; }
        }

        /// <summary>
        /// 历史工程记录文件
        /// </summary>
        private string HistoryFilePath
        {
            get
            {
                string name = (Main?.ConfigHandle?.FrameConfig as GarneVex.Frame.FrameElement)?.ProductInfo?.HistoryProject;
                if (string.IsNullOrEmpty(name))
                    name = new GarneVex.Frame.ProductInfo().HistoryProject;
                return Path.Combine(ConfigPath.ConifgHistoryProjectFilePathDir, name);
            }
        }

        #endregion

        #region 事件

        public event EventHandler BeforeOpenProject;
        public event EventHandler<AfterOpenProjectArgs> AfterOpenProject;
        public event EventHandler AfterCloseProject;
        public event EventHandler BeforeCloseProject;
        public event WorkSpaceEventHandler AfterSaveProject;
        public event WorkSpaceEventHandler BeforeSaveProject;
        public event EventHandler<BeforeLoadDataArgs> BeforeLoadData;
        public event EventHandler AfterLoadData;
        public event EventHandler WorKSpaceStatusChanged;
        public event EventHandler CurrentCoordinateInfoChanged;
        public event EventHandler<BeforeOpenTpzArgs> BeforeOpenTpz;

        #endregion

        #region 工程

        /// <summary>
        /// Opens the default project, creating it first when it does not exist yet.
        /// </summary>
        public void InitProject()
        {
            string path = ConfigPath.DefaultProjectTpzPath;
            if (File.Exists(path) && ProjectMgr.CanLoad(path))
                Open(path);
            else
                Create(path);
        }

        /// <summary>
        /// Creates a new project file at url and opens it.
        /// </summary>
        public void Create(string url)
        {
            Close();
            string dir = Path.GetDirectoryName(url);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            BeforeOpenProject?.Invoke(this, EventArgs.Empty);
            WorkPath = url;
            ProjectMgr.Path = url;
            BeforeLoadData?.Invoke(this, new BeforeLoadDataArgs());
            // Create runs the section callbacks on empty sections, which builds the favourites and
            // the layer group.
            ProjectMgr.Create();
            WorkSpaceConfig = new GlobeWorkSpace();
            ProjectMgr._rootNode.Attributes.Append(ProjectMgr.xml.CreateAttribute("ProjectID")).Value = WorkSpaceConfig.ProjectID;
            ProjectSave(false);
            ProjectMgr.Save();
            Opened();
        }

        public void Open(string fileName)
        {
            Close();
            BeforeOpenProject?.Invoke(this, EventArgs.Empty);
            WorkPath = fileName;
            ProjectMgr.Path = fileName;
            BeforeLoadData?.Invoke(this, new BeforeLoadDataArgs());
            ProjectMgr.Open(0);
            WorkSpaceConfig = ProjectMgr.GetRootEntity<GlobeWorkSpace>() ?? new GlobeWorkSpace();
            Opened();
        }

        /// <summary>
        /// Shared end of Create and Open: the project becomes current and goes into the history.
        /// </summary>
        private void Opened()
        {
            var setting = ProjectMgr.GetXmlConfig<ProjectSetting>(typeof(ProjectSetting).Name);
            CurrentProjectInfo = new ProjectInfo { Title = setting?.ProjectName, Path = WorkPath };
            AddHistory(CurrentProjectInfo);
            status = WorKSpaceStatus.Default;
            WorKSpaceStatusChanged?.Invoke(this, EventArgs.Empty);
            Main?.SetProjectCaption(CurrentProjectInfo.DisplayTitle);
            AfterOpenProject?.Invoke(this, new AfterOpenProjectArgs());
            AfterLoadData?.Invoke(this, EventArgs.Empty);
        }

        public bool InitTpz(string fileName, out string filePath)
        {
            return ValidateTpz(fileName, out filePath, out _);
        }

        /// <summary>
        /// BeforeOpenTpz handlers may cancel or name another file (a converted copy); the file
        /// must then exist and be a readable XML document.
        /// </summary>
        public bool ValidateTpz(string fileName, out string filePath, out OpenTpzResult result)
        {
            var args = new BeforeOpenTpzArgs(fileName);
            BeforeOpenTpz?.Invoke(this, args);
            filePath = args.NewTpzPath;
            if (args.Cancel)
            {
                result = OpenTpzResult.Cancelled;
                return false;
            }
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath) || !ProjectMgr.CanLoad(filePath))
            {
                result = OpenTpzResult.Corrupt;
                return false;
            }
            result = OpenTpzResult.Success;
            return true;
        }

        public bool TryOpenProject(string fileName)
        {
            if (!ValidateTpz(fileName, out string filePath, out _))
                return false;
            Open(filePath);
            return true;
        }

        public void Save()
        {
            Save(WorkPath);
        }

        /// <summary>
        /// Saving under another path (save as) makes that file the current project.
        /// </summary>
        public void Save(string url)
        {
            if (Status == WorKSpaceStatus.No || string.IsNullOrEmpty(url))
                return;
            string old = WorkPath;
            bool isSaveAs = !PathEquals(old, url);
            var args = new WorkSpaceEventArgs(old, url) { IsSaveAs = isSaveAs };
            BeforeSaveProject?.Invoke(this, args);
            WorkPath = url;
            ProjectMgr.Path = url;
            ProjectSave(isSaveAs);
            string dir = Path.GetDirectoryName(url);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            ProjectMgr.Save();
            if (isSaveAs)
            {
                CurrentProjectInfo = new ProjectInfo { Title = CurrentProjectInfo?.Title, Path = url };
                AddHistory(CurrentProjectInfo);
                Main?.SetProjectCaption(CurrentProjectInfo.DisplayTitle);
            }
            Status = WorKSpaceStatus.Default;
            AfterSaveProject?.Invoke(this, args);
        }

        /// <summary>
        /// The layers write their own data and their place in the tree into the TxLayers section.
        /// </summary>
        private void ProjectSave(bool isSaveAs)
        {
            layers?.Favorites?.ProjectSave(isSaveAs);
            layers?.RootGroup?.ProjectSave(isSaveAs);
        }

        public void Close()
        {
            if (Status == WorKSpaceStatus.No)
                return;
            BeforeCloseProject?.Invoke(this, EventArgs.Empty);
            if (layers != null)
            {
                RemoveFromScene(layers.Favorites);
                RemoveFromScene(layers.RootGroup);
            }
            layers = null;
            var tree = Main?.TreeView;
            if (tree != null)
            {
                tree.Favorites = null;
                tree.LayerGroup = null;
                tree.SetDataSource(null);
            }
            WorkPath = null;
            CurrentProjectInfo = null;
            Status = WorKSpaceStatus.No;
            AfterCloseProject?.Invoke(this, EventArgs.Empty);
        }

        public List<ITxNode> GetTxNodes()
        {
            var list = new List<ITxNode>();
            if (layers?.Favorites != null)
                list.Add(layers.Favorites);
            if (layers?.RootGroup != null)
                Collect(layers.RootGroup, list);
            return list;
        }

        #endregion

        #region 图层

        /// <summary>
        /// Builds the favourites and the layer group the section holds (new ones for a new
        /// project), shows them in the layer tree and adds their layers to the scene.
        /// </summary>
        private void LoadLayers(TxLayers txLayers)
        {
            layers = txLayers;
            if (layers.Favorites == null)
            {
                string name = Path.GetFileNameWithoutExtension(WorkPath);
                string favPath = Path.Combine(Path.GetDirectoryName(WorkPath), name + "Favorites.tpkg");
                layers.CreateFav(FavoritesCaption, favPath);
            }
            if (layers.RootGroup == null)
                layers.CreateLayerGroup(RootLayerCaption);

            var tree = Main?.TreeView;
            var globe = Main?.GlobeControl;
            layers.Favorites.TreeList = tree;
            layers.Favorites.TpzPath = WorkPath;
            layers.Favorites.SceneCtl = globe;
            layers.Favorites.AddToGlobe();
            LoadGroup(layers.RootGroup, tree, globe);

            if (tree != null)
            {
                tree.Favorites = layers.Favorites;
                tree.LayerGroup = layers.RootGroup;
                tree.SetDataSource(new BindingList<ITxNode> { layers.Favorites, layers.RootGroup });
            }
        }

        private void LoadGroup(TxLayerGroup group, ITxTree tree, Core.Scene.TxSceneControl globe)
        {
            group.TreeList = tree;
            group.TpzPath = WorkPath;
            group.SceneCtl = globe;
            group.InitTxNodes();
            foreach (ITxNode node in group.TxNodes.ToList())
            {
                node.ParentNode = group;
                var layer = node as TxLayerBase;
                if (layer == null)
                    continue;
                layer.TpzPath = WorkPath;
                layer.SceneCtl = globe;
                if (layer is TxLayerGroup child)
                    LoadGroup(child, tree, globe);
                else
                    layer.AddToGlobe();
            }
        }

        private void RemoveFromScene(TxLayerBase layer)
        {
            if (layer == null)
                return;
            if (layer is TxLayerGroup group)
            {
                foreach (var child in group.TxNodes.OfType<TxLayerBase>().ToList())
                    RemoveFromScene(child);
            }
            if (layer.TxLayer != null)
            {
                layer.SceneCtl?.Scene?.Layers?.Remove(layer.TxLayer);
                layer.TxLayer.Dispose();
                layer.TxLayer = null;
            }
        }

        private static void Collect(TxLayerGroup group, List<ITxNode> list)
        {
            foreach (var node in group.TxNodes)
            {
                list.Add(node);
                if (node is TxLayerGroup child)
                    Collect(child, list);
            }
        }

        #endregion

        #region 历史工程

        public List<ProjectInfo> GetHistoryProj()
        {
            return JsonHelp.Readjson<List<ProjectInfo>>(HistoryFilePath) ?? new List<ProjectInfo>();
        }

        /// <summary>
        /// Drops the entries whose project file no longer exists.
        /// </summary>
        public void RefreshHistoryProj()
        {
            var list = GetHistoryProj().Where(o => !string.IsNullOrEmpty(o.Path) && File.Exists(o.Path)).ToList();
            WriteHistory(list);
        }

        public void DeleteHistory(ProjectInfo obj)
        {
            if (obj == null)
                return;
            var list = GetHistoryProj().Where(o => !PathEquals(o.Path, obj.Path)).ToList();
            WriteHistory(list);
        }

        /// <summary>
        /// The latest project comes first; a project is listed once.
        /// </summary>
        private void AddHistory(ProjectInfo info)
        {
            if (info == null || string.IsNullOrEmpty(info.Path) || PathEquals(info.Path, ConfigPath.TempDirPath))
                return;
            var list = GetHistoryProj().Where(o => !PathEquals(o.Path, info.Path)).ToList();
            list.Insert(0, new ProjectInfo { Title = info.Title, Path = info.Path });
            WriteHistory(list);
        }

        private void WriteHistory(List<ProjectInfo> list)
        {
            string dir = Path.GetDirectoryName(HistoryFilePath);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            JsonHelp.Writejson(list, HistoryFilePath);
        }

        #endregion

        private static bool PathEquals(string a, string b)
        {
            if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
                return false;
            return string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);
        }
    }
}
