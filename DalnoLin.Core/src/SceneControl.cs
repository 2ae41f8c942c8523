/*
 * Wraps the globe control and, on Load, configures the globe's rendering and LOD settings,
 * registers drag, drop and feature-add handlers through an EventManager, and places a logo HUD
 * button. Data enters through the AddData overloads. Each one picks or builds an IDataHandle for a
 * path, runs its Excute, and on success creates an ILayerHandle in the main form's tree, moves the
 * node to the top and marks the workspace as edited. Features passed to addFeature get a name made
 * of a type word plus the next free number, are stored in the destination layer or folder selected
 * in the tree, and the layer is saved. The rest covers duplicate-path detection, temporary KML
 * layers, text that follows the mouse, the logo image, and key actions that OnPreviewKeyDown
 * dispatches from the KeyActions dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Core;
using System.IO;
using HtmlAgilityPack;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows;
using DalnoLin.Core.WorkSpace;
using DalnoLin.Core.Scene;
using GarneVex.CommonTools;

namespace DalnoLin.Core
{
    /// <summary>
    /// 地球控件（<see cref="GSOGlobeControl"/>封装）
    /// </summary>
    public class SceneControl : GSOGlobeControl
    {
        /// <summary>
        /// One FeatureExtension per control, created with it and exposed read-only through the
        /// FeatureExtension property.
        /// </summary>
        private DalnoLin.Core.Scene.FeatureExtension _featureExtension = new DalnoLin.Core.Scene.FeatureExtension();
        private ILog logger;
        /// <summary>
        /// Holds the single mouse-text feature currently in the memory layer; SetMouseText deletes
        /// it before adding a replacement, so at most one is shown.
        /// </summary>
        GSOFeature feature_MouseText = null;
        /// <summary>
        /// The screen-text geometry of the last non-empty SetMouseText call; GetMouseText reads its
        /// Text.
        /// </summary>
        GSOGeoScreenText overlayText = null;
        /// <summary>
        /// One HUD button per control, created with it; AddGlobeButtonLogo places it, and
        /// SetGlobeLogo or SetGlobeLogoBase64 set its image.
        /// </summary>
        GSOHudButton g_logoImage = new GSOHudButton();
        /// <summary>
        /// Default logo image that SetDefaultLogo reapplies; LogoImage holds whichever image was
        /// set last.
        /// </summary>
        public Image GlobeLogo { get; set; }


        public SceneControl():base()
        {
            // The log is created for the runtime type, so a subclass logs under its own type name.
            logger = GarneVex.Instance.LogManager.CreateLog(GetType());
            // Globe setup waits for the Load event rather than running in the constructor.
            this.Load += SceneControl_Load;
        }

        public void SetCameraState(GSOCameraState cameraState)
        {
            // A null state is ignored; otherwise the camera flies to the given state instead of
            // jumping.
            if (cameraState != null)
            {
                Globe.FlyToCameraState(cameraState);
            }
        }

        /// <summary>
        /// Runs Init, InitEvent and the logo in that order. Any exception is logged and swallowed,
        /// so if Init throws, InitEvent never runs and EventMgr stays null.
        /// </summary>
        private void SceneControl_Load(object sender, EventArgs e)
        {
            try
            {
                logger.Info("初始化球信息");
                Init();
                InitEvent();
                // Both opacity bounds are 1, and the button sits 20 by 20 units in from the
                // bottom-right corner.
                AddGlobeButtonLogo(1f, 1f, 20, 20, EnumAlign.EnumAlignRightBottom);
                logger.Info("球信息初始化成功");
            }
            catch (Exception ex)
            {
                logger.Error("球信息初始化异常", ex);
            }
        }

        /// <summary>
        /// Raises SceneLoaded with this control as the sender; this class never calls it itself, so
        /// the caller decides when the scene counts as loaded.
        /// </summary>
        public void TrigSceneLoaded()
        {
            this.SceneLoaded?.Invoke(this, new EventArgs());
        }

        public event EventHandler SceneLoaded;




        /// <summary>
        /// Virtual so subclasses can change the defaults. EllipsoidType is set before the Globe
        /// null check, so it applies even when the remaining settings are skipped.
        /// </summary>
        public virtual void Init()
        {
            EllipsoidType = EnumEllipsoidType.EllipsoidTypeWGS84;
            if (Globe == null)
                return;

            GSOPageLODFeatureLayer.SupportProjection = true;//加载pagelod数据，支持投影
            Globe.IsReleaseMemOutOfView = true;//释放视景外内存
            // The memory layer holds helper features such as the mouse text, so it is made neither
            // selectable nor editable.
            Globe.MemoryLayer.Selectable = false;
            Globe.MemoryLayer.Editable = false;
            Globe.IsCADPointLoaded = true;//绘制标注时候如果要求精确定位请设置为true，绘制的时候大地是法线方向，否则绘制的时候大地是贴地的
            Globe.UseSnapping = false;//进入绘制模式的时候如果想自动吸附到模型上，请设置为true
            Globe.FlyToPointSpeed = 100000;
            Globe.FlyAroundAxisSpeed = 10;//单位：度/秒
            Globe.Skyline.LineColor = System.Drawing.Color.Yellow;
            Globe.Skyline.LineWidth = 6;
            // 远近比 Max(-1, 0.001f ~ Z )默认情况设置为-1的时候是由SDK内部控制视口的远近最佳比，不建议设置为负数之外的其他值，
            // 如果设置为(0.001f~Z)的时候系统会无视内部的设置，强制设置最低值
            Globe.UserFarNearRatio = -1;
            // 场景内模型最大观测距离（实际上是指场景内模型的最小归类距离(LOD)）
            Globe.ModelFarOverrideDist = 1000;
            // 场景内模型最小观测距离（实际上是指场景内模型的最小归类距离(LOD)，是小于0.75米！）
            Globe.ModelNearOverrideDist = 100;
            // 场景内地形最大观测距离（实际上是指场景内模型的最小归类距离(LOD)，是小于0.75米！）
            Globe.TerrainFarOverrideDist = 10000;
            // 场景内地形最小观测距离（实际上是指场景内模型的最小归类距离(LOD)，是小于0.75米！）
            Globe.TerrainNearOverrideDist = 1000;
            // 空间平面碰撞范围（内部包含了3个截头体，面向小于-75度、大于-75度、小于-90度的情况，分别自动计算有限范围内的地面和模型碰撞与自动计算全球地面碰撞范围）
            Globe.HitTestSpacePlaneRange = 10;
            Globe.UnderGroundFloor.Visible = true;
            Globe.UnderGroundFloor.IsVisibleAboveGroud = false;
            Globe.GroundOpaqueAltitude = 10000; //如果开启地下隔离面功能，必须保证视口观测大于该设置值，否则地下隔离面不会起作用
            Globe.Sun.Visible = false;

            // Double-click zoom is turned off, so a double-click does not move the camera.
            Globe.DoubleClickZoomEnable = false;

        }

        public event EventHandler<AfterAddLayerGroupEventArgs> AfterLayerGroupAddEvent;
        /// <summary>
        /// Raised by AddLayerGroupByHandle, AddLayerByHandle and AddTerrainByHandle with
        /// type-specific args; a subscriber can set ParentNode to redirect where the new handle is
        /// attached.
        /// </summary>
        public event EventHandler<AddHandleArgs> BeforeAddHandle;
        public event EventHandler<AfterAddFeatureArgs> AfterAddFeatureEvent;
        public event EventHandler<AfterAddFeatureArgs> AfterAddFeatureFolderEvent;
        /// <summary>
        /// 根据handle添加图层组
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="parentHandle"></param>
        /// <returns></returns>
        public ILayerHandle AddLayerGroupByHandle(string caption, ILayerHandle parentHandle = null, LayerFolder layerFolder = null)
        {
            // Unlike the layer and terrain variants, a null parentHandle is not replaced by the
            // root handle, so parentNode may stay null.
            ILayerHandle newLayerHandle = null;

            ITree parentNode = (parentHandle?.TreeListNode) as ITree;
            // The args carry a provisional GSOLayerGroup that holds only the caption, for
            // subscribers to inspect; the group that is actually built comes from layerFolder.
            BeforeLayerGroupHandleArgs args = new BeforeLayerGroupHandleArgs() { Data = new GSOLayerGroup() { Caption = caption } };
            BeforeAddHandle?.Invoke(this, args);
            // A parent chosen by a subscriber takes precedence over the node of parentHandle.
            parentNode = args.ParentNode ?? parentNode;

            // Without a LayerFolder, a new one is made with the same caption.
            if (layerFolder == null)
            {
                layerFolder = new LayerFolder()
                {
                    Caption = caption
                };
            }
            newLayerHandle = new LayerGroupHandle(layerFolder, this, parentNode);
            // Expands the parent so the new child is visible; skipped when there is no parent.
            parentNode?.Expend();
            // The event gets newLayerHandle.Data cast to GSOLayerGroup, which is null if Data is
            // some other type.
            AfterLayerGroupAddEvent?.Invoke(this, new AfterAddLayerGroupEventArgs(newLayerHandle.Data as GSOLayerGroup));
            return newLayerHandle;
        }


        /// <summary>
        /// 添加图层
        /// </summary>
        public ILayerHandle AddLayer(string filePath)
        {
            // Same as AddData with its defaults: attach under the root node, append a node and fly
            // to the data.
            return AddData(filePath);
        }

        /// <summary>
        /// 根据handle添加图层
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="parentHandle"></param>
        /// <returns></returns>
        public ILayerHandle AddLayerByHandle(string filePath, ILayerHandle parentHandle = null, Layer layer = null)
        {
            if (parentHandle == null)
            {
                // A missing parent falls back to the root layer handle, so parentNode is non-null
                // unless that root has no tree node.
                parentHandle = HandleManager.RootLayerHandle;
            }
            ILayerHandle newLayerHandle = null;
            ITree parentNode = (parentHandle?.TreeListNode) as ITree;
            // These args carry no Data, unlike the layer-group variant.
            BeforeLayerAddHandleArgs args = new BeforeLayerAddHandleArgs();
            BeforeAddHandle?.Invoke(this, args);
            parentNode = args.ParentNode ?? parentNode;

            if (layer == null)
            {
                layer = new Layer() { DataPath = filePath };
            }
            // The handle is built with the resolved parent node, after any redirection by a
            // subscriber.
            newLayerHandle = new LayerHandle(layer, this, parentNode);

            parentNode?.Expend();
            return newLayerHandle;
        }


        /// <summary>
        /// 添加地形
        /// </summary>
        public ILayerHandle AddTerrain(string filePath)
        {
            // Identical to AddLayer; the handler that HandleManager matches to the path decides
            // whether it loads as terrain or as a layer.
            return AddData(filePath);
        }

        /// <summary>
        /// 根据handle添加地形
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="parentHandle"></param>
        /// <returns></returns>
        public ILayerHandle AddTerrainByHandle(string filePath, ILayerHandle parentHandle = null, Terrain terrain = null)
        {
            if (parentHandle == null)
            {
                parentHandle = HandleManager.RootLayerHandle;
            }
            ILayerHandle newLayerHandle = null;
            ITree parentNode = (parentHandle?.TreeListNode) as ITree;

            BeforeTerrainAddHandleArgs args = new BeforeTerrainAddHandleArgs();
            BeforeAddHandle?.Invoke(this, args);
            parentNode = args.ParentNode ?? parentNode;

            if (terrain == null)
            {
                terrain = new Terrain() { DataPath = filePath };
            }
            // The parent node is not expanded here, unlike AddLayerByHandle.
            newLayerHandle = new TerrainHandle(terrain, this, parentNode);

            return newLayerHandle;
        }

        /// <summary>
        /// 添加模型
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public ILayerHandle AddModel(string filePath, ITree parentNode, bool flyTo)
        {
            // Places the model at the camera's longitude and latitude on the ground, clamping
            // negative ground heights to 0 (for example, a Z of -3 becomes 0).
            GSOPoint3d point3d;
            point3d = new GSOPoint3d();
            point3d.X = Globe.CameraState.Longitude;
            point3d.Y = Globe.CameraState.Latitude;
            point3d.Z = Globe.GetZ(point3d.X, point3d.Y);
            if (point3d.Z < 0) point3d.Z = 0;

            GSOGeoModel geometry = new GSOGeoModel() { FilePath = filePath };
            geometry.Position = point3d;
            GSOFeature feature = new GSOFeature();
            // Because this name is not blank, updateFeatureName keeps it and only appends a
            // number: with "我的模型2" already present the new model becomes "我的模型3", and the first
            // one becomes "我的模型1".
            feature.Name = "我的模型";
            feature.Geometry = geometry;
            var addHandle = addFeature(feature);
            // addFeature returns null when the tree has no LayerHandle destination; the failure is
            // logged and the fly-to is skipped.
            if (addHandle == null)
            {
                GarneVex.Instance.LogManager.Logger.Error("模型添加失败：" + filePath);
            }
            else
            {
                if (flyTo)
                    addHandle.FlyTo();
            }
            return addHandle;
        }

        /// <summary>
        /// The destination is the LayerHandle of the tree's DestLayerNode. If the focused node is a
        /// FeatureFolderHandle located beneath that node, the feature goes into the folder;
        /// otherwise it goes directly into the layer. The layer is saved after every add. Returns
        /// null when the feature or its geometry is missing, or when the destination is not a
        /// LayerHandle.
        /// </summary>
        public ILayerHandle addFeature(GSOFeature feature, bool autoCalcName = true)
        {
            if (feature == null || feature.Geometry == null)
                return null;
            if (autoCalcName)
            {
                // Naming runs before the feature is added, so the numbering counts only features
                // that already exist.
                updateFeatureName(feature);
            }
            LayerHandle layerHandle = (GarneVex.Instance.MainForm.TreeView.DestLayerNode.LayerHandle) as LayerHandle;

            if (layerHandle != null)
            {
                FeatureFolderHandle folderHandle = (GarneVex.Instance.MainForm.TreeView.FocusNode?.LayerHandle) as FeatureFolderHandle;
                if (folderHandle != null)
                {
                    // Climbs ancestors from the focused node; the folder counts as part of the
                    // destination layer only if some ancestor's parent equals DestLayerNode.
                    bool isLayerGroup = false;
                    var treeView = GarneVex.Instance.MainForm.TreeView;
                    var node = treeView.FocusNode;
                    while (node.ParentTreeNode != null)
                    {
                        if (node.ParentTreeNode.Equals(treeView.DestLayerNode))
                        {
                            isLayerGroup = true;
                            break;
                        }
                        node = node.ParentTreeNode;
                    }
                    if (isLayerGroup)
                    {
                        var folderFeatureHandle = folderHandle.AddFeature(feature);
                        // The save goes through the layer handle even for a folder add, since the
                        // folder lives inside that layer.
                        layerHandle.SaveLayer();
                        return folderFeatureHandle;
                    }
                    else
                    {
                        var featureHandle2 = layerHandle.AddFeature(feature);
                        layerHandle.SaveLayer();
                        return featureHandle2;
                    }
                }
                else
                {
                    var featureHandle2 = layerHandle.AddFeature(feature);
                    layerHandle.SaveLayer();
                    return featureHandle2;
                }
            }
            return null;
        }

        /// <summary>
        /// Blank names receive a word for the geometry type (anything unlisted gets "对象"). Every
        /// name, given or generated, then gets the next free number among features of the same
        /// geometry type.
        /// </summary>
        public void updateFeatureName(GSOFeature eFeature)
        {
            if (eFeature == null)
                return;
            if (string.IsNullOrWhiteSpace(eFeature.Name))
            {
                switch (eFeature.Geometry.Type)
                {
                    case EnumGeometryType.PolygonType:
                        eFeature.Name = "面";
                        break;
                    case EnumGeometryType.PondObject:
                        eFeature.Name = "水面";
                        break;
                    case EnumGeometryType.LineType:
                        eFeature.Name = "线";
                        break;
                    case EnumGeometryType.TextType:
                        eFeature.Name = "标注";
                        break;
                    case EnumGeometryType.LabelType:
                        eFeature.Name = "标签";
                        break;
                    case EnumGeometryType.ModelType:
                        eFeature.Name = "模型";
                        break;
                    case EnumGeometryType.ArrowType:
                        eFeature.Name = "箭头";
                        break;
                    case EnumGeometryType.TextTypeDynamic:
                        eFeature.Name = "动态标注";
                        break;
                    case EnumGeometryType.ModelTypeDynamic:
                    // Dynamic models and map models share one base name, so they are numbered as
                    // one series only when their geometry types also match.
                    case EnumGeometryType.MapModelType:
                        eFeature.Name = "动态模型";
                        break;
                    default:
                        eFeature.Name = "对象";
                        break;
                }
            }
            // Numbering scope is the globe's DestLayerFeatureAdd layer; if that layer is not
            // Valid, the method returns and the name stays without a number.
            var layer = GarneVex.Instance.MainForm.GlobeControl.Globe.DestLayerFeatureAdd as GSOFeatureLayer;
            if (!layer.Valid)
                return;
            GSOFeatures features = null;

            // When the focused node is a feature folder inside the destination layer, only that
            // folder's features are counted; the folder is looked up by its ID in the layer.
            // Otherwise every feature of the layer is counted.
            var data = GarneVex.Instance.MainForm.TreeView.FocusNode?.LayerHandle.Data;
            if (data is GSOFeatureFolder)
            {
                var treeView = GarneVex.Instance.MainForm.TreeView;
                var node = treeView.FocusNode;
                while (node.ParentTreeNode != null)
                {
                    if (node.ParentTreeNode.Equals(treeView.DestLayerNode))
                    {
                        features = (layer.GetFeatureByID((data as GSOFeatureFolder).ID) as GSOFeatureFolder).Features;
                        break;
                    }
                    node = node.ParentTreeNode;
                }
            }
            if (features == null)
            {
                features = layer.GetAllFeatures();
            }

            // Example: with siblings "线1" and "线3", the maximum is 3, so a new blank-named line
            // becomes "线4"; with no siblings it becomes "线1".
            var featureNum = getFeatureNameNumFromSameType(features, eFeature);
            featureNum++;
            eFeature.Name += featureNum.ToString();
        }

        /// <summary>
        /// Returns the highest numeric suffix among features that have the same feature type and
        /// geometry type as destFeature and whose name starts with its name, skipping destFeature
        /// itself as judged by EqualsTX. Returns 0 for a null list or when nothing matches.
        /// </summary>
        public int getFeatureNameNumFromSameType(GSOFeatures features, GSOFeature destFeature, bool isCompareChildren = false)
        {
            var name = destFeature.Name;
            var maxNum = 0;
            if (features != null)
            {
                for (int i = 0; i < features.Length; i++)
                {
                    var feature = features[i];
                    if (feature == null || feature.Geometry == null)
                        continue;
                    if (feature.Type == EnumFeatureType.FeatureTypeFeature
                        && !SceneControlUtility.EqualsTX(feature, destFeature)
                        && feature.Geometry.Type == destFeature.Geometry.Type)//要素
                    {
                        if (feature.Name.StartsWith(name))
                        {
                            // A name equal to the base leaves an empty suffix and a name like "线段"
                            // leaves "段"; both fail TryParse and are ignored.
                            var suffix = feature.Name.Replace(name, "");
                            if (int.TryParse(suffix, out int suffixNum))
                            {
                                if (suffixNum > maxNum)
                                {
                                    maxNum = suffixNum;
                                }
                            }
                        }
                    }
                    else if (isCompareChildren && feature.Type == EnumFeatureType.FeatureTypeFolder)//要素夹
                    {
                        var folderMaxNum = getFeatureNameNumFromSameType((feature as GSOFeatureFolder).Features, destFeature, isCompareChildren);
                        if (folderMaxNum > maxNum)
                        {
                            maxNum = folderMaxNum;
                        }
                    }
                }
            }
            return maxNum;
        }

        #region 拖拽事件

        public virtual void InitEvent()
        {
            // Each call creates a new EventManager for this control and registers three handlers;
            // Load calls it once, after Init.
            EventMgr = new EventManager(this);
            EventMgr.RegisterEvent(EventTypeEnum.DragEnter, LayerDragEnter);
            EventMgr.RegisterEvent(EventTypeEnum.DragDrop, LayerDragDrop);
            EventMgr.RegisterEvent(EventTypeEnum.FeatureAdd, FeatureAdd);
        }

        /// <summary>
        /// Builds a FeatureHandle for the added feature under the destination layer's tree node;
        /// returns false when that layer has no tree node.
        /// </summary>
        private bool FeatureAdd(EventInfo arg)
        {
            GSOFeature feature = ((AfterAddFeatureArgs)arg.Args).Feature;
            ILayerHandle destLayerHandle = ((AfterAddFeatureArgs)arg.Args).DestAddLayer;
            ITree parentNode = (destLayerHandle?.TreeListNode) as ITree;
            if (parentNode != null)
            {
                new FeatureHandle(feature, this, parentNode, true, true);
                return true;
            }
            return false;
        }

        public EventManager EventMgr { get; private set; }

        /// <summary>
        /// A single dropped file gets the Link effect only when its lowercased extension is in
        /// supportDataExt or supportModelExt. Folders and unsupported files get None and a message
        /// in the output window, and several files get Link without any checks. Always returns
        /// true.
        /// </summary>
        private bool LayerDragEnter(EventInfo arg)
        {
            DragEventArgs arg2 = arg.Args as DragEventArgs;
            if (arg2.Data.GetDataPresent(DataFormats.FileDrop))
            {
                System.Array aryFiles = (System.Array)(arg2.Data.GetData(DataFormats.FileDrop));
                if (aryFiles != null && aryFiles.Length == 1)
                {


                    foreach (var item in aryFiles)
                    {
                        var filePath = item?.ToString();
                        if (!string.IsNullOrEmpty(filePath))
                        {
                            FileInfo fileInfo = new FileInfo(filePath);
                            if ((fileInfo.Attributes & FileAttributes.Directory) != 0)
                            {
                                arg2.Effect = DragDropEffects.None;
                                GarneVex.Instance.MainForm.Output($"不支持加载文件夹");
                                break;
                            }

                            var ext = Path.GetExtension(filePath).ToLower();
                            if (HandleManager.supportDataExt.Contains(ext.ToLower())
                                || HandleManager.supportModelExt.Contains(ext.ToLower()))
                            {
                                arg2.Effect = DragDropEffects.Link;
                            }
                            else
                            {
                                arg2.Effect = DragDropEffects.None;
                                GarneVex.Instance.MainForm.Output($"不支持加载文件 {filePath}");
                                break;
                            }
                        }
                        else
                        {
                            arg2.Effect = DragDropEffects.None;
                            break;
                        }
                    }
                }
                else if (aryFiles != null && aryFiles.Length > 1)
                {
                    arg2.Effect = DragDropEffects.Link;
                }
            }
            return true;
        }
        /// <summary>
        /// Loading is queued with BeginInvoke, so the drop event returns before the data loads.
        /// Files are loaded only when exactly one was dropped.
        /// </summary>
        private bool LayerDragDrop(EventInfo arg)
        {
            DragEventArgs arg2 = arg.Args as DragEventArgs;
            System.Array aryFiles = (System.Array)(arg2.Data.GetData(DataFormats.FileDrop));
            if (aryFiles != null)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (aryFiles.Length == 1)
                    {
                        foreach (var item in aryFiles)
                        {
                            var filePath = item?.ToString();
                            string ext = Path.GetExtension(filePath).ToLower();
                            // A dropped ".lrc" file loads without moving the camera; every other
                            // extension flies to the new data.
                            if(ext.Equals(".lrc"))
                                AddData(filePath, flyTo: false);
                            else
                                AddData(filePath);
                        }
                        return;
                    }
                }));
            }



            return true;
        }
        #endregion

        public FeatureExtension FeatureExtension { get => _featureExtension; }

        /// <summary>
        /// 显示跟随鼠标文字
        /// </summary>
        /// <param name="text"></param>
        public void SetMouseText(string text)
        {
            // The previous mouse-text feature is always deleted first. An empty string only
            // removes it; any other text replaces it with white 12-point screen text anchored
            // top-left in the memory layer. Refresh then redraws the control.
            if (feature_MouseText != null)
            {
                feature_MouseText.Delete();
            }
            if (text != "")
            {
                overlayText = new GSOGeoScreenText();
                GSOTextStyle style = new GSOTextStyle();
                style.ForeColor = Color.White;
                style.FontSize = 12;
                overlayText.TextStyle = style;
                overlayText.Align = EnumAlign.EnumAlignLeftTop;
                overlayText.Name = "ScreenText";
                overlayText.SetOffset(0, 0);
                overlayText.Text = text;
                feature_MouseText = new GSOFeature();
                feature_MouseText.Geometry = overlayText;
                Globe.MemoryLayer.AddFeature(feature_MouseText);
            }
            this.Refresh();
        }

        /// <summary>
        /// 获取跟随鼠标文字
        /// </summary>
        public string GetMouseText()
        {
            // Returns null until the first call to SetMouseText with non-empty text.
            if (overlayText != null)
            {
                return overlayText.Text;
            }
            return null;
        }

        /// <summary>
        /// Raised by OnAfterCreateHnadle with a null sender, after every CreateHandle call that has
        /// a HandleKey.
        /// </summary>
        public event EventHandler<AfterCreateHandleArgs> AfterCreateLayerHandle;

        #region AddLayerToGlobe         //path,克隆islayer,appendnode,node->layerhandle加入globe->void    

        /// <summary>
        /// 添加图层
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="appendNode">是否增加节点</param>
        /// <param name="parentNode">父节点</param>
        /// <param name="flyTo"></param>
        /// <returns></returns>
        public ILayerHandle AddLayerToGlobe<T>(string filePath, bool appendNode, ITree parentNode, bool flyTo)
        {
            // T is used only for its type name, stored as HandleKey, which CreateHandle passes to
            // HandleManager.GetHandleType to choose the handle class. A duplicate path shows a
            // warning and returns null. parentNode must not be null, because it is expanded
            // without a check.
            if (IsLayerExist(filePath))
            {
                GarneVex.Instance.MainForm.ShowWarningMessageBox("请勿重复添加");
                return null;
            }

            Layer layer = new Layer();
            layer.DataPath = filePath;
            layer.AppendNode = appendNode;
            layer.HandleKey = typeof(T).Name;
            layer.FlyTo = flyTo;
            layer.Visible = true;
            // RefreshNode is set for layers only; the terrain variant leaves it at its default.
            layer.RefreshNode = true;

            var handle = CreateHandle(layer, parentNode);
            parentNode.Expend();
            return handle;
        }

        /// <summary>
        /// 添加地形
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="appendNode">是否增加节点</param>
        /// <param name="parentNode">父节点</param>
        /// <param name="flyTo"></param>
        /// <returns></returns>
        public ILayerHandle AddTerrainToGlobe<T>(string filePath, bool appendNode, ITree parentNode, bool flyTo)
        {
            // Same flow as AddLayerToGlobe, except the duplicate check looks only at terrains.
            if (IsTerrainExist(filePath))
            {
                GarneVex.Instance.MainForm.ShowWarningMessageBox("请勿重复添加");
                return null;
            }

            var terrain = new Terrain();
            terrain.DataPath = filePath;
            terrain.AppendNode = appendNode;
            terrain.HandleKey = typeof(T).Name;
            terrain.FlyTo = flyTo;
            terrain.Visible = true;

            var handle = CreateHandle(terrain, parentNode);
            parentNode.Expend();
            return handle;
        }

        #endregion

        #region CreateHandle       //Glayer,主视景树view->Layerhandle   

        public ILayerHandle CreateHandle(GlobeLayer globeLayer, ITree parentNode)
        {
            // An empty HandleKey returns null and raises no event. Otherwise the event is raised
            // with whatever GetHandleType returned, which may be null.
            if (string.IsNullOrEmpty(globeLayer.HandleKey))
            {
                return null;
            }
            ILayerHandle handle = HandleManager.GetHandleType(globeLayer.HandleKey, globeLayer, this, parentNode);
            OnAfterCreateHnadle(handle);
            return handle;
        }

        /// <summary>
        /// 创建Handle
        /// </summary>
        /// <returns></returns>
        public void OnAfterCreateHnadle(ILayerHandle handle)
        {
            AfterCreateLayerHandle?.Invoke(null, new AfterCreateHandleArgs() { layerHandle = handle });
        }

        #endregion

        /// <summary>
        /// 图层、地形是否存在
        /// </summary>
        public bool IsDataExist(string filePath)
        {
            // True when the path matches any layer or any terrain, including ones nested in
            // groups.
            return IsLayerExist(filePath) || IsTerrainExist(filePath) ? true : false;
        }

        /// <summary>
        /// 判断图层是否重复
        /// </summary>
        /// <param name="filePath">图层路径</param>
        public bool IsLayerExist(string filePath)
        {
            // Walks the top-level layers, recursing into groups, and returns true at the first
            // layer whose Name matches filePath according to isSameName.
            bool isRepetition = false;
            for (int i = 0; i < Globe.Layers.Count; i++)
            {
                GSOLayer layer = Globe.Layers[i];
                if (layer is GSOLayerGroup)
                {
                    isRepetition = IsLayerExist(layer as GSOLayerGroup, filePath);
                }
                else
                {
                    isRepetition = isSameName(layer.Name, filePath);
                }
                if (isRepetition)
                {
                    return true;
                }
            }
            return isRepetition;
        }

        /// <summary>
        /// Recursive helper for nested layer groups; it stops at the first match, so deeper groups
        /// are searched only while nothing has matched yet.
        /// </summary>
        public bool IsLayerExist(GSOLayerGroup layerGroup, string filePath)
        {
            bool isRepetition = false;
            for (int i = 0; i < layerGroup.Count; i++)
            {
                var layer = layerGroup[i];
                if (layer is GSOLayerGroup)
                {
                    isRepetition = IsLayerExist(layer as GSOLayerGroup, filePath);
                }
                else
                {
                    isRepetition = isSameName(layer.Name, filePath);
                }
                if (isRepetition)
                {
                    return true;
                }
            }
            return isRepetition;
        }

        /// <summary>
        /// 判断地形是否重复
        /// </summary>
        /// <param name="filePath">地形路径</param>
        public bool IsTerrainExist(string filePath)
        {
            // Terrain counterpart of IsLayerExist; isSameName gives the same result in either
            // argument order, so the swapped order here does not change the result.
            bool isRepetition = false;
            for (int i = 0; i < Globe.Terrains.Count; i++)
            {
                GSOTerrain terrain = Globe.Terrains[i];
                if (terrain is GSOTerrainGroup)
                {
                    isRepetition = IsTerrainExist(terrain as GSOTerrainGroup, filePath);
                }
                else
                {
                    isRepetition = isSameName(filePath, terrain.Name);
                }
                if (isRepetition)
                {
                    return true;
                }
            }
            return isRepetition;
        }

        public bool IsTerrainExist(GSOTerrainGroup terrainGroup, string filePath)
        {
            bool isRepetition = false;
            for (int i = 0; i < terrainGroup.Count; i++)
            {
                GSOTerrain terrain = terrainGroup[i];
                if (terrain is GSOTerrainGroup)
                {
                    isRepetition = IsTerrainExist(terrain as GSOTerrainGroup, filePath);
                }
                else
                {
                    isRepetition = isSameName(terrain.Name, filePath);
                }
                if (isRepetition)
                {
                    return true;
                }
            }
            return isRepetition;
        }

        /// <summary>
        /// Blank input on either side means no match. The names are first compared with backslashes
        /// turned into forward slashes, case-sensitively. If they differ and both files exist,
        /// their full paths are compared, so "data\a.kml" and "C:/work/data/a.kml" match when the
        /// working directory is C:/work.
        /// </summary>
        public bool isSameName(string srcLayerName, string destLayerName)
        {
            if (string.IsNullOrWhiteSpace(srcLayerName) || string.IsNullOrWhiteSpace(destLayerName))
                return false;
            var isSameName = srcLayerName.Replace("\\", "/") == destLayerName.Replace("\\", "/");
            if (!isSameName && File.Exists(srcLayerName) && File.Exists(destLayerName))
            {
                srcLayerName = new FileInfo(srcLayerName).FullName;
                destLayerName = new FileInfo(destLayerName).FullName;
                isSameName = srcLayerName.Replace("\\", "/") == destLayerName.Replace("\\", "/");
            }
            return isSameName;
        }

        /// <summary>
        /// 是否是tif地形
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool IsTifTerrain(string path)
        {
            // The ".gtt" extension is matched case-sensitively and counts as terrain without
            // opening the file. Any other path is opened as a raster dataset and counts only with
            // exactly one band; a path that does not open as a raster gives false. The data
            // sources are removed afterward.
            if (Path.GetExtension(path).Equals(".gtt"))
            {
                return true;
            }
            GeoScene.Engine.GSODataManager dataMananager = new GeoScene.Engine.GSODataManager();
            GeoScene.Engine.GSORasterDataset dataSet = dataMananager.AddFileDataset(path) as GeoScene.Engine.GSORasterDataset;
            var result = dataSet?.BandCount == 1;
            dataMananager.RemoveAllDataSources();
            return result;
        }

        /// <summary>
        /// 创建临时图层
        /// </summary>
        /// <returns></returns>
        public GSOLayer CreateTempLayer()
        {
            // A new GUID file name makes each temporary KML path unique under TempLayerDirPath, so
            // repeated calls never collide.
            string tempLayerPath = Path.Combine(ConfigPath.TempLayerDirPath, Guid.NewGuid() + ".kml");
            GSOLayer tempLayer = Globe.Layers.Add(tempLayerPath);
            return tempLayer;
        }

        /// <summary>
        /// 删除临时图层
        /// </summary>
        /// <param name="tempLayer"></param>
        /// <returns></returns>
        public bool DeleteTempLayer(GSOLayer tempLayer)
        {
            // Treats tempLayer.Name as the file path; the file is deleted only if it exists, then
            // the layer and its dataset are removed and the result of that removal is returned.
            if (File.Exists(tempLayer.Name))
            {
                File.Delete(tempLayer.Name);
            }
            return Globe.Layers.RemoveLayerAndDataset(tempLayer);
        }

        /// <summary>
        /// 移除数据
        /// </summary>
        /// <param name="dataPath"></param>
        public void RemoveData(string dataPath)
        {
            // Finds the handle through the tree by its data path; nothing happens when no handle
            // matches.
            var handle = GarneVex.Instance.MainForm.TreeView.GetLayerHandleByDataPath(dataPath);
            if (handle == null)
                return;
            handle.Remove();
        }

        /// <summary>
        /// Forwards to the workspace manager; every AddData overload calls it after a successful
        /// add.
        /// </summary>
        public void SetWorKSpaceStatusEdit()
        {
            GarneVex.Instance.MainForm.WorkSpaceMgr.SetWorKSpaceStatusEdit();
        }


        #region AddData                  //拖拽->data过滤->services

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        public ILayerHandle AddData(string path, ITree parentNode = null, bool appendNode = true, bool flyTo = true)
        {
            // The handler type is the first entry HandleManager.GetDataHandleByPath returns for
            // the path. A new instance of that type is configured and its Excute run; only on
            // success does AddToGlobe create the handle. An empty path or an unmatched path
            // returns null and leaves the workspace unchanged.
            ILayerHandle handle = null;
            parentNode = parentNode ?? GarneVex.Instance.MainForm.TreeView.RootLayerNode as ITree;
            if (!string.IsNullOrEmpty(path))
            {
                var list = HandleManager.GetDataHandleByPath(path);
                var firstDataType = list.FirstOrDefault();
                if (firstDataType != null)
                {
                    var type = firstDataType.GetType();
                    // A new instance is created so that the entry from HandleManager's list is not
                    // configured by this call.
                    IDataHandle dataHandle = Activator.CreateInstance(type) as IDataHandle;

                    dataHandle.FilePath = path;
                    dataHandle.GlobeControl = this;
                    dataHandle.ParentNode = parentNode;
                    dataHandle.AppendNode = appendNode;
                    dataHandle.FlyTo = flyTo;
                    if (dataHandle.Excute())
                        handle = dataHandle.AddToGlobe(parentNode, appendNode, flyTo);
                }
            }
            // A new handle's tree node is moved to index 0, so the latest data appears at the top
            // of its parent.
            handle?.TreeListNode?.SetNodeIndex(0);
            if (handle != null)
            {
                SetWorKSpaceStatusEdit();
            }
            return handle;
        }

        public ILayerHandle AddData(GlobeLayer globeLayer, ITree parentNode = null)
        {
            string path = globeLayer.DataPath;
            ILayerHandle handle = null;
            parentNode = parentNode ?? GarneVex.Instance.MainForm.TreeView.RootLayerNode as ITree;

            if (!string.IsNullOrEmpty(path))
            {
                var list = HandleManager.GetDataHandleByPath(path);
                var firstDataType = list.FirstOrDefault();
                if (firstDataType == null)
                    return null;
                // A path with no matching handler returns null.
                // ParentNode, AppendNode and FlyTo are set on the handler from the list,
                // not on the new instance that runs Excute.
                var type = firstDataType.GetType();
                IDataHandle dataHandle = Activator.CreateInstance(type) as IDataHandle;
                dataHandle.FilePath = path;
                dataHandle.GlobeControl = this;
                firstDataType.ParentNode = parentNode;
                firstDataType.AppendNode = globeLayer.AppendNode;
                firstDataType.FlyTo = globeLayer.FlyTo;
                if (dataHandle.Excute())
                {
                    // A registered HandleKey lets CreateHandle build the handle from the saved
                    // GlobeLayer; otherwise the data handler's AddToGlobe decides. No duplicate
                    // check is made in this overload.
                    if (!string.IsNullOrEmpty(globeLayer.HandleKey) && HandleManager.IsExistHandleType(globeLayer.HandleKey))
                        handle = CreateHandle(globeLayer, parentNode);
                    else
                        handle = dataHandle.AddToGlobe(parentNode, globeLayer.AppendNode, globeLayer.FlyTo);
                }
            }
            handle?.TreeListNode?.SetNodeIndex(0);
            if (handle != null)
            {
                SetWorKSpaceStatusEdit();
            }
            return handle;
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        public ILayerHandle AddData<T>(string path, ITree parentNode = null, bool appendNode = true, bool flyTo = true) where T : IDataHandle
        {
            ILayerHandle handle = null;
            parentNode = parentNode ?? GarneVex.Instance.MainForm.TreeView.RootLayerNode as ITree;
            // T is created directly instead of being looked up by path, so T needs a public
            // parameterless constructor; the null check matters only for reference types.
            T dataType = Activator.CreateInstance<T>();
            if (dataType != null)
            {
                dataType.GlobeControl = this;
                dataType.FilePath = path;
                dataType.ParentNode = parentNode;
                dataType.AppendNode = appendNode;
                dataType.FlyTo = flyTo;
                if (dataType.Excute())
                    handle = dataType.AddToGlobe(parentNode, appendNode, flyTo);
            }
            handle?.TreeListNode?.SetNodeIndex(0);
            if (handle != null)
            {
                SetWorKSpaceStatusEdit();
            }
            return handle;
        }

        /// <summary>
        /// Checks for duplicate layers and duplicate terrains before loading. The handle U is built
        /// by reflection with the arguments (GlobeLayer, SceneControl, ITree), so U must have a
        /// matching constructor or CreateInstance throws.
        /// </summary>
        public ILayerHandle AddData<U>(GlobeLayer globeLayer, ITree parentNode = null) where U : ILayerHandle
        {
            string path = globeLayer.DataPath;
            if (IsLayerExist(path))
            {
                GarneVex.Instance.MainForm.ShowWarningMessageBox("请勿重复添加");
                return null;
            }
            if (IsTerrainExist(path))
            {
                GarneVex.Instance.MainForm.ShowWarningMessageBox("请勿重复添加");
                return null;
            }

            ILayerHandle handle = null;
            parentNode = parentNode ?? GarneVex.Instance.MainForm.TreeView.RootLayerNode as ITree;
            if (!string.IsNullOrEmpty(path))
            {
                var list = HandleManager.GetDataHandleByPath(path);
                var firstDataType = list.FirstOrDefault();
                if (firstDataType == null)
                    return null;
                var type = firstDataType.GetType();
                IDataHandle dataHandle = Activator.CreateInstance(type) as IDataHandle;
                dataHandle.FilePath = path;
                dataHandle.GlobeControl = this;
                dataHandle.ParentNode = parentNode;
                dataHandle.AppendNode = globeLayer.AppendNode;
                dataHandle.FlyTo = globeLayer.FlyTo;
                if (dataHandle.Excute())
                    handle = Activator.CreateInstance(typeof(U), globeLayer, this, parentNode) as ILayerHandle;
            }
            handle?.TreeListNode?.SetNodeIndex(0);
            if (handle != null)
            {
                SetWorKSpaceStatusEdit();
            }
            return handle;
        }

        /// <summary>
        /// T is the layer-handle type and U the data-handler type; no duplicate check is made, and
        /// U is configured directly from globeLayer before its Excute runs.
        /// </summary>
        public ILayerHandle AddData<T, U>(GlobeLayer globeLayer, ITree parentNode = null) where T : ILayerHandle where U : IDataHandle
        {
            ILayerHandle handle = null;
            parentNode = parentNode ?? GarneVex.Instance.MainForm.TreeView.RootLayerNode as ITree;
            U dataType = Activator.CreateInstance<U>();
            dataType.FilePath = globeLayer.DataPath;
            dataType.ParentNode = parentNode;
            dataType.AppendNode = globeLayer.AppendNode;
            dataType.FlyTo = globeLayer.FlyTo;
            if (dataType.Excute())
            {
                handle = Activator.CreateInstance(typeof(T), globeLayer, this, parentNode) as ILayerHandle;
            }
            handle?.TreeListNode?.SetNodeIndex(0);

            if (handle != null)
            {
                SetWorKSpaceStatusEdit();
            }
            return handle;
        }

        #endregion
        #region LogoImage

        public Image LogoImage { get; set; }
        /// <summary>
        /// Reports the HUD button's own Visible flag, which SetGlobeLogoVisible and failed image
        /// conversions change.
        /// </summary>
        public bool LogoImageVisible { get { return g_logoImage.Visible; } }

        /// <summary>
        /// 添加一个GlobeOverLayer
        /// </summary>
        /// <param name="minOpaque">视口高度比（0,1）</param>
        /// <param name="maxOpaque">视口高度比（0,1）</param>
        public void AddGlobeButtonLogo(float minOpaque, float maxOpaque, double dX, double dY, EnumAlign align)
        {
            // The button has a fixed size of 220 by 64 units, keeps its alignment and offset, and
            // is added to the globe's HUD under the name "logoImage".
            g_logoImage.Align = align;
            g_logoImage.SetOffset(dX, dY);
            g_logoImage.MinOpaque = minOpaque;
            g_logoImage.MaxOpaque = maxOpaque;
            g_logoImage.HeightFixed = true;
            g_logoImage.WidthFixed = true;
            g_logoImage.IsRectVisible = false;
            g_logoImage.Name = "logoImage";
            g_logoImage.Width = 220f;
            g_logoImage.Height = 64f;
            g_logoImage.NaviMouseEnable = true;
            Globe.AddHudControl(g_logoImage);
        }

        /// <summary>
        /// 替换默认图片使用Image
        /// </summary>
        /// <param name="image"></param>
        public void SetGlobeLogo(Image image)
        {
            // A null image clears the button's image but leaves it visible. An image that
            // ImgHelper cannot turn into bytes hides the button, and LogoImage still keeps that
            // image.
            LogoImage = image;
            if (image != null)
            {
                byte[] imageData = ImgHelper.GetByteByImage(image);
                if (imageData != null)
                {
                    g_logoImage.SetImageData(imageData);
                }
                else
                {
                    g_logoImage.Visible = false;
                }
            }
            else
            {
                g_logoImage.SetImage(null);
            }
        }

        /// <summary>
        /// 替换默认图片使用Base64图片
        /// </summary>
        /// <param name="imageBase64"></param>
        public void SetGlobeLogoBase64(string imageBase64)
        {
            // An empty string clears both the button image and LogoImage; otherwise the decoded
            // image is applied as in SetGlobeLogo.
            if (!string.IsNullOrEmpty(imageBase64))
            {
                var image = ImgHelper.Base64ToImage(imageBase64);
                LogoImage = image;
                byte[] imageData = ImgHelper.GetByteByImage(image);
                if (imageData != null)
                {
                    g_logoImage.SetImageData(imageData);
                }
                else
                {
                    g_logoImage.Visible = false;
                }
            }
            else
            {
                g_logoImage.SetImage(null);
                LogoImage = null;
            }
        }

        /// <summary>
        /// 显示/隐藏logo
        /// </summary>
        /// <param name="visible"></param>
        public void SetGlobeLogoVisible(bool visible)
        {
            // Globe?.Refresh redraws at once so the change shows without waiting for the next
            // frame.
            g_logoImage.Visible = visible;
            Globe?.Refresh();
        }

        /// <summary>
        /// 移除GlobeOverLayer
        /// </summary>
        public void RemoveGlobeButtonLogo()
        {
            // Removal is by the name set in AddGlobeButtonLogo, so it finds nothing if the button
            // was never added.
            Globe.RemoveHudControlByName(g_logoImage.Name);
        }

        /// <summary>
        /// 设置成默认的logo
        /// </summary>
        public void SetDefaultLogo()
        {
            // Reapplies GlobeLogo through SetGlobeLogo; a null GlobeLogo clears the image.
            SetGlobeLogo(GlobeLogo);
        }

        public void ForceRefresh()
        {
            // Moves the camera's latitude by 1e-8 degrees and flies there, so the globe redraws
            // with a view that is virtually unchanged. Repeated calls add up, shifting 1e-8
            // degrees each time.
            var camera = Globe.CameraState;
            camera.Latitude += 0.00000001;
            Globe.FlyToCameraState(camera);
        }

        /// <summary>
        /// Maps each action's string key to its KeyAction; the key is what UnRegisterKeyAction
        /// later removes.
        /// </summary>
        Dictionary<string, KeyAction> KeyActions = new Dictionary<string, KeyAction>();

        public string RegisterKeyAction(Keys f12, KeyAction keyAction)
        {
            // Registers keyAction under its own Key; a key already present throws
            // ArgumentException.
            if (KeyActions.Keys.Contains(keyAction.Key))
            {
                throw new ArgumentException("Action的Key不能重复");
            }
            KeyActions.Add(keyAction.Key, keyAction);
            return keyAction.Key;
        }

        public string RegisterKeyAction(string key, Keys keyCode, Action<PreviewKeyDownEventArgs> act)
        {
            if (KeyActions.Keys.Contains(key))
            {
                throw new ArgumentException("Action的Key不能重复");
            }
            // Registers an action that fires only when neither Ctrl nor Shift is held.
            KeyActions.Add(key, new KeyAction() { Action = act, Control = false, Shift = false, Key = key, KeyCode = keyCode });
            return key;
        }

        public string RegisterKeyAction(Keys keyCode, Action<PreviewKeyDownEventArgs> act)
        {
            // No pre-check is made here; Dictionary.Add itself throws ArgumentException if
            // action.Key is already registered.
            var action = new KeyAction() { Action = act, Control = false, Shift = false, KeyCode = keyCode };
            KeyActions.Add(action.Key, action);
            return action.Key;
        }

        public string RegisterKeyAction(string key, Keys keyCode, bool control, bool shift, Action<PreviewKeyDownEventArgs> act)
        {
            if (KeyActions.Keys.Contains(key))
            {
                throw new ArgumentException("Action的Key不能重复");
            }
            // A key already present throws ArgumentException before anything is added.
            KeyActions.Add(key, new KeyAction() { Action = act, Control = control, Shift = shift, Key = key, KeyCode = keyCode });
            return key;
        }

        public string RegisterKeyAction(Keys keyCode, bool control, bool shift, Action<PreviewKeyDownEventArgs> act)
        {
            // Same as the keyless overload above, but with explicit Ctrl and Shift requirements.
            var action = new KeyAction() { Action = act, Control = control, Shift = shift, KeyCode = keyCode };
            KeyActions.Add(action.Key, action);
            return action.Key;
        }

        public void UnRegisterKeyAction(string key)
        {
            // Removing a key that is not registered does nothing and does not throw.
            KeyActions.Remove(key);
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // An action matches only when its Ctrl flag, Shift flag and key code all equal the
            // event's; Alt is not compared. For example, an action registered for Ctrl+S with
            // shift false fires for Ctrl+S but not for Ctrl+Shift+S.
            var actions = KeyActions.Values?.Where(o => o.Control == e.Control && o.Shift == e.Shift && o.KeyCode == e.KeyCode)?.ToList();
            if (actions != null && actions.Count > 0)
            {
                // Every matching action runs, in dictionary order, and the base handler is
                // skipped. The base handler runs only when no action matches.
                foreach (var ac in actions)
                {
                    ac.Action?.Invoke(e);
                }
            }
            else
            {
                base.OnPreviewKeyDown(e);
            }
        }

        /// <summary>
        /// Alternates the direction of RefreshMouse, so successive calls move the cursor by (+1,+1)
        /// and then (-1,-1), and every second call leaves it where it started.
        /// </summary>
        bool add = false;
        public void RefreshMouse()
        {
            // Uses the screen position of the system cursor, so the whole pointer moves even when
            // it is outside this control.
            var pt = System.Windows.Forms.Cursor.Position;
            if (add)
            {
                System.Windows.Forms.Cursor.Position = new System.Drawing.Point(pt.X - 1, pt.Y - 1);
                add = false;
            }
            else
            {
                System.Windows.Forms.Cursor.Position = new System.Drawing.Point(pt.X + 1, pt.Y + 1);
                add = true;
            }
        }
        #endregion
    }
}
