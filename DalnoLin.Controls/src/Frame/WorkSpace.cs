// Program D's work-space manager, missing from DalnoLin.Controls (FormMain and DalnoLin.Edit3DPPT call it DalnoLin.Frame.WorkSpace.Instance): written
// from IWorkSpace and its callers. A project file (.tpz) is a "GlobeWorkSpace" XML document whose sections (BaseSetting,
// ProjectSetting, GlobeLayers, CoordinateInfo) are read and written through XmlConfigNodeMgr, as the project converter of
// DalnoLin.BasePlugin (ConvertGwsToTpz) writes them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using DalnoLin.Core;
using DalnoLin.Core.Entity.EventArgs;
using DalnoLin.Core.WorkSpace;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 工作空间管理
    /// </summary>
    public class WorkSpace : IWorkSpace
    {
        private static WorkSpace _instance;
        private static readonly object padlock = new object();

        /// <summary>
        /// The one work space of the program.
        /// </summary>
        public static WorkSpace Instance
        {
            get
            {
                lock (padlock)
                {
                    if (_instance == null)
                        _instance = new WorkSpace();
                }
                return _instance;
            }
        }

        private WorKSpaceStatus status = WorKSpaceStatus.Default;
        private bool isOpen;

        public WorkSpace()
        {
            ProjectMgr = new XmlConfigNodeMgr();
            ProjectMgr.RootName = "GlobeWorkSpace";
            ProjectMgr.Version = "1.0";
            ProjectMgr.Encoding = "GB18030";
            ProjectMgr.RegisterConfig<BaseSetting>();
            ProjectMgr.RegisterConfig<ProjectSetting>();
            ProjectMgr.RegisterConfig<ToolSetting>();
            ProjectMgr.RegisterConfig<GlobeLayers>(node => LoadLayers(node.GetConfig<GlobeLayers>()));
            ProjectMgr.RegisterConfig<CoordinateInfo>();
            ToolSettingMgr = new XmlNodeMgr();
        }

        #region 属性

        public SceneControl SceneControl { get; set; }

        /// <summary>
        /// Raises WorKSpaceStatusChanged when the value changes.
        /// </summary>
        public WorKSpaceStatus WorKSpaceStatus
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

        public int SystemTaskNum { get; set; }

        public ProjectInfo CurrentProjectInfo { get; set; }

        public string FavoritesCaption { get; set; } = "收藏夹";

        public string RootLayerCaption { get; set; } = "数据图层";

        public List<ProjectInfo> HistoryProjects
        {
            get { return GetHistoryProjects(); }
        }

        public ProjectSetting ProjectSettingConfig
        {
            get { return isOpen ? ProjectMgr.GetXmlConfig<ProjectSetting>(typeof(ProjectSetting).Name) : null; }
        }

        public GlobeLayers GlobeLayersConfig
        {
            get { return isOpen ? ProjectMgr.GetXmlConfig<GlobeLayers>(typeof(GlobeLayers).Name) : null; }
        }

        public BaseSetting BaseSettingConfig
        {
            get { return isOpen ? ProjectMgr.GetXmlConfig<BaseSetting>(typeof(BaseSetting).Name) : null; }
        }

        public GlobeWorkSpace WorkSpaceConfig { get; private set; }

        public XmlConfigNode ToolSettingNode
        {
            get { return ProjectMgr.GetXmlConfig(typeof(ToolSetting).Name); }
        }

        public XmlNodeMgr ToolSettingMgr { get; private set; }

        /// <summary>
        /// Kept in the project's CoordinateInfo section, so it is saved with the project.
        /// </summary>
        public CoordinateInfo CurrentCoordinateInfo
        {
            get { return isOpen ? ProjectMgr.GetXmlConfig<CoordinateInfo>(typeof(CoordinateInfo).Name) : null; }
            set
            {
                var node = ProjectMgr.GetXmlConfig(typeof(CoordinateInfo).Name);
                if (node != null)
                    node.Config = value;
            }
        }

        public XmlConfigNodeMgr ProjectMgr { get; private set; }

        /// <summary>
        /// The project file the user opened or saved; empty while the project lives in the cache.
        /// </summary>
        public string RealWorkPath { get; set; }

        public string PreviewWorkPath { get; set; }

        /// <summary>
        /// The file the project is kept in: the real project file, or the cache project
        /// (ConfigPath.TempDirPath) of a project not saved yet.
        /// </summary>
        public string WorkPath
        {
            get { return string.IsNullOrEmpty(RealWorkPath) ? ConfigPath.TempDirPath : RealWorkPath; }
        }

        public bool NeedSave
        {
            get { return GetNeedSave(); }
        }

        private IFormMain Main
        {
            get { return GarneVex.Instance.MainForm; }
        }

        /// <summary>
        /// 历史工程记录文件
        /// </summary>
        private string HistoryFilePath
        {
            get { return Path.Combine(ConfigPath.ConifgTxUserDataPath, "HistoryProjects.json"); }
        }

        #endregion

        #region 事件

        public event EventHandler BeforeOpenProject;
        public event EventHandler AfterOpenProject;
        public event EventHandler AfterOpenProjectDataLoaded;
        public event WorkSpaceEventHandler BeforeSaveProject;
        public event WorkSpaceEventHandler AfterSaveProject;
        public event EventHandler BeforeCloseProject;
        public event EventHandler AfterCloseProject;
        public event EventHandler WorKSpaceStatusChanged;

        #endregion

        public void RegisterConfig<T>(string key, Action<XmlConfigNode> action)
        {
            ProjectMgr.RegisterConfig<T>(key, action);
        }

        public bool GetNeedSave()
        {
            return isOpen && WorKSpaceStatus == WorKSpaceStatus.Edit;
        }

        public void SetWorKSpaceStatusEdit()
        {
            if (isOpen)
                WorKSpaceStatus = WorKSpaceStatus.Edit;
        }

        public bool CanOpen(string url)
        {
            return !string.IsNullOrEmpty(url) && File.Exists(url) && ProjectMgr.CanLoad(url);
        }

        #region 工程操作

        /// <summary>
        /// Creates a new project file at url and opens it.
        /// </summary>
        public void Create(string url)
        {
            CloseWorkSpace();
            string dir = Path.GetDirectoryName(url);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            BeforeOpenProject?.Invoke(this, EventArgs.Empty);
            RealWorkPath = url;
            ProjectMgr.Path = url;
            WorkSpaceConfig = new GlobeWorkSpace { DateCreate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            isOpen = true;
            ProjectMgr.Create();
            WriteRootAttributes();
            ProjectMgr.Save();
            Opened(WorKSpaceStatus.NoEdit);
        }

        /// <summary>
        /// A new project that lives only in the cache (ConfigPath.TempDirPath) until it is saved.
        /// </summary>
        public void CreateCache()
        {
            CloseWorkSpace();
            BeforeOpenProject?.Invoke(this, EventArgs.Empty);
            RealWorkPath = null;
            ProjectMgr.Path = ConfigPath.TempDirPath;
            WorkSpaceConfig = new GlobeWorkSpace { DateCreate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            isOpen = true;
            ProjectMgr.CreateCache();
            WriteRootAttributes();
            Opened(WorKSpaceStatus.Cache);
        }

        public bool Open(string url)
        {
            if (!CanOpen(url))
                return false;
            CloseWorkSpace();
            BeforeOpenProject?.Invoke(this, EventArgs.Empty);
            RealWorkPath = url;
            ProjectMgr.Path = url;
            isOpen = true;
            ProjectMgr.Open(0);
            WorkSpaceConfig = ProjectMgr.GetRootEntity<GlobeWorkSpace>() ?? new GlobeWorkSpace();
            Opened(WorKSpaceStatus.NoEdit);
            return true;
        }

        /// <summary>
        /// Shared end of Create, CreateCache and Open: the project becomes current and goes into the history.
        /// </summary>
        private void Opened(WorKSpaceStatus openStatus)
        {
            CurrentProjectInfo = new ProjectInfo
            {
                Title = ProjectSettingConfig?.ProjectName ?? Path.GetFileNameWithoutExtension(WorkPath),
                Path = RealWorkPath,
                LoadTime = DateTime.Now,
                IsOpened = true
            };
            WorKSpaceStatus = openStatus;
            SyncHistory();
            Main?.SetProjectCaption(CurrentProjectInfo.Title);
            AfterOpenProject?.Invoke(this, EventArgs.Empty);
            AfterOpenProjectDataLoaded?.Invoke(this, EventArgs.Empty);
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
            if (!isOpen || string.IsNullOrEmpty(url))
                return;
            string old = RealWorkPath;
            bool isSaveAs = !PathEquals(old, url);
            var args = new WorkSpaceEventArgs(old, url) { IsSaveAs = isSaveAs };
            BeforeSaveProject?.Invoke(this, args);
            // The path the project was kept in: the cache project while it had not been saved yet.
            PreviewWorkPath = WorkPath;
            RealWorkPath = url;
            ProjectMgr.Path = url;
            // The layers write their state into the GlobeLayers section, and the favourites and each data layer their file.
            var layers = GlobeLayersConfig;
            layers?.Favorites?.LayerHandle?.UpdateXmlData();
            layers?.LayerFolder?.LayerHandle?.UpdateXmlData();
            if (layers?.LayerFolder != null)
                SaveFolder(layers.LayerFolder);
            if (WorkSpaceConfig != null)
                WorkSpaceConfig.DateLastModify = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            WriteRootAttributes();
            ProjectMgr.Save();
            PreviewWorkPath = null;
            if (CurrentProjectInfo != null)
                CurrentProjectInfo.Path = url;
            SyncHistory();
            WorKSpaceStatus = WorKSpaceStatus.NoEdit;
            AfterSaveProject?.Invoke(this, args);
        }

        public void CloseWorkSpace()
        {
            if (!isOpen)
                return;
            BeforeCloseProject?.Invoke(this, EventArgs.Empty);
            CloseHistory();
            var layers = GlobeLayersConfig;
            layers?.Favorites?.LayerHandle?.Remove();
            layers?.LayerFolder?.LayerHandle?.Remove();
            var tree = Main?.TreeView;
            if (tree != null)
            {
                tree.FavoriteNode = null;
                tree.RootLayerNode = null;
            }
            isOpen = false;
            RealWorkPath = null;
            CurrentProjectInfo = null;
            WorkSpaceConfig = null;
            WorKSpaceStatus = WorKSpaceStatus.Default;
            AfterCloseProject?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Closes the current project and starts a new cache project.
        /// </summary>
        public void Reset()
        {
            CreateCache();
        }

        private void WriteRootAttributes()
        {
            if (ProjectMgr._rootNode is System.Xml.XmlElement root && WorkSpaceConfig != null)
            {
                root.SetAttribute("ProjectID", WorkSpaceConfig.ProjectID);
                root.SetAttribute("DateCreate", WorkSpaceConfig.DateCreate);
                root.SetAttribute("DateLastModify", WorkSpaceConfig.DateLastModify);
            }
        }

        #endregion

        #region 图层

        /// <summary>
        /// Builds the favourites and the layer group of the section (new ones for a new project), and adds them and
        /// their layers to the globe and the layer tree through their handles.
        /// </summary>
        private void LoadLayers(GlobeLayers layers)
        {
            if (layers.Favorites == null)
            {
                layers.Favorites = new Favorites
                {
                    DataPath = Path.Combine(Path.GetDirectoryName(WorkPath), Path.GetFileNameWithoutExtension(WorkPath) + "Favorites.kml"),
                    Caption = FavoritesCaption,
                    HandleKey = "FavoritesLayerHandle"
                };
            }
            if (layers.LayerFolder == null)
            {
                layers.LayerFolder = new LayerFolder { Caption = RootLayerCaption, DataPath = RootLayerCaption };
            }
            var globe = Main?.GlobeControl;
            var tree = Main?.TreeView;
            if (globe == null)
                return;
            SceneControl = globe;
            var favHandle = globe.CreateHandle(layers.Favorites, tree as ITree);
            var rootHandle = globe.CreateHandle(layers.LayerFolder, tree as ITree);
            LoadFolder(layers.LayerFolder);
            if (tree != null)
            {
                tree.FavoriteNode = favHandle?.TreeListNode;
                tree.RootLayerNode = rootHandle?.TreeListNode;
            }
        }

        private static void LoadFolder(LayerFolder folder)
        {
            foreach (GlobeLayer layer in folder.GlobeLayers)
            {
                layer.ParentLayer = folder;
                layer.AddToGlobe(folder);
                if (layer is LayerFolder child)
                    LoadFolder(child);
            }
        }

        /// <summary>
        /// Each layer of the folder and of its folders writes its state (a layer kept in the cache project's folder is
        /// copied into the new project's folder first) and then its file.
        /// </summary>
        private static void SaveFolder(LayerFolder folder)
        {
            foreach (GlobeLayer layer in folder.GlobeLayers)
            {
                layer.LayerHandle?.UpdateXmlData();
                (layer.LayerHandle as BaseHandle)?.SaveLayer();
                if (layer is LayerFolder child)
                    SaveFolder(child);
            }
        }

        #endregion

        #region 历史工程

        public List<ProjectInfo> GetHistoryProjects()
        {
            return JsonHelp.Readjson<List<ProjectInfo>>(HistoryFilePath) ?? new List<ProjectInfo>();
        }

        /// <summary>
        /// Puts the current project first in the history, marked open.
        /// </summary>
        public void SyncHistory()
        {
            var info = CurrentProjectInfo;
            if (info == null || string.IsNullOrEmpty(info.Path))
                return;
            var list = GetHistoryProjects().Where(o => !PathEquals(o.Path, info.Path)).ToList();
            list.Insert(0, info.Clone());
            WriteHistory(list);
        }

        /// <summary>
        /// Marks the current project closed in the history.
        /// </summary>
        public void CloseHistory()
        {
            var info = CurrentProjectInfo;
            if (info == null || string.IsNullOrEmpty(info.Path))
                return;
            var list = GetHistoryProjects();
            foreach (var item in list.Where(o => PathEquals(o.Path, info.Path)))
                item.IsOpened = false;
            WriteHistory(list);
        }

        public void DeleteHistory(string path)
        {
            var list = GetHistoryProjects().Where(o => !PathEquals(o.Path, path)).ToList();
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
