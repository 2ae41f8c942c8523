/*
 * Adds a second globe shown next to the main one, with its own layer tree kept in a
 * Globe2Workspace.tpz file inside a folder named after the workspace, and mirrors the camera and a
 * cursor image between the two globes. The constructor subscribes to workspace and form events.
 * Before a workspace opens, the second globe is cleared. After it opens, RefreshTreeNode rebuilds
 * the tree, or isChangeWorkSpace defers that rebuild when the second tree view does not exist yet.
 * Run toggles MainFormType: entering double mode rebuilds the tree if needed, copies the main
 * camera and attaches the sync handlers through InitGlobeEvent(true), while leaving it detaches
 * them and writes rootLayerFolder to the file, as saving the workspace and changing the form type
 * also do. rootLayerFolder, the file path, the flag and the shared cursor image are the state
 * these handlers share.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Globe;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Forms;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using DalnoLin.Core;
using DalnoLin.Core.Entity.EventArgs;
using DalnoLin.Core.WorkSpace;
using DalnoLin.Frame;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("双屏对比", "双屏对比")]
    public class OnDoubleGlobeCtrlAction : _CtrlAction
    {
        /// <summary>
        /// HUD image drawn as a copy of the cursor on the globe the mouse is not over; one instance
        /// serves both directions and is rebuilt on each mouse enter when the target globe has no
        /// "Cursor" control.
        /// </summary>
        private GeoScene.Globe.GSOHudButton image;

        /// <summary>
        /// Root group of the second globe's tree; it is null until RefreshTreeNode runs, and while
        /// it is null nothing is written to the file.
        /// </summary>
        private LayerFolder rootLayerFolder;

        /// <summary>
        /// 双屏联动地球工作空间文件路径
        /// </summary>
        private string globe2WorkspaceFilePath = string.Empty;

        /// <summary>
        /// 工作空间是否发生了更改
        /// </summary>
        private bool isChangeWorkSpace = false;

        /// <summary>
        /// 双屏联动
        /// </summary>
        public OnDoubleGlobeCtrlAction()
        {
            //保存工作空间之后联动第二个地球
            Main.WorkSpaceMgr.AfterSaveProject += WorkSpaceMgr_AfterSaveProject;
            //工作空间打开之后加载第一个空间的图层
            Main.WorkSpaceMgr.AfterOpenProject += WorkSpaceMgr_AfterOpenProject;

            //工作空间打开之前
            Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;

            //窗体加载完成
            Main.DoubleGlobeControl.Load += DoubleGlobeControlOnLoad;

            //窗体类型改变事件
            Main.MainFormTypeChanged += Main_MainFormTypeChanged;

            //窗体加载完成
            Main.FormLoaded += Main_FormLoaded;
        }


        /// <summary>
        /// 窗体加载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_FormLoaded(object sender, EventArgs e)
        {
            //注册图层数据样式，用于XML 节点必须值。
            HandleManager.RegisterHandleTypes<DoubleLayerHandle>();
            HandleManager.RegisterHandleTypes<DoubleTerrainHandle>();
        }

        /// <summary>
        /// 窗体类型改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_MainFormTypeChanged(object sender, EventArgs e)
        {
            // Detaches the camera and cursor sync handlers, then writes the second globe's layers
            // to the file when a root folder exists.
            InitGlobeEvent(false);

            // For a WorkPath of Work\City.ext this gives Work\City\Globe2Workspace.tpz; the same
            // path is rebuilt in every handler that reads or writes the file.
            globe2WorkspaceFilePath = Path.Combine(Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath), "Globe2Workspace.tpz");

            var globe2Workspace = new GlobeLayers();
            if (rootLayerFolder != null)
            {
                globe2Workspace.LayerFolder = rootLayerFolder;
                XmlHelper.WriteXml(globe2Workspace, globe2WorkspaceFilePath);
            }
            RefreshStatus();
        }

        /// <summary>
        /// 第二个窗体加载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoubleGlobeControlOnLoad(object sender, EventArgs e)
        {
            // The second globe's display settings are applied once, when its control loads.
            InitGlobe2();
        }

        /// <summary>
        /// 工作空间打开之前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            //删除第二个地球的图层节点加载到第二个地球
            if (Main.DoubleTreeView != null)
            {
                // Tree nodes are removed before the pits, layers, terrains and selection of the
                // second globe are cleared, so the next workspace starts that globe empty; nothing
                // happens when the second tree view does not exist.
                foreach (ITreeNode treeNode in Main.DoubleTreeView.RootLayerNode.ChildNodes)
                {
                    treeNode.LayerHandle.TreeListNode.Remove();
                }
                Main.DoubleTreeView.RootLayerNode.Remove();
                Main.DoubleGlobeControl.Globe.RemoveAllPits();
                Main.DoubleGlobeControl.Globe.Layers.RemoveAll();
                Main.DoubleGlobeControl.Globe.Terrains.RemoveAll();
                Main.DoubleGlobeControl.Globe.ClearSelection();
                Main.DoubleGlobeControl.Refresh();
            }
        }

        /// <summary>
        /// 工作空间打开之后加载第一个空间的图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkSpaceMgr_AfterOpenProject(object sender, EventArgs e)
        {
            //第二个地球的工作空间
            globe2WorkspaceFilePath = Path.Combine(Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath), "Globe2Workspace.tpz");
            // When the second tree view is present, the tree is rebuilt at once; otherwise the
            // flag makes the next Run into double mode rebuild it.
            if (Main.DoubleTreeView != null)
            {
                RefreshTreeNode();
                isChangeWorkSpace = false;
            }
            else
            {
                //工作空间是否发生了更改
                isChangeWorkSpace = true;
            }
        }

        /// <summary>
        /// 保存工作空间之后联动第二个地球
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void WorkSpaceMgr_AfterSaveProject(object sender, WorkSpaceEventArgs args)
        {
            globe2WorkspaceFilePath = Path.Combine(Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath), "Globe2Workspace.tpz");
            var globe2Workspace = new GlobeLayers();
            if (rootLayerFolder != null)
            {
                // Before writing, each layer's current position in the tree is stored in its XML
                // Index, which RefreshTreeNode later uses to restore the order.
                rootLayerFolder.GlobeLayers.ForEach(item =>
                {
                    if (item.LayerHandle.TreeListNode != null)
                        item.LayerHandle.XmlData.Index = item.LayerHandle.TreeListNode.GetNodeIndex();
                });
                globe2Workspace.LayerFolder = rootLayerFolder;
                XmlHelper.WriteXml(globe2Workspace, globe2WorkspaceFilePath);
            }
        }

        /// <summary>
        /// 刷新TreeNode
        /// </summary>
        private void RefreshTreeNode()
        {
            if (File.Exists(globe2WorkspaceFilePath))
            {
                var layerFolder2Workspace = XmlHelper.ReadXml<GlobeLayers>(globe2WorkspaceFilePath);
                if (layerFolder2Workspace?.LayerFolder != null && Main.DoubleTreeView != null)
                {
                    // Only Caption, DataPath and HandleKey are copied into a fresh root folder,
                    // whose handle builds the root tree node; the loaded folder then takes that
                    // handle, so the children added to it below hang under this root.
                    rootLayerFolder = new LayerFolder();
                    rootLayerFolder.Caption = layerFolder2Workspace?.LayerFolder.Caption;
                    rootLayerFolder.DataPath = layerFolder2Workspace?.LayerFolder.DataPath;
                    rootLayerFolder.HandleKey = layerFolder2Workspace?.LayerFolder.HandleKey;
                    Main.DoubleTreeView.RootLayerNode = Main.DoubleGlobeControl.CreateHandle(rootLayerFolder, Main.DoubleTreeView as ITree).TreeListNode;
                    // The root gets the double-workspace menu, and its floating menu is cleared.
                    rootLayerFolder.LayerHandle.MenuKey = new List<string> { "DoubleWorkSpaceMenuKey" };
                    rootLayerFolder.LayerHandle.FloatMenuKey = null;
                    var folder = layerFolder2Workspace?.LayerFolder;
                    folder.LayerHandle = rootLayerFolder.LayerHandle;
                    if (folder.GlobeLayers != null && folder.GlobeLayers.Count > 0)
                    {
                        // Sorting by Index descending and inserting each added node at position 0
                        // restores ascending order: indices 2, 1, 0 inserted at the top leave 0,
                        // 1, 2 from top to bottom.
                        var collection = folder?.GlobeLayers.OrderByDescending(o => o.Index);
                        foreach (var childLayer in collection)
                        {
                            childLayer.SceneControl = Main.DoubleGlobeControl;
                            childLayer.ParentLayer = folder;
                            // Relative paths are resolved against the workspace directory; an
                            // empty path is left empty and later fails the File.Exists check.
                            if (!Path.IsPathRooted(childLayer.DataPath) && !string.IsNullOrEmpty(childLayer.DataPath))
                            {
                                childLayer.DataPath = PathWrap.GetFullPathName(Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath), childLayer.DataPath);
                            }

                            if (!string.IsNullOrEmpty(childLayer.DataPath))
                            {
                                // Paths under the bundled resource folders are re-rooted on
                                // ConfigPath.CurrentPath, and the old path is kept when no file
                                // exists at the new location.
                                if (childLayer.DataPath.Contains("Resources\\GisLayer") || childLayer.DataPath.Contains("资源文件\\在线地图"))
                                {
                                    var oldPath = PathWrap.GetRelativePath(childLayer.DataPath);
                                    var newPath = ConfigPath.CurrentPath;
                                    var path = Path.Combine(newPath, oldPath);
                                    if (File.Exists(path))
                                    {
                                        childLayer.DataPath = path;
                                    }
                                }
                            }


                            if (File.Exists(childLayer.DataPath))
                            {
                                var handle = childLayer.AddToGlobe(folder);
                                if (handle != null)
                                {
                                    handle.TreeListNode?.SetNodeIndex(0);
                                    // The layer gets the double-layer menu. Its name is then used
                                    // as a path to find the same terrain or layer in the main
                                    // globe, and when that data has a tree node, the two handles
                                    // are bound together.
                                    handle.MenuKey = new List<string> { "DoubleLayerMenuKey" };
                                    handle.FloatMenuKey = null;
                                    object data = null;
                                    if (handle is TerrainHandle)
                                    {
                                        data = Globe.Globe.Terrains.GetTerrainByPath(handle.Name);
                                    }
                                    else if (handle is LayerHandle)
                                    {
                                        data = Globe.Globe.Layers.GetLayerByPath(handle.Name);
                                    }
                                    var node = GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(data, null);
                                    if (node != null)
                                        handle.BindLayerHandle(node.LayerHandle);
                                }
                            }
                            else
                            {
                                // OK removes the missing layer from the folder and Cancel keeps
                                // its entry; in both cases the layer is not added to the globe.
                                var result = DevExpress.XtraEditors.XtraMessageBox.Show(childLayer.DataPath + ",文件不存在！", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                                if (result == DialogResult.OK)
                                {
                                    childLayer.Remove();
                                }
                                continue;
                            }
                        }
                    }
                    (Main.DoubleTreeView.RootLayerNode as ITree).Expend();
                }
            }
            else
            {
                // With no saved file, the second tree starts with an empty default group that uses
                // the LayerGroupHandle key and the same menus as a loaded root.
                rootLayerFolder = new LayerFolder();
                rootLayerFolder.Caption = "图层";
                rootLayerFolder.DataPath = "图层";
                rootLayerFolder.HandleKey = "LayerGroupHandle";
                Main.DoubleTreeView.RootLayerNode = Main.DoubleGlobeControl.CreateHandle(rootLayerFolder, Main.DoubleTreeView as ITree).TreeListNode;
                rootLayerFolder.LayerHandle.MenuKey = new List<string> { "DoubleWorkSpaceMenuKey" };
                rootLayerFolder.LayerHandle.FloatMenuKey = null;
            }
        }

        /// <summary>
        /// 命令执行
        /// </summary>
        public override void Run(params object[] data)
        {
            //如果当前窗体模式为全地图模式 则切换窗体类型为三维&二维模式
            switch (Main.MainFormType)
            {
                //三维&二维模式
                case MainFormType.Default:
                    {
                        // The tree is rebuilt when no root node exists yet, or when a workspace
                        // opened while the second tree view was missing.
                        Main.MainFormType = MainFormType.DoubleGlobe;
                        if (Main.DoubleTreeView.RootLayerNode == null || isChangeWorkSpace)
                        {
                            RefreshTreeNode();
                            isChangeWorkSpace = false;
                        }
                        // The second globe starts at the main globe's camera before the sync
                        // handlers take over.
                        Main.DoubleGlobeControl.Globe.CameraState = Globe.Globe.CameraState;
                        InitGlobeEvent(true);
                        //禁止拖放
                        Main.DoubleGlobeControl.AllowDrop = false;
                        break;
                    }
                case MainFormType.DoubleGlobe:
                    {
                        Main.MainFormType = MainFormType.Default;
                        InitGlobeEvent(false);
                        //保存文件
                        globe2WorkspaceFilePath = Path.Combine(Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath), Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath), "Globe2Workspace.tpz");

                        var globe2Workspace = new GlobeLayers();
                        if (rootLayerFolder != null)
                        {
                            globe2Workspace.LayerFolder = rootLayerFolder;
                            XmlHelper.WriteXml(globe2Workspace, globe2WorkspaceFilePath);
                        }
                        break;
                    }
            }
            RefreshStatus();
        }

        /// <summary>
        /// 设置模型关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dockbar_BarClosing(object sender, DockBarCancelArgs e)
        {
            (sender as _Dockbar).Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // Cancelling the close keeps the bar and its content alive and only hides it.
            e.Cancel = true;
        }

        /// <summary>
        /// 事件的初始化
        /// </summary>
        /// <param name="isInit"></param>
        private void InitGlobeEvent(bool isInit)
        {
            // Attaches (true) or detaches (false) the render and mouse handlers on both globes as
            // one set; because an event accepts the same handler more than once, a call with true
            // needs a matching call with false before the next one.
            if (isInit)
            {
                Main.DoubleGlobeControl.AfterSceneRenderEvent += DoubleGlobeControlOnAfterSceneRenderEvent;
                Globe.AfterSceneRenderEvent += SceneControlOnAfterSceneRenderEvent;
                Globe.MouseEnter += GlobeOnMouseEnter;
                Globe.MouseMove += GlobeOnMouseMove;
                Globe.MouseLeave += GlobeOnMouseLeave;

                Main.DoubleGlobeControl.MouseEnter += DoubleGlobeControlOnMouseEnter;
                Main.DoubleGlobeControl.MouseMove += DoubleGlobeControlOnMouseMove;
                Main.DoubleGlobeControl.MouseLeave += DoubleGlobeControlOnMouseLeave;

            }
            else
            {
                Main.DoubleGlobeControl.AfterSceneRenderEvent -= DoubleGlobeControlOnAfterSceneRenderEvent;
                Globe.AfterSceneRenderEvent -= SceneControlOnAfterSceneRenderEvent;
                Globe.MouseEnter -= GlobeOnMouseEnter;
                Globe.MouseMove -= GlobeOnMouseMove;
                Globe.MouseLeave -= GlobeOnMouseLeave;

                Main.DoubleGlobeControl.MouseEnter -= DoubleGlobeControlOnMouseEnter;
                Main.DoubleGlobeControl.MouseMove -= DoubleGlobeControlOnMouseMove;
                Main.DoubleGlobeControl.MouseLeave -= DoubleGlobeControlOnMouseLeave;
            }
        }

        //第二个图初始化
        private void InitGlobe2()
        {
            // Sets a white background, hides the grid, overview, control panel and scaler, and
            // keeps the status bar and atmosphere visible.
            Main.DoubleGlobeControl.Globe.UserBackgroundColorValid = true;
            Main.DoubleGlobeControl.Globe.UserBackgroundColor = Color.White;
            Main.DoubleGlobeControl.Globe.LatLonGrid.Visible = false;
            Main.DoubleGlobeControl.Globe.OverviewControl.Visible = false;
            Main.DoubleGlobeControl.Globe.ControlPanel.Visible = false;
            Main.DoubleGlobeControl.Globe.ScalerControl.Visible = false;
            Main.DoubleGlobeControl.Globe.StatusBar.Visible = true;
            Main.DoubleGlobeControl.Globe.Atmosphere.Visible = true;
            Main.DoubleGlobeControl.Globe.Atmosphere.ShaderUsing = true;
            Main.DoubleGlobeControl.Globe.MarbleVisible = false;
            Main.DoubleGlobeControl.Globe.UnderGroundFloor.Visible = false;
            Main.DoubleGlobeControl.Globe.Antialiasing = true;
            Main.DoubleGlobeControl.Globe.BothFaceRendered = false;
            Main.DoubleGlobeControl.Globe.FlyToPointSpeed = 200000;
            Main.DoubleGlobeControl.Globe.EditClampObject = false;
            Main.DoubleGlobeControl.Globe.FeatureMouseOverEnable = false;
            Main.DoubleGlobeControl.Globe.Object2DMouseOverEnable = false;
            Main.DoubleGlobeControl.Globe.IsReleaseMemOutOfView = true;
        }

        /// <summary>
        /// Builds the "Cursor" HUD button from the plugin's Cursor.png, aligned top-left, fully
        /// opaque and fixed in size; the mouse handlers find and remove it by that name.
        /// </summary>
        private void initImage()
        {
            image = new GeoScene.Globe.GSOHudButton();
            image.Name = "Cursor";
            image.SetImage(Path.Combine(ConfigPathBase.PluginDirectoryPath, "双屏对比", "Cursor.png"));
            image.Align = GeoScene.Data.EnumAlign.TopLeft;
            image.SetOffset(0, 0);
            image.MinOpaque = 1f;
            image.MaxOpaque = 1f;
            image.HeightFixed = true;
            image.WidthFixed = true;
            image.IsRectVisible = false;
        }
        private void DoubleGlobeControlOnAfterSceneRenderEvent(object sender, AfterSceneRenderEventArgs e)
        {
            // The second globe drives the main camera only while it has focus and the main globe
            // does not. The other render handler requires the second control to lack focus, so
            // only one direction applies in any focus state.
            if (Main.MainFormType == MainFormType.DoubleGlobe && Main.DoubleGlobeControl.Focused && !Globe.Focused)
            {
                Globe.Globe.CameraState = Main.DoubleGlobeControl.Globe.CameraState;
            }
        }
        private void SceneControlOnAfterSceneRenderEvent(object sender, AfterSceneRenderEventArgs e)
        {
            try
            {
                // The main globe drives the second camera whenever the second control lacks focus;
                // any exception from the copy is swallowed.
                if (Main.MainFormType == MainFormType.DoubleGlobe && !Main.DoubleGlobeControl.Focused)
                {
                    if (Main.DoubleGlobeControl == null) return;
                    Main.DoubleGlobeControl.Globe.CameraState = Globe.Globe.CameraState;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Leaving the second globe removes the cursor image from the main globe and redraws it.
        /// </summary>
        private void DoubleGlobeControlOnMouseLeave(object sender, EventArgs e)
        {
            image?.Dispose();
            Globe.Globe.RemoveHudControlByName("Cursor");
            Globe.Refresh();
        }

        private void DoubleGlobeControlOnMouseMove(object sender, MouseEventArgs e)
        {
            // Pointer coordinates are divided by the screen scale and shifted by 10, so the image
            // sits slightly up and to the left of the mirrored point: at a scale of 1.5, a pointer
            // at (300, 150) gives an offset of (190, 90).
            float screenScale = WinFormCommonHelper.GetComputerScreenScale();
            image?.SetOffset((e.X) / screenScale - 10, (e.Y) / screenScale - 10);
            Globe.Refresh();
        }

        private void DoubleGlobeControlOnMouseEnter(object sender, EventArgs e)
        {
            // Focusing the second globe makes its render event drive the main camera; the cursor
            // is added to the main globe only when no control named "Cursor" is there.
            Main.DoubleGlobeControl.Focus();
            var hudControlByName = Globe.Globe.GetHudControlByName("Cursor");
            if (hudControlByName == null)
            {
                initImage();
                Globe.Globe.AddHudControl(image);
            }
        }

        private void GlobeOnMouseLeave(object sender, EventArgs e)
        {
            // Mirrors the second globe's handler: leaving the main globe removes the cursor from
            // the second globe.
            image?.Dispose();
            Main.DoubleGlobeControl.Globe.RemoveHudControlByName("Cursor");
            Main.DoubleGlobeControl.Refresh();
        }

        private void GlobeOnMouseMove(object sender, MouseEventArgs e)
        {
            float screenScale = WinFormCommonHelper.GetComputerScreenScale();
            // Uses the same scaling as the second globe's move handler, with the image placed on
            // the second globe.
            image?.SetOffset((e.X) / screenScale - 10, (e.Y) / screenScale - 10);
            Main.DoubleGlobeControl.Refresh();
        }

        private void GlobeOnMouseEnter(object sender, EventArgs e)
        {
            // Focusing the main globe hands camera control back to it, and the cursor is shown on
            // the second globe.
            Globe.Focus();
            var hudControlByName = Main.DoubleGlobeControl.Globe.GetHudControlByName("Cursor");
            if (hudControlByName == null)
            {
                initImage();
                Main.DoubleGlobeControl.Globe.AddHudControl(image);
            }
        }

        public override CheckState Check()
        {
            // Checked exactly while the window is in double-globe mode.
            return Main.MainFormType == MainFormType.DoubleGlobe ? CheckState.Checked : CheckState.Unchecked;
        }

    }
}
