/*
 * Upgrades an old project file into a new project folder, shown as a dialog. The constructor
 * proposes a target folder, and InitData reads the old XML into GlobeWorkSpace. It registers
 * callbacks on a fresh XmlConfigNodeMgr that rebuild the settings, coordinate info and layer tree.
 * While the tree is walked, each data file that needs converting becomes a TpzDataInfo in list,
 * which the grid shows. btnConvert_Click then runs every list item's ConvertData on a background
 * task, followed by the case-pit KML, the favorites, the project save, the PPT upgrade action and
 * the copy of FlyAniInfos.json. Progress events and the final message go back to the UI thread
 * through BeginInvoke, and the new project is opened.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Ookii.Dialogs.WinForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using GarneVex.BasePlugin.Classes.Project;
using GarneVex.BasePlugin.Classes.Project.Tpz;
using GarneVex.BasePlugin.Classes.Project.Tpz.XmlTpz;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Interface.WorkSpace.Tpz;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using ProjectSetting = GarneVex.Controls.Entity.WorkSpace.ProjectSetting;
namespace GarneVex.BasePlugin.Forms.Project
{
    public partial class FrmTpzConvert : XtraFormBase
    {
        /// <summary>
        /// Full path of the old project file; every source path is resolved against its directory,
        /// and its file name is reused for the new project file.
        /// </summary>
        private string _tpzPath;
        /// <summary>
        /// Holds the converted project configuration; it is rebuilt by each InitData call and saved
        /// only at the end of the conversion task.
        /// </summary>
        private XmlConfigNodeMgr ProjectMgr;
        /// <summary>
        /// Favorites converter; it is kept apart from list and converted after all list items.
        /// </summary>
        private GarneVex.BasePlugin.Classes.Project.Tpz.KmlKmzToTpkg fav;
        /// <summary>
        /// Conversion items shown in the grid; missing or unsupported files are inserted at index 0
        /// so they appear above the convertible ones.
        /// </summary>
        List<TpzDataInfo> list = new List<TpzDataInfo>();
        /// <summary>
        /// 工程里的所有图层
        /// </summary>
        private Dictionary<string, ITpz> pptPageLayers = new Dictionary<string, ITpz>();

        /// <summary>
        /// Written on the conversion task and read by SetDisplayText to show the overall position,
        /// such as (3/10).
        /// </summary>
        int totalCount;
        int currentCount;
        /// <summary>
        /// Checked in FormClosing so the dialog cannot be closed while the conversion is running.
        /// </summary>
        private Task taskConvert;
        //工作空间
        IWorkSpace workMgr => GarneVex.Core.VelviVio.Instance.MainForm.WorkSpaceMgr;
        //场景
        TxSceneControl sceneControl => GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl;
        private LabelControl labelControl1;
        private HyperlinkLabelControl hyperlinkLabelControl1;
        private SeparatorControl separatorControl1;
        private ProgressBarControl progressBarControl;
        private SimpleButton btnConvert;
        private SimpleButton btnClose;
        private PanelControl panelControl;
        private LabelControl labelControl2;
        private TextEdit txtNewWorkPath;
        private SimpleButton btnSelectWorkDir;
        private LabelControl lblimglgd;
        private DevExpress.XtraGrid.GridControl gridControl;
        DevExpress.XtraGrid.Views.Grid.GridView gridView;
        /// <summary>
        /// Written on the worker thread by SetDisplayText and read on the UI thread when the
        /// progress bar asks for its text.
        /// </summary>
        private string disPlayText = "";
        public FrmTpzConvert(string tpzPath)
        {
            InitializeComponent();
            _tpzPath = tpzPath;
            // The detail panel and the progress bar start hidden, so SetHeight on load gives the
            // compact dialog.
            panelControl.Visible = false;
            progressBarControl.Visible = false;
            progressBarControl.CustomDisplayText += ProgressBarControl_CustomDisplayText;
            // The default target sits beside the old file. For example, a project proj.tpz in
            // folder X gives X\proj升级工程.
            var tpzFileDirPath = Path.Combine(Path.GetDirectoryName(_tpzPath), Path.GetFileNameWithoutExtension(_tpzPath) + "升级工程");
            if (Directory.Exists(tpzFileDirPath))
            {
                // The time stamp is appended only when that folder already exists, so an earlier
                // upgrade is never written into.
                tpzFileDirPath = tpzFileDirPath + TimeHelper.DateTimeToStamp(DateTime.Now);
            }
            txtNewWorkPath.Text = tpzFileDirPath;
        }
        /// <summary>
        /// Chooses a new parent folder and applies the same naming and time-stamp rule as the
        /// constructor.
        /// </summary>
        private void btnSelectWorkDir_Click(object sender, EventArgs e)
        {
            //浏览文件夹
            var dialog = new VistaFolderBrowserDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                var tpzFileDirPath = Path.Combine(dialog.SelectedPath, Path.GetFileNameWithoutExtension(_tpzPath) + "升级工程");
                if (Directory.Exists(tpzFileDirPath))
                {
                    tpzFileDirPath = tpzFileDirPath + TimeHelper.DateTimeToStamp(DateTime.Now);
                }
                txtNewWorkPath.Text = tpzFileDirPath;
                // InitData is needed again because each node's relative DataPath and its TpzPath
                // are built from txtNewWorkPath.Text.
                InitData();
            }
        }
        private void hyperlinkLabelControl1_Click(object sender, EventArgs e)
        {
            panelControl.Visible = !panelControl.Visible;
            SetHeight();
        }

        /// <summary>
        /// SetHeight must run before InitData so the window has its collapsed size, and InitGrid
        /// must run first so the columns exist when list is bound.
        /// </summary>
        private void FrmTpzConvert_Load(object sender, EventArgs e)
        {
            SetHeight();
            InitGrid();
            InitData();
            // The hint is shown only for .lgd and .img entries; .obj and .3ds entries still appear
            // in the grid without this hint.
            lblimglgd.Visible = list.Exists(o => o.Extension.ToLower().Equals(".lgd") || o.Extension.ToLower().Equals(".img"));
        }
        /// <summary>
        /// Rebuilds all derived state from the old file. list and pptPageLayers are cleared first,
        /// because the folder button calls this again.
        /// </summary>
        private void InitData()
        {
            list.Clear();
            pptPageLayers.Clear();
            //反序列化工程文件
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, DTDs or external entities named in the file are not fetched while
            // it loads.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_tpzPath);
            var workSpace = XmlHelper.DeserializeFromXml<GlobeWorkSpace>(xmlDoc.OuterXml);
            //将工程文件中关键内容转译到新的工程文件中
            ProjectMgr = new XmlConfigNodeMgr();
            ProjectMgr.RootName = "GlobeWorkSpace";
            ProjectMgr.Version = "1.0";
            ProjectMgr.Encoding = "GB18030";
            // Maps the old project settings to the new ones. Every value is read
            // null-conditionally, except LogoImageVisible, which is copied only when
            // ProjectSetting exists.
            ProjectMgr.RegisterConfig<ProjectSetting>(obj =>
            {
                var projectSetting = obj.GetConfig<ProjectSetting>();
                projectSetting.Version = "2.0";
                projectSetting.ProjectName = workSpace?.ProjectSetting?.ProjectName;
                projectSetting.ImageBase64 = workSpace?.ProjectSetting?.GlobeImageBase64;
                projectSetting.SceneImageBase64 = workSpace?.ProjectSetting?.LogoImageBase64;
                if (workSpace.ProjectSetting != null) projectSetting.SceneImageVisible = workSpace.ProjectSetting.LogoImageVisible;
                if (workSpace?.BaseSetting?.CameraState != null)
                {
                    // The old tilt is turned into a pitch by subtracting 90. For example, tilt 90
                    // gives pitch 0 and tilt 30 gives pitch -60; distance becomes range.
                    projectSetting.ViewPoint = new TxViewpoint()
                    {
                        Name = $"项目视角",
                        Heading = workSpace.BaseSetting.CameraState.Heading,
                        Pitch = workSpace.BaseSetting.CameraState.Tilt - 90,
                        Range = workSpace.BaseSetting.CameraState.Distance,
                        Altitude = workSpace.BaseSetting.CameraState.Altitude,
                        Latitude = workSpace.BaseSetting.CameraState.Latitude,
                        Longitude = workSpace.BaseSetting.CameraState.Longitude
                    };
                }
            });
            // InitLayers runs only from this callback. list and pptPageLayers are therefore filled
            // only when ProjectMgr invokes it, which is why the grid is bound after CreateCache.
            ProjectMgr.RegisterConfig<TxLayers>(obj =>
            {
                var txLayersMgr = obj.GetConfig<TxLayers>();
                InitLayers(txLayersMgr, workSpace.GlobeLayers, list);
            });
            // Copies the projection, center point and plane elevation. When the proj4 ellipsoid
            // name matches an entry in CoordinateHelper.coordinates, the first match also supplies
            // the semi-axes a and b.
            ProjectMgr.RegisterConfig<CoordinateInfo>(obj =>
            {
                var coordInfo = obj.GetConfig<CoordinateInfo>();
                var ell = workSpace.CoordInfo?.Project?.Proj4?.Ellipsoid;
                coordInfo.Project = workSpace.CoordInfo?.Project;
                coordInfo.CenterPnt = workSpace.CoordInfo?.CenterPnt;
                if (workSpace.CoordInfo != null) coordInfo.ProjectPlaneElevation = workSpace.CoordInfo.ProjectPlaneElevation;
                // A non-null ell means Project and Proj4 exist, so the writes to
                // coordInfo.Project.Proj4 below reach the same Project object read from the old
                // file.
                if (ell != null)
                {
                    var coordinates = CoordinateHelper.coordinates;
                    var data = coordinates.Where(o => o.ellipsoid_proj4 == ell).FirstOrDefault();
                    if (data != null)
                    {
                        coordInfo.Project.Proj4.Ellipsoid_a = data.ellipsoid_a;
                        coordInfo.Project.Proj4.Ellipsoid_b = data.ellipsoid_b;
                    }
                }
            });
            ProjectMgr.CreateCache();
            // The source is set to null first so that rebinding the same list instance makes the
            // grid reload its rows.
            this.gridControl.DataSource = null;
            this.gridControl.DataSource = list;
        }
        /// <summary>
        /// Builds the top of the new layer tree, with Favorites at index 0 and the root group at
        /// index 1, and then fills the root group from the old LayerFolder.
        /// </summary>
        private void InitLayers(TxLayers txLayersMgr, GlobeLayers globeLayers, List<TpzDataInfo> list)
        {
            string newTpzPath = Path.Combine(txtNewWorkPath.Text, Path.GetFileName(_tpzPath));
            // The favorites path may be relative to the old project's folder; it is made absolute
            // here so that the converter can find the file.
            string favoritesPath = PathWrap.GetFullPathName(Path.GetDirectoryName(_tpzPath), globeLayers.Favorites.DataPath);
            txLayersMgr.CreateFav(workMgr.FavoritesCaption, favoritesPath);
            txLayersMgr.Favorites.Caption = globeLayers.Favorites.Caption;
            txLayersMgr.Favorites.Id = Guid.NewGuid().ToString();
            txLayersMgr.Favorites.Visible = globeLayers.Favorites.Visible;
            txLayersMgr.Favorites.Index = 0;
            txLayersMgr.Favorites.TpzPath = newTpzPath;
            // The favorites converter is only created here; it runs after all list items in
            // btnConvert_Click.
            this.fav = new KmlKmzToTpkg(favoritesPath, txLayersMgr.Favorites);
            txLayersMgr.CreateLayerGroup(workMgr.RootLayerCaption);
            txLayersMgr.RootGroup.Visible = globeLayers.LayerFolder.Visible;
            txLayersMgr.RootGroup.Index = 1;
            InitRootGoupChild(txLayersMgr.RootGroup, globeLayers.LayerFolder, list);
        }
        /// <summary>
        /// Walks one old folder depth-first: terrains first, then layers, then subfolders, each of
        /// which becomes a child TxLayerGroup and is processed recursively.
        /// </summary>
        private void InitRootGoupChild(TxLayerGroup parentGroup, LayerFolder layerFolder, List<TpzDataInfo> list)
        {
            // Every node points at the new project file inside the chosen folder, not at the old
            // file.
            string newTpzPath = Path.Combine(txtNewWorkPath.Text, Path.GetFileName(_tpzPath));
            if (parentGroup.Children == null) parentGroup.Children = new List<object>();
            foreach (var item in layerFolder.Terrains)
            {
                string terrainPath = PathWrap.GetFullPathName(Path.GetDirectoryName(_tpzPath), item.DataPath);
                //先判断缓存列表里是否有这个缓存文件，存在则不做图层，不转换缓存
                if (!pptPageLayers.ContainsKey(terrainPath))
                {
                    if (File.Exists(terrainPath))
                    {
                        //Tif转为lrp
                        var ext = Path.GetExtension(item.DataPath).ToLower();
                        var txNode = CreateTerrainNode(item, parentGroup, terrainPath, newTpzPath);
                        // Only .tif and .tiff terrains get a conversion item. Other existing
                        // terrain files keep a node without being converted.
                        if (ext == ".tif" || ext == ".tiff") list.Add(new TifTiffToLrp(terrainPath, txNode));
                        pptPageLayers.Add(terrainPath, txNode);
                    }
                    else
                    {
                        // A missing file whose path points into the old online-map resources is
                        // searched for in the old GIS data folder; any other missing file is
                        // reported as not found.
                        var newPath = terrainPath;
                        //判断是否为在线图层地址
                        if (terrainPath.Contains("Resources\\GisLayer") || terrainPath.Contains("资源文件\\在线地图"))
                        {
                            string name = Path.GetFileNameWithoutExtension(terrainPath);
                            string targetPath = ConfigPath.OldGISDataFilePath;
                            string[] files = Directory.GetFiles(targetPath);
                            // Only the part of the name before the first hyphen is matched. For
                            // example, map-2 matches the first file whose full path contains map.
                            if (name.Contains("-"))
                            {
                                var arr = name.Split('-');
                                name = arr[0];
                            }
                            for (int i = 0; i < files.Length; i++)
                            {
                                string file = files[i];
                                if (file.Contains(name))
                                {
                                    if (File.Exists(file))
                                    {
                                        newPath = file;
                                        break;
                                    }
                                }
                            }
                            // A resolved online file gets a terrain node, but it is not added to
                            // pptPageLayers or to list.
                            if (File.Exists(newPath))
                            {
                                var txNode = CreateTerrainNode(item, parentGroup, newPath, newTpzPath);
                            }
                        }
                        // This is reached both for ordinary missing files and for online entries
                        // with no match; either kind is listed at the top with status 不存在.
                        if (!File.Exists(newPath))
                        {
                            var tpzInfo = new TpzDataInfo(terrainPath, null);
                            tpzInfo.ConvertStatus = "不存在";
                            list.Insert(0, tpzInfo);
                        }
                    }
                }
            }
            // The same lookup as for terrains, but the extension picks the node type through
            // CreateLayerNode.
            foreach (var item in layerFolder.Layers)
            {
                string dataPath = PathWrap.GetFullPathName(Path.GetDirectoryName(_tpzPath), item.DataPath);
                //先判断缓存列表里是否有这个图层
                if (!pptPageLayers.ContainsKey(dataPath))
                {
                    if (File.Exists(dataPath))
                    {//存在但是没有缓存列表里去
                        var ext = Path.GetExtension(item.DataPath).ToLower();
                        // These formats are listed, with no node, and skipped, so they never enter
                        // the new layer tree.
                        if (ext == ".img" || ext == ".lgd" || ext == ".obj" || ext == ".3ds") { list.Insert(0, new TpzDataInfo(dataPath, null)); continue; }
                        var txNode = CreateLayerNode(item, parentGroup, ext, dataPath, newTpzPath);
                        // A null result means the extension is unsupported; CreateLayerNode has
                        // already listed the file, so it is not registered in pptPageLayers.
                        if (txNode == null) continue;
                        pptPageLayers.Add(dataPath, txNode);
                    }
                    else
                    {//缓存文件不存在或者数据图层没有找到
                        var newPath = dataPath;
                        //判断是否为在线图层地址
                        if (dataPath.Contains("Resources\\GisLayer") || dataPath.Contains("资源文件\\在线地图"))
                        {
                            string name = Path.GetFileNameWithoutExtension(dataPath);
                            string targetPath = ConfigPath.OldGISDataFilePath;
                            string[] files = Directory.GetFiles(targetPath);
                            if (name.Contains("-"))
                            {
                                var arr = name.Split('-');
                                name = arr[0];
                            }
                            for (int i = 0; i < files.Length; i++)
                            {
                                string file = files[i];
                                if (file.Contains(name))
                                {
                                    if (File.Exists(file))
                                    {
                                        newPath = file;
                                        break;
                                    }
                                }
                            }
                            if (File.Exists(newPath))
                            {
                                var ext = Path.GetExtension(item.DataPath).ToLower();
                                var txNode = CreateLayerNode(item, parentGroup, ext, newPath, newTpzPath);
                            }
                        }
                        if (!File.Exists(newPath))
                        {
                            var tpzInfo = new TpzDataInfo(dataPath, null);
                            tpzInfo.ConvertStatus = "不存在";
                            list.Insert(0, tpzInfo);
                        }
                    }
                }
            }
            foreach (var item in layerFolder.LayerFolders)
            {
                // The subgroup keeps the old folder's caption, visibility and index; it is
                // attached before recursing so its children can set their ParentNode to it.
                var group = new TxLayerGroup()
                {
                    Caption = item.Caption,
                    Visible = item.Visible,
                    Index = item.Index,
                    ParentNode = parentGroup
                };
                parentGroup.Children.Add(group);
                InitRootGoupChild(group, item, list);
            }
        }
        /// <summary>
        /// If the scene already holds a node for this path, that node is reused and no conversion
        /// item is added. Otherwise .tif/.tiff, .lfp, .kml and .kmz each get a new node and a
        /// matching converter in list.
        /// </summary>
        private ITpz CreateLayerNode(Layer item, TxLayerGroup parentGroup, string ext, string url, string newTpzPath)
        {
            ITpz txNode = sceneControl.GetNode(url) as ITpz;
            if (txNode == null)
            {
                if (ext == ".tif" || ext == ".tiff")
                {
                    //Tiff影像，创建TxImageryLayer
                    txNode = new TxImageryLayer();
                    list.Add(new TifTiffToMbt(url, txNode));
                }
                else if (ext == ".lfp")
                {
                    //lfp模型，创建TxTxe3DTilesLayer
                    txNode = new TxTxe3DTilesLayer();
                    list.Add(new LfpToJson(url, txNode));
                }
                else if (ext == ".kml" || ext == ".kmz")
                {
                    //kmz模型，创建TxFeatureLayer
                    //如果工程里面有这个缓存，创建TxBuiltInFeatureLayer
                    var objDir = Path.Combine(Path.GetDirectoryName(_tpzPath), Path.GetFileNameWithoutExtension(_tpzPath));
                    // A .kml gets the built-in feature type only when its full path matches a file
                    // in the folder beside the old project file that bears its name; .kmz always
                    // gets TxFeatureLayer.
                    if (ext == ".kml" && Directory.Exists(objDir) && Directory.GetFiles(objDir).Any(o => o.EndsWith(url, StringComparison.OrdinalIgnoreCase)))
                    {
                        txNode = new TxBuiltInFeatureLayer();
                    }
                    else txNode = new TxFeatureLayer();
                    list.Add(new KmlKmzToTpkg(url, txNode));
                }
            }
            // An extension outside the handled ones leaves txNode null; the file is listed at the
            // top without a node, and the caller skips it.
            if (txNode == null)
            {
                list.Insert(0, new TpzDataInfo(url, null));
                return null;
            }
            txNode.Id = Guid.NewGuid().ToString();
            txNode.Index = item.Index;
            txNode.Visible = item.Visible;
            txNode.Caption = Path.GetFileName(url);
            // DataPath is made relative to the new project folder, so it depends on txtNewWorkPath
            // at the time InitData runs.
            txNode.DataPath = PathWrap.GetRelativePath(txtNewWorkPath.Text, url);
            txNode.TpzPath = newTpzPath;
            (txNode as ITxNode).ParentNode = parentGroup;
            parentGroup.Children.Add(txNode);
            switch ((txNode as ITxNode).TxNodeType)
            {
                case Core.Interface.Control.TreeView.NodeType.ImageryLayer:
                    var imagery = txNode as TxImageryLayer;
                    // The old transparency is a percentage, and the new one is a fraction: 40
                    // becomes 0.4.
                    imagery.Transparency = item.Transparency / 100d;
                    break;
                case Core.Interface.Control.TreeView.NodeType.Txe3DTilesLayer:
                    var tx3DTilesLayer = txNode as TxTxe3DTilesLayer;
                    tx3DTilesLayer.Transparency = item.Transparency / 100d;
                    tx3DTilesLayer.PointCloudSize = item.PointCloudSize;
                    tx3DTilesLayer.PCColorType = item.PCColorType;
                    tx3DTilesLayer.Digable = item.Digable;
                    tx3DTilesLayer.Fuse = item.Fuse;
                    break;
                default:
                    break;
            }
            return txNode;
        }
        /// <summary>
        /// Terrain nodes are always created fresh, with no scene lookup, and attached to the given
        /// group with a new Id and the old index and visibility.
        /// </summary>
        private ITpz CreateTerrainNode(Terrain item, TxLayerGroup parentGroup, string url, string newTpzPath)
        {
            //地形图层
            TxTerrainLayer txNode = new TxTerrainLayer();
            txNode.Caption = Path.GetFileName(url);
            txNode.DataPath = PathWrap.GetRelativePath(txtNewWorkPath.Text, url);
            txNode.Id = Guid.NewGuid().ToString();
            txNode.Index = item.Index;
            txNode.Visible = item.Visible;
            txNode.TpzPath = newTpzPath;
            txNode.ParentNode = parentGroup;
            parentGroup.Children.Add(txNode);
            return txNode;
        }

        /// <summary>
        /// Sets up a read-only grid with five columns whose widths are scaled by the screen DPI.
        /// For example, the 160-pixel source column becomes 240 at a scale of 1.5.
        /// </summary>
        private void InitGrid()
        {
            var proportion = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            this.gridView.Columns.Clear();
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.gridView.OptionsCustomization.AllowSort = false;//是否允许排序
            this.gridView.OptionsCustomization.AllowFilter = false;//允许筛选 
            this.gridView.OptionsCustomization.AllowRowSizing = false;//是否可以调整行高
            this.gridView.OptionsCustomization.AllowColumnMoving = false;//是否允许调整列位置
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;//选中单行时不留有焦点边框的样式。
            gridView.Columns.Add(new GridColumn() { Caption = "源文件", FieldName = "FileName", Visible = true, VisibleIndex = 1, Width = (int)(160 * proportion), Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left });
            gridView.Columns.Add(new GridColumn() { Caption = "类型", FieldName = "SourceFileType", Visible = true, VisibleIndex = 2, Width = (int)(80 * proportion), Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left });
            gridView.Columns.Add(new GridColumn() { Caption = "转化为", FieldName = "ConvertType", Visible = true, VisibleIndex = 3, Width = (int)(80 * proportion), Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left });
            gridView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "状态", FieldName = "ConvertStatus", Visible = true, VisibleIndex = 4, Width = (int)(120 * proportion), Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left });
            gridView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "保存路径", FieldName = "ConvertPathExt", Visible = true, VisibleIndex = 5, Width = (int)(220 * proportion) });
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in this.gridView.Columns)
            {
                col.OptionsColumn.AllowEdit = false;
            }
            // The handler is added each time InitGrid runs; InitGrid is called only from Load.
            this.gridView.CustomDrawCell += GridView_CustomDrawCell;
        }

        /// <summary>
        /// Draws the status cell itself: a success icon only for the status 可转换 and a failure icon
        /// for any other value, followed by the status text.
        /// </summary>
        private void GridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "ConvertStatus")
            {
                var proportion = WinFormCommonHelper.GetComputerScreenScaleByDpi();
                var rowObj = this.gridView.GetRow(e.RowHandle) as TpzDataInfo;
                var dataRect = e.Bounds;
                var img = rowObj.ConvertStatus == "可转换" ? global::GarneVex.BasePlugin.Properties.Resources.success : global::GarneVex.BasePlugin.Properties.Resources.faile;
                // The icon is 16 pixels scaled by DPI, 5 pixels in and 1 pixel down. The text
                // starts 20 scaled pixels after the icon: at scale 1.5, the icon is 24 pixels wide
                // and the text starts 30 pixels to its right.
                var imgRect = new Rectangle(new Point(dataRect.Location.X + 5, dataRect.Location.Y + 1), new Size((int)(16 * proportion), (int)(16 * proportion)));
                e.Graphics.DrawImage(img, imgRect);
                var form = new StringFormat() { LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap };
                dataRect.Location = new Point(imgRect.X + (int)(20 * proportion), imgRect.Y);
                e.Graphics.DrawString(rowObj.ConvertStatus, e.Appearance.Font, Brushes.Black, dataRect, form);
                // Marking the event handled stops the grid from also painting its default text
                // over the icon.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Switches between the expanded and collapsed heights, scaled by DPI (505 and 150; at
        /// scale 1.25, 631 and 187), and sets the link text to match.
        /// </summary>
        private void SetHeight()
        {
            var proportion = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            if (panelControl.Visible)
            {
                this.Height = (int)(505 * proportion);
                hyperlinkLabelControl1.Text = "收起详情";
            }
            else
            {
                this.Height = (int)(150 * proportion);
                hyperlinkLabelControl1.Text = "展开详情";
            }
        }

        //关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing is cancelled in FormClosing while the conversion task is running.
            this.Close();
        }
        //确认
        private void btnConvert_Click(object sender, EventArgs e)
        {

            //如果工程是打开的则关闭
            if (workMgr.Status != WorKSpaceStatus.No) workMgr.Close();

            // These buttons stay disabled until the finally block of the task re-enables them
            // through BeginInvoke.
            this.btnConvert.Enabled = false;
            this.btnClose.Enabled = false;
            this.btnSelectWorkDir.Enabled = false;
            this.progressBarControl.Visible = true;
            var newTpzPath = Path.Combine(this.txtNewWorkPath.Text, Path.GetFileName(_tpzPath));
            var newTpzFolder = Path.GetDirectoryName(newTpzPath);
            // The target folder is created before the task starts, because the converters and Save
            // write into it.
            if (!Directory.Exists(newTpzFolder)) Directory.CreateDirectory(newTpzFolder);
            List<TpzDataInfo> error = new List<TpzDataInfo>();
            // The work runs on a pool thread. Every UI change inside it goes through BeginInvoke,
            // because controls may only be touched from the UI thread.
            taskConvert = Task.Run(() =>
            {
                try
                {
                    // The counters are reset so the progress text shows this item's position among
                    // all items.
                    totalCount = this.list.Count;
                    currentCount = 0;
                    foreach (var item in this.list)
                    {
                        currentCount += 1;
                        try
                        {
                            // The handlers are attached just before ConvertData, so every progress
                            // event of this item updates the bar.
                            item.ConvertProgressStart += Item_ConvertProgressStart;
                            item.ConvertProgressChange += Item_ConvertProgressChange;
                            item.ConvertProgressEnd += Item_ConvertProgressEnd;
                            item.ConvertData();
                        }
                        catch (Exception ex)
                        {
                            // A failed item's node is removed from its parent group, so it is no
                            // longer in the layer tree when ProjectMgr.Save runs below.
                            var node = item.TpzInfo as ITxNode;
                            var parent = node?.ParentNode as TxLayerGroup;
                            if (parent != null)
                            {
                                if (parent.Children.Contains(node)) parent.Children.Remove(node);
                            }
                            error.Add(item);
                        }
                    }
                    //案面图
                    var kmlPath = Path.Combine(Path.GetDirectoryName(_tpzPath), Path.GetFileNameWithoutExtension(_tpzPath), "terrainCasePit.kml");
                    // Converts the case-pit KML found in the folder named after the old project; a
                    // failure here is reported like a failed item and does not stop the run.
                    KmlKmzToTpkg kmlKmzToTpkg = new KmlKmzToTpkg(kmlPath, new TxBuiltInFeatureLayer() { TpzPath = newTpzPath });
                    try
                    {
                        kmlKmzToTpkg.ConvertData();
                    }
                    catch (Exception)
                    {
                        error.Add(kmlKmzToTpkg);
                    }
                    //收藏夹
                    try
                    {
                        // Favorites are converted last among the data files; a null fav is skipped
                        // without error.
                        this.fav?.ConvertData();
                    }
                    catch (Exception)
                    {
                        error.Add(this.fav);
                    }
                    //保存新的工程文件
                    try
                    {
                        // A save failure ends the task early: the buttons are restored, the
                        // back-stage view is shown and the dialog closes, and the PPT and report
                        // steps are skipped.
                        ProjectMgr.Save(newTpzPath);
                    }
                    catch (Exception ex)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            XtraMessageBox.Show(this, "Tpz转换失败！" + ex.Message, "提示");
                            this.btnConvert.Enabled = true;
                            this.btnClose.Enabled = true;
                            this.btnSelectWorkDir.Enabled = true;
                            this.Main.ShowBackStageView(true);
                            this.Close();
                        }));
                        return;
                    }
                    //3D视频
                    try
                    {
                        // The PPT upgrade is started by action name, with the new path, old path
                        // and pptPageLayers map; a failure ends the task early in the same way as
                        // a save failure.
                        VelviVio.Instance.RunLockAction(null, "GarneVex.Edit3DPPT.CtrlAction.OnUpgradeOldPPTFilesCtrlAction", new { newTpzPath, tpzPath = _tpzPath, pptPageLayers = pptPageLayers });
                    }
                    catch (Exception ex)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            XtraMessageBox.Show(this, "PPT转换失败！" + ex.Message, "提示");
                            this.btnConvert.Enabled = true;
                            this.btnClose.Enabled = true;
                            this.btnSelectWorkDir.Enabled = true;
                            this.Main.ShowBackStageView(true);
                            this.Close();
                        }));
                        return;
                    }
                    //决策报告
                    var FlyAniInfosPath = Path.Combine(Path.GetDirectoryName(_tpzPath), Path.GetFileNameWithoutExtension(_tpzPath), "FlyAniInfos.json");
                    // The report file is copied only if it exists, into a folder named after the
                    // new project file, and an existing copy is overwritten.
                    if (File.Exists(FlyAniInfosPath))
                    {
                        var newJsonFolder = Path.Combine(Path.GetDirectoryName(newTpzPath), Path.GetFileNameWithoutExtension(newTpzPath));
                        if (!Directory.Exists(newJsonFolder)) Directory.CreateDirectory(newJsonFolder);
                        var newFlyAniInfosPath = Path.Combine(newJsonFolder, "FlyAniInfos.json");
                        File.Copy(FlyAniInfosPath, newFlyAniInfosPath, true);
                    }
                    // The new project is opened whether or not items failed. Failures only change
                    // the message, which lists each failed source path with a number starting at
                    // 1.
                    if (error.Count == 0)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            XtraMessageBox.Show(this, "转换成功！将打开新工程文件。原始工程文件未做修改", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            OpentNewTpz(newTpzPath);
                        }));
                    }
                    else
                    {
                        // The numbers come from IndexOf; for example, two failures give "1.pathA"
                        // and "2.pathB" on separate lines.
                        var str = string.Join("\r\n", error.Select(o => string.Format("{0}.{1}", error.IndexOf(o) + 1, o.SourceFilePath)));
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            XtraMessageBox.Show(this, string.Format("转换完成，其中有{0}个文件转换失败，请检查源文件！\r\n{1}", error.Count, str), "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            OpentNewTpz(newTpzPath);
                        }));
                    }
                }
                catch (Exception ex)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        XtraMessageBox.Show(this, "数据转换异常！" + ex.Message, "提示");
                        this.Close(); this.Main.ShowBackStageView(true);
                    }));
                }
                finally
                {
                    // The re-enable is posted only while the form still has a window handle, since
                    // BeginInvoke needs one.
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            this.btnConvert.Enabled = true;
                            this.btnClose.Enabled = true;
                            this.btnSelectWorkDir.Enabled = true;
                        }));
                    }
                }

            });
        }
        /// <summary>
        /// If the back-stage view is showing, the project is opened in its close callback;
        /// otherwise it is opened at once. In both cases a running-data record is added, and then
        /// the dialog closes.
        /// </summary>
        private void OpentNewTpz(string newTpzPath)
        {
            //关闭引导页面
            //打开新的工程
            if (this.Main.Backstage.IsShow) this.Main.Backstage.CloseBackStage(() => { workMgr.Open(newTpzPath); VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => { VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5046, true); }); });
            else { workMgr.Open(newTpzPath); VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => { VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5046, true); }); };
            this.Close();
        }

        /// <summary>
        /// The bar's maximum is taken from the item's total count on the UI thread, and then the
        /// text is updated like any other progress event.
        /// </summary>
        private void Item_ConvertProgressStart(object sender, ConvertProgressArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() => { this.progressBarControl.Properties.Maximum = (int)e.TotalCount; }));
            SetDisplayText(e);
        }
        private void Item_ConvertProgressChange(object sender, ConvertProgressArgs e)
        {
            SetDisplayText(e);
        }
        private void Item_ConvertProgressEnd(object sender, ConvertProgressArgs e)
        {
            SetDisplayText(e);
        }
        private void SetDisplayText(ConvertProgressArgs e)
        {
            // The percentage is rounded to two decimals. For example, 25 of 200 with item 3 of 10
            // shows "name 12.5% （3/10）". Since the division is done in double, a total of zero
            // gives NaN or infinity rather than an exception.
            double catch_value = (double)e.CurrentNum / (double)e.TotalCount;
            disPlayText = string.Format("{0} {1}% （{2}/{3}）", e.FileName, Math.Round(catch_value * 100, 2), currentCount, totalCount);
            this.BeginInvoke(new MethodInvoker(() =>
            {
                // Changing the bar's value on the UI thread makes it redraw, and it then reads
                // disPlayText through CustomDisplayText.
                this.progressBarControl.EditValue = e.CurrentNum;
            }));
        }
        private void ProgressBarControl_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // The bar shows the text prepared by SetDisplayText instead of its own percentage.
            e.DisplayText = disPlayText;
        }
        private void FrmTpzConvert_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a task in the Running state blocks closing; once the task has finished or
            // faulted, the dialog can close.
            if (taskConvert != null && taskConvert.Status == TaskStatus.Running)
            {
                e.Cancel = true;
            }
        }
    }
}
