/*
 * Builds and runs the application's main ribbon window around a 3D scene view. The constructor
 * reads the menu configuration, loads the authentication assembly, and creates the main and
 * secondary scene controls and the layer tree. Load then builds the workspace, plugins, alerts,
 * menus, back stage and ribbon from configuration element trees through the recursive AddControls,
 * and finally logs in; Shown reveals the hidden UI and opens the cache workspace. Every configured
 * control's click goes through Control_ItemMouseClick, where BeforeClickControl may veto the
 * action. The view mode lives in _mainFormType, and the MainFormType setter always leaves the
 * current mode before it enters the new one.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.CommonTools.StopWatch;
using DalnoLin.Controls.Entity.Buried;
using DalnoLin.Controls.Entity.Control.AlertMessage;
using DalnoLin.Controls.Entity.Control.Message;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;
using DalnoLin.Core.Interface.Buried;
using DalnoLin.Core.Interface;
using System.Windows.Forms.VisualStyles;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DalnoLin.Controls;
using GarneVex.CommonTools;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 描 述：主窗体类
    /// </summary>
    public partial class FormMain : RibbonForm, IFormMain
    {
        /// <summary>
        /// Created first in the constructor, so the startup steps that follow can log through it.
        /// </summary>
        private ILog logger = null;
        /// <summary>
        /// Win32 reparenting, used to move splitContainerControl between globeDockPanel and the
        /// full-screen form without rebuilding it.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        /// <summary>
        /// Win32 device-capability query, read only by GetScreenScalingFactor.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        public string ApplicationDocumentCaption => ribbonControl.ApplicationDocumentCaption;

        public string ApplicationCaption => ribbonControl.ApplicationCaption;

        /// <summary>
        /// Exposes the designer-made ribbon through the interface, so plugins reach the same
        /// instance that InitRibbons fills.
        /// </summary>
        public DalnoLin.Core.Interface.Control.Ribbon.IRibbonControl RibbonManager { get => ribbonControl; }

        /// <summary>
        /// Set by InitTreeView in the constructor; the main layer tree docked in treeDockPanel.
        /// </summary>
        public ITreeList TreeView { get; private set; }

        /// <summary>
        /// Set by InitHudButtons during Load; it stays null if the HUD configuration fails to
        /// build, because that exception is only logged.
        /// </summary>
        public IHudQuickBar ToolButton { get; private set; }

        /// <summary>
        /// The same designer-made manager that SetDoubleScreen uses to create the secondary tree's
        /// dock bar.
        /// </summary>
        public IDockBarManager DockBarManager { get => dockManager; }
        public IDockbar TreeDockPanel
        {
            // The main layer tree panel, hidden during construction and made visible in
            // FormMain_Shown.
            get => treeDockPanel;
        }
        /// <summary>
        /// 三维视图
        /// </summary>
        public IPanelControl GlobeDockPanel { get => globeDockPanel; }
        /// <summary>
        /// 菜单管理器
        /// </summary>
        public IMenuManager MenuManager { get; private set; }

        /// <summary>
        /// 三维球
        /// </summary>
        public SceneControl GlobeControl { get; private set; }

        /// <summary>
        /// 三维球
        /// </summary>
        public SceneControl DoubleGlobeControl { get; private set; }
        /// <summary>
        /// 单独的双屏图层树
        /// </summary>
        public ITreeList DoubleTreeView { get; private set; }
        /// <summary>
        /// Stays null until the first SetDoubleScreen call creates the secondary tree's dock bar.
        /// </summary>
        public IDockbar DoubleTreeDockPanel { get; private set; }

        /// <summary>
        /// 后台页面
        /// </summary>
        public IBackstage Backstage => backstageViewControl;


        /// <summary>
        /// 工作空间管理器
        /// </summary>
        public IWorkSpace WorkSpaceMgr { get; private set; }
        /// <summary>
        /// 进度条显示
        /// </summary>
        public IProgressBar ProgressBar { get; private set; }
        /// <summary>
        /// 中间变量
        /// </summary>
        public IConfigHandle ConfigHandle
        {
            // Set by InitMenuConfig, the first setup step after the logger, because login, menus,
            // ribbon and HUD all read it.
            get; private set;
        }
        /// <summary>
        /// 第三方菜单配置
        /// </summary>
        public List<IConfigHandle> ThirdConfigHandles { get; private set; }

        /// <summary>
        /// 是否全屏
        /// </summary>
        public bool IsFullScreen { get => _isFullScreen; }
        /// <summary>
        /// 是否全屏
        /// </summary>
        private bool _isFullScreen;
        /// <summary>
        /// cef浏览器内核是否已初始化
        /// </summary>
        public bool IsInitCef { get => _isInitCef; set => _isInitCef = value; }
        /// <summary>
        /// 是否初始化浏览器
        /// </summary>
        private bool _isInitCef = false;
        /// <summary>
        /// 主窗体类型改变后触发
        /// </summary>
        public event EventHandler MainFormTypeChanged;
        /// <summary>
        /// 主窗体加载后触发
        /// </summary>
        public event EventHandler FormLoaded;
        /// <summary>
        /// 初始化Ribbon界面前触发
        /// </summary>
        public event EventHandler<BeforeInitRibbonControlsEventArgs> BeforeInitRibbonControls;
        /// <summary>
        /// 初始化Ribbon界面中，添加Ribbon前触发
        /// </summary>
        public event EventHandler<FunctionPermitEventArgs> BeforeAddControl;
        /// <summary>
        /// 按钮点击前触发
        /// </summary>
        public event EventHandler<ClickControlEventArgs> BeforeClickControl;
        /// <summary>
        /// 关闭窗体后触发
        /// </summary>
        public event EventHandler AfterFormClosing;
        /// <summary>
        /// 关闭窗体前触发
        /// </summary>
        public event EventHandler<FormClosingEventArgs> BeforeFormClosing;
        /// <summary>
        /// 全屏窗体
        /// </summary>
        public FormFullScreen formFullScreen { get; set; }
        /// <summary>
        /// The interface view of formFullScreen; null until SetFullScreen runs for the first time.
        /// </summary>
        public Form FormFullScreen => formFullScreen;

        /// <summary>
        /// 当前页面类型
        /// 默认全屏类型
        /// </summary>
        private MainFormType _mainFormType;

        /// <summary>
        /// Assigning the current value does nothing and raises no event.
        /// </summary>
        public MainFormType MainFormType
        {
            // Also written directly by the Set and Exit mode methods, so calling them bypasses
            // MainFormTypeChanged.
            get => _mainFormType;
            // Example: going from DoubleScreen to PPtView, OutDoubleScreen hides the secondary bar
            // and Panel2 first, then SetPPtScreen shows pptPanel.
            set
            {
                // Without this early return, re-entering the current mode would run its Out and
                // Set steps again.
                if (_mainFormType == value)
                    return;
                // Called while _mainFormType still holds the old mode, because OutMainFormType
                // switches on it to undo that mode.
                SetMainFormType(value);
                // Overwrites what the Set method just stored, so the field ends up equal to the
                // requested value.
                _mainFormType = value;
                // Raised only after the layout change and the field update, so handlers read the
                // new mode.
                MainFormTypeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 异步加载坐标系统的任务
        /// </summary>
        private Task coordinateTask;

        /// <summary>
        /// Null until InitAlertMessage runs during Load, so both Output overloads that call
        /// AlertShow need Load to have run first.
        /// </summary>
        public IAlertMessage AlertMessage { get; private set; }

        /// <summary>
        /// 是否是调试状态
        /// </summary>
        public bool IsDebugger
        {
            // Example: with no debugger attached, IsDebugger="true" gives true, while "True", "1"
            // or a missing key give false, because the comparison is exact.
            get
            {
                // An attached debugger wins over the configuration setting.
                if (Debugger.IsAttached)
                    return true;
                // The key is looked up twice; a missing key falls through to false.
                if (ConfigurationManager.AppSettings["IsDebugger"] != null)
                    return ConfigurationManager.AppSettings["IsDebugger"] == "true";
                return false;
            }
        }
        /// <summary>
        /// Filled by InitLoginManager through reflection; the constructor ends the process when
        /// that returns false.
        /// </summary>
        public IAuthentication Authority { get; private set; } = null;

        /// <summary>
        /// The secondary tree's dock bar, created once by SetDoubleScreen and then only shown or
        /// hidden.
        /// </summary>
        private IDockbar bar = null;

        /// <summary>
        /// Order matters: the configuration comes before login because InitLoginManager reads
        /// ConfigHandle.FrameConfig.
        /// </summary>
        public FormMain()
        {
            // The logger is created before InitializeComponent so that the steps after it can be
            // logged.
            logger = GarneVex.Instance.LogManager.CreateLog(GetType());
            logger.Debug("InitializeComponent");
            InitializeComponent();
            logger.Debug("InitializeComponent成功");
            logger.Debug("主窗体基础控件创建");
            // Started first so that loading the coordinate systems overlaps the rest of startup;
            // FormMain_Shown waits for it.
            coordinateTask = InitCoordinate();
            this.InitMenuConfig();
            // Returns false when the assembly file is missing, the type is absent, or the type
            // does not implement IAuthentication.
            bool result = InitLoginManager();
            if (!result)
            {
                // Startup cannot continue without an IAuthentication object, because Load calls
                // Authority.Login.
                XtraMessageBox.Show("DalnoLin.Authentication.dll程序集缺失或者已损坏，权限对象实例化失败！", "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Kill ends the process at once, without running Application.Exit or any closing
                // handlers.
                Process.GetCurrentProcess().Kill();
                return;
            }
            // On the window's thread: the globe and the tree are controls added to the form's panels,
            // and InitTreeView reads GlobeControl, which InitGlobeControl assigns. The other two run in parallel.
            InitGlobeControl();
            // Subscribes the tree's multi-selection handler and docks the tree in
            // treedockPanel_Container.
            InitTreeView();
            // Both delegates may run on pool threads, and Parallel.Invoke returns only after both
            // have finished.
            Parallel.Invoke(() => InitDockBar(),
                () => this.InitBuried());
            // Assigns again the scene reference that InitTreeView already gave the tree.
            TreeView.GlobeControl = this.GlobeControl;
            logger.Debug("主窗体基础控件创建成功");
            //注册窗体事件
            this.Load += FormMain_Load;
            // Shown fires after Load, so the UI becomes visible only after the ribbon and menus
            // are built.
            this.Shown += FormMain_Shown;
            this.FormClosing += FormMain_FormClosing;
            this.FormClosed += FormMain_FormClosed;
            // KeyPreview lets the form see key strokes before the focused child control, so
            // FormMain_KeyUp receives the shortcuts from anywhere.
            this.KeyPreview = true;
            KeyUp += FormMain_KeyUp;
            // The tree, status bar and ribbon stay hidden during construction and Load;
            // FormMain_Shown makes them visible again.
            treeDockPanel.Visibility = DockVisibility.Hidden;
            ribbonControl.StatusBar.Visible = false;
            ribbonControl.Visible = false;

        }

        /// <summary>
        /// Runs once, after FormMain_Load has finished building the UI.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            // Reverses the hiding done at the end of the constructor.
            treeDockPanel.Visibility = DockVisibility.Visible;
            ribbonControl.StatusBar.Visible = true;
            ribbonControl.Visible = true;
            // Blocks the window thread until the coordinate systems are loaded; an exception
            // thrown inside that task surfaces here as an AggregateException.
            coordinateTask.Wait();
            // As program G opens its project once the window is shown: the program works in a new cache project
            // (ConfigPath.TempDirPath) until it is saved, opened after FormLoaded so that the plug-ins see it open.
            // The back stage shown at the start can then be left with its ←.
            WorkSpaceMgr.CreateCache();
            // Undoes the SetDialog(true) that SetDefaultConfig applied during Load.
            backstageViewControl.SetDialog(false);
        }

        /// <summary>
        /// Order matters: WorkSpaceMgr is set before InitFrmMain writes its captions, and plugins
        /// are registered before the menus and ribbon are built.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Loads the authentication configuration before the login prompt further down.
            Authority?.InitConfig();
            DevExpress.Skins.SkinManager.EnableFormSkins();
            // Sets the global DevExpress skin by name, so it applies to every DevExpress control
            // drawn later.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "CustomBasic";
            this.InitWorkSpaceMgr();
            this.InitPlug();
            // The four steps share no result; InitAlertMessage and InitHudButtons both need
            // GlobeControl, which the constructor has already created.
            Parallel.Invoke(() => InitFrmMain(),
                () => InitAlertMessage(),
                () => InitPorgressBar(),
                () => InitHudButtons());
            // On the window's thread: a menu's drop-down built on a worker thread never opens under Mono.
            InitMenuStrip();
            // Fills the designer's back stage from configuration and sets the application button
            // text from it.
            this.InitBackStage();
            // Built after the menus, so ribbon items go through FunctionPermit and the
            // BeforeInitRibbonControls handlers.
            this.InitRibbons();
            // Opens the back stage as a dialog, which FormMain_Shown later releases.
            this.SetDefaultConfig();
            // false is passed to Login here; when login fails, Application.Exit is requested, but
            // the code below still runs.
            bool res = Authority.Login(false);
            if (!res)
            {
                System.Windows.Forms.Application.Exit();
            }
            // FormLoaded handlers run before the scene's loaded trigger and before Shown opens the
            // cache workspace.
            this.FormLoaded?.Invoke(this, e);
            // Fires the scene's loaded notification once the whole UI has been built.
            GlobeControl.TrigSceneLoaded();
        }
        /// <summary>
        /// 初始化权限管理器
        /// </summary>
        public bool InitLoginManager()
        {
            // Every failure path, including a thrown exception, returns false, and the constructor
            // then ends the process.
            try
            {
                // The assembly is loaded from this path only when the file exists.
                string authenticationPath = ConfigPath.AuthenticationPath;
                if (File.Exists(authenticationPath))
                {
                    // Assumes ProductInfo and ProductClassification have values; InitMenuConfig
                    // checks both before this runs.
                    FrameElement element = ConfigHandle.FrameConfig as FrameElement;//清单文件中产品版本信息数据
                    // Example: a classification of 0 loads "DalnoLin.Authentication.Authority",
                    // and any other value loads "CustomAuthority".
                    int productValue = element.ProductInfo.ProductClassification.Value;
                    string loginNameString = productValue == 0 ? "DalnoLin.Authentication.Authority" : "DalnoLin.Authentication.CustomAuthority";
                    // Assembly.LoadFile loads that exact file into the current domain.
                    Assembly assembly = Assembly.LoadFile(authenticationPath);
                    // Returns null when the type name is not found; Activator.CreateInstance then
                    // throws, and the catch below returns false.
                    Type type = assembly.GetType(loginNameString);
                    // The `as` cast gives null when the created type does not implement
                    // IAuthentication.
                    Authority = Activator.CreateInstance(type) as IAuthentication;
                    if (Authority != null)
                    {
                        return true;
                    }
                    return false;//没有实现IAuthentication接口
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                // Logged through the shared logger, because this method can run without the
                // instance logger's context.
                GarneVex.Instance.LogManager.Logger.Error(exception);
                return false;
            }
        }

        /// <summary>
        /// The branches are checked in order, so keys handled here, such as F11, Escape or Ctrl+S,
        /// never reach the configured shortcut lookup at the end.
        /// </summary>
        private void FormMain_KeyUp(object sender, KeyEventArgs e)
        {
            // F11 toggles full screen no matter which modifier keys are held.
            if (e.KeyCode == Keys.F11)
            {
                // Chooses SetFullScreen or ExitFillScreen according to _isFullScreen.
                SetFullScreenStat();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Clears the current 3D mouse action, as ResetAction does for any caller.
                ResetAction();
            }
            else if (e.KeyCode == Keys.S && e.Control)
            {
                // Asks for a file path when the workspace has never been saved.
                SaveWorkSpace();
            }
            else if (e.Control && e.KeyCode == Keys.F12 && IsDebugger)
            {
                // The debug-only shortcuts work only when IsDebugger is true.
                GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.OnActionManagerCtrlAction");
            }
            else if (e.Alt && e.KeyCode == Keys.F12 && IsDebugger)
            {
                // Alt+F12 runs a different named lock action from Ctrl+F12.
                GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.OnPluginManagerCtrlAction");
            }
            else if (e.KeyCode == Keys.F5 && IsDebugger)
            {
                (GlobeControl.Globe.DestLayerFeatureAdd as GSOFeatureLayer)?.RebuildRenderers();
            }
            else
            {
                // KeyData includes the modifier flags; for example Ctrl+Q gives "Q, Control",
                // which is the key that registered shortcuts are looked up by.
                IList<IControl> list = GarneVex.Instance.GetControlByShortKey(e.KeyData.ToString());
                // Only an exact single match fires; zero or several matching controls do nothing.
                if (list.Count == 1)
                {
                    IControl control = list[0];
                    // The control handles the shortcut itself; it does not go through the
                    // BeforeClickControl veto.
                    control.OnShortcutKeyPress();
                }
            }
        }

        /// <summary>
        /// 保存工程
        /// </summary>
        private void SaveWorkSpace()
        {
            // Reads the workspace set during Load; pressing Ctrl+S before that would dereference
            // null.
            IWorkSpace workSpaceMgr = this.WorkSpaceMgr;
            // Any save exception is turned into an error alert and does not propagate.
            try
            {
                // An empty RealWorkPath means the workspace has no file yet, so the user picks
                // one.
                if (string.IsNullOrEmpty(workSpaceMgr.RealWorkPath))
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "工程文件(*.tpz)|*.tpz";
                    sfd.Title = "保存";
                    // Cancelling the dialog saves nothing and shows no message.
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        workSpaceMgr.Save(sfd.FileName);
                        // Shown through AlertMessage over the scene view.
                        this.Output("保存成功", InfoType.Info);
                    }
                }
                else
                {
                    // Saves again to the existing path.
                    workSpaceMgr.Save();
                    this.Output("保存成功", InfoType.Info);
                }
            }
            catch (Exception ex)
            {
                // Output with an InfoType needs AlertMessage, so this relies on Load having run.
                this.Output("保存失败：" + ex.Message, InfoType.Error);
            }
        }
        /// <summary>
        /// 初始化FormMain窗体，比如Logo，标题初始化
        /// </summary>
        private void InitFrmMain()
        {
            // Runs on a pool thread through Parallel.Invoke in Load; any exception is logged and
            // the remaining settings are skipped.
            try
            {
                // Measures the elapsed time for the success log line.
                StopWatchTime stopWatch = TimeFactory.StartNew();
                logger.Info("初始化FromMain窗体信息");
                // AnalysisConfig re-parses the frame configuration and may return another type,
                // which the `as` turns into null.
                FrameElement frameConfig = ConfigHandle.AnalysisConfig() as FrameElement;
                //替换工具栏Logo，若没设置，则清空
                if (frameConfig != null)
                {
                    #region 全球Logo
                    // When the icon lookup finds nothing, ShowIcon is turned off rather than
                    // keeping a default.
                    Image frmImage = ICONHelper.FindIconDec(frameConfig.Image);
                    if (frmImage != null)
                    {
                        // ShowIcon is switched on only when a logo was found.
                        this.ShowIcon = true;

                        // GetHicon creates a native icon handle that the Icon wraps; the cast
                        // assumes the image is a Bitmap.
                        Icon icon = Icon.FromHandle((frmImage as Bitmap).GetHicon());//Dispose置空还是件麻烦的事情
                        // Replaces the window icon with the configured logo.
                        this.Icon = icon;
                    }
                    else
                    {
                        // With no configured logo, the icon area is hidden.
                        this.ShowIcon = false;
                    }
                    #endregion
                    #region 全球Logo设置
                    // Without a configured globe image, the scene keeps its current logo.
                    Image globeImage = ICONHelper.FindImageDec(frameConfig.GlobeImage);
                    if (globeImage != null)
                    {
                        // Draws the logo and also stores it on the control for later readers.
                        GlobeControl.SetGlobeLogo(globeImage);
                        // Keeps the image that was just drawn, so later code can read it back.
                        GlobeControl.GlobeLogo = globeImage;
                    }
                    #endregion
                    // Written unconditionally, so a null caption in the configuration clears the
                    // current one.
                    ribbonControl.ApplicationCaption = frameConfig.Caption;
                    // 收藏夹工程文件/工作空间名称
                    if (!string.IsNullOrEmpty(frameConfig.FavoritesCaption))
                        WorkSpaceMgr.FavoritesCaption = frameConfig.FavoritesCaption;
                    // 当前工程文件/工作空间名称
                    if (!string.IsNullOrEmpty(frameConfig.RootLayerCaption))
                        WorkSpaceMgr.RootLayerCaption = frameConfig.RootLayerCaption;
                    // Camera and overlay visibility are applied only when a BaseSetting block
                    // exists.
                    if (frameConfig?.BaseSetting != null)
                    {
                        // The state may be null here; SetCameraState receives it as is.
                        var state = frameConfig?.BaseSetting?.CameraState;
                        // Applies the configured camera position to the main scene.
                        GlobeControl.SetCameraState(state);
                        // The three flags switch the overview, scale bar and latitude/longitude
                        // grid directly from configuration.
                        GlobeControl.Globe.OverviewControl.Visible = frameConfig.BaseSetting.OverViewVisible;
                        GlobeControl.Globe.ScalerControl.Visible = frameConfig.BaseSetting.ScalerVisible;
                        GlobeControl.Globe.LatLonGrid.Visible = frameConfig.BaseSetting.LatLonGridVisible;
                    }
                }
                // Logs the elapsed milliseconds measured since the start of the method.
                logger.Info($"FromMain窗体信息初始化成功，{stopWatch.GetMillisecondStop()}");
            }
            catch (Exception ex)
            {
                // Logged at error level with the exception attached.
                logger.Error("FromMain窗体信息初始化异常", ex);
            }
        }

        /// <summary>
        /// 设置默认按钮配置
        /// </summary>
        public virtual void SetDefaultConfig()
        {
            // Animation is switched off so that the back stage opens immediately, then switched
            // back on at the end.
            this.backstageViewControl.Office2013StyleOptions.AllowShowHideAnimation = false;
            // Chooses the tab the back stage opens on before it is shown.
            this.backstageViewControl.SetSelectedTab();
            // Opens the back stage through the ribbon's application button.
            this.ribbonControl.ShowApplicationButtonContentControl();
            // Dialog mode stays on until FormMain_Shown calls SetDialog(false).
            this.backstageViewControl.SetDialog(true);
            // Runs the back stage's own initialisation after it has been opened.
            this.backstageViewControl._BackstageInit();
            // Restores animation for later openings, such as through ShowBackStageView.
            this.backstageViewControl.Office2013StyleOptions.AllowShowHideAnimation = true;
        }
        /// <summary>
        /// 初始化菜单控件数据
        /// </summary>
        private void InitMenuConfig()
        {
            //解密清单文件
            this.ConfigHandle = new MenuConfigHandle();
            // Starts empty; this class never adds to it.
            this.ThirdConfigHandles = new List<IConfigHandle>();
            // FrameConfig is read again by InitLoginManager and InitFrmMain, so an invalid value
            // stops the process here.
            FrameElement frameElement = this.ConfigHandle.FrameConfig as FrameElement;
            // A null value means the configuration could not be turned into a FrameElement.
            if (frameElement == null)
            {
                // Logged before the message box, so the entry exists even if the process is then
                // ended.
                logger.Info("菜单解密失败！");
                // Shown before the process ends, so the user sees why it closed.
                XtraMessageBox.Show("清单配置错误！", "错误");
                // 释放进程资源
                Process.GetCurrentProcess().Kill();
            }
            // Fails on an empty LicProductId, a missing ProductInfo, or a ProductClassification
            // without a value; InitLoginManager reads that value.
            if (string.IsNullOrEmpty(frameElement?.ProductInfo?.LicProductId) ||
                frameElement == null || frameElement.ProductInfo == null ||
                !frameElement.ProductInfo.ProductClassification.HasValue)
            {
                // Same pattern as above: log, show a message, then end the process.
                logger.Info("版本信息不能为空！");
                // Blocks until the user dismisses it, after which the process ends.
                XtraMessageBox.Show("版本信息不能为空！", "错误");
                // 释放进程资源
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// 进度条
        /// </summary>
        private void InitPorgressBar()
        {
            // Runs inside the Parallel.Invoke in Load.
            this.ProgressBar = new DalnoLin.Frame.ProgressBar();
        }


        /// <summary>
        /// 树多选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_MultiNodeSelected(object sender, MultiNodeArgs e)
        {
            // A left click currently does nothing; only a right click opens the remove menu.
            if (e.MouseArgs.Button == MouseButtons.Left)
            {
            }
            else if (e.MouseArgs.Button == MouseButtons.Right)
            {
                // Passes all the selected nodes and the mouse position to the context menu.
                ShowDeletMenu(e.Nodes, e.MouseArgs.Location);
            }
        }
        /// <summary>
        /// 显示右键菜单
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="location"></param>
        private void ShowDeletMenu(List<ITreeNode> nodes, Point location)
        {
            // A new menu is built on every right click.
            _ContextMenuStrip menu = new _ContextMenuStrip();
            // The "移除" item carries the selected nodes in data, which Button_ItemMouseClick reads
            // back.
            _ContextMenuButton button = new _ContextMenuButton();
            // The only item in this context menu.
            button.itemCaption = "移除";
            // This handler does not go through Control_ItemMouseClick, so BeforeClickControl
            // cannot cancel it.
            button.ItemMouseClick += Button_ItemMouseClick;
            // The node list rides on the button so the click handler needs no shared field.
            button.data = nodes;
            // Adds the single remove button to the menu.
            menu.addChildItem(button);

            // Positions the menu relative to the tree; the location comes from the tree's mouse
            // event.
            menu.Show(TreeView as DevExpress.XtraTreeList.TreeList, location);
        }
        /// <summary>
        /// 菜单按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_ItemMouseClick(object sender, ControlClickArgs e)
        {
            // Does nothing unless the data is the node list stored by ShowDeletMenu.
            if (e.Control.data is List<ITreeNode> nodes)
            {
                // Taken before the removal loop; for an empty list it is null, and nothing is
                // saved.
                ITreeNode lastParentNode = nodes.FirstOrDefault()?.ParentTreeNode;
                // Each selected node is removed in turn.
                foreach (var node in nodes)
                {
                    // Removes the node and its item from the tree.
                    node.Remove();
                }
                // Saves once, for the first node's parent only.
                lastParentNode?.SaveLayer();
                // Redraws the scene so the removed layers disappear.
                GlobeControl.Refresh();
            }
        }
        #region 半不刷新
        /// <summary>
        /// 并行执行action
        /// </summary>
        /// <param name="actions"></param>
        public void ParallelTask(params Action[] actions)
        {
            // Blocks until every action has finished; exceptions come back together in an
            // AggregateException.
            Parallel.Invoke(actions);
        }
        /// <summary>
        /// 不刷新页面的方法调用
        /// </summary>
        /// <param name="action"></param>
        public void InvokeTask(Action action)
        {
            // Control.Invoke runs the action on the window thread and blocks the caller until it
            // finishes.
            Invoke(action);
        }
        /// <summary>
        /// 刷新页面的方法调用
        /// </summary>
        /// <param name="action"></param>
        public void BeginInvoleTask(Action action)
        {
            // Control.BeginInvoke queues the action on the window thread and returns at once.
            BeginInvoke(action);
        }

        /// <summary>
        /// Empty; the constructor still runs it in parallel with InitBuried.
        /// </summary>
        private void InitDockBar()
        {
        }
        /// <summary>
        /// Runs on a pool thread inside Parallel.Invoke in the constructor.
        /// </summary>
        private void InitBuried()
        {
            // Stores the instance on the shared GarneVex object, where other code reads it.
            GarneVex.Instance.BuriedMgr = new DalnoLin.Controls.Entity.Buried.BuriedMgr();
        }
        #endregion
        /// <summary>  
        /// 加载各种坐标系统  
        /// </summary>  
        private Task InitCoordinate()
        {
            // Reads CoordinateHelper.coordinates on a pool thread and discards the list; only the
            // task's completion matters, since FormMain_Shown waits on it.
            return Task.Run(delegate
            {
                // The value is read and not kept.
                List<CoordinateEntity> list = CoordinateHelper.coordinates;
            });
        }

        /// <summary>
        /// 消息提示
        /// </summary>
        public virtual void InitAlertMessage()
        {
            // Example: a scale of 1.25 gives w = (int)(582 × 1.25) = 727 and h = 50; at 1.0 the
            // alert is 582 × 40.
            float rate = WinFormCommonHelper.GetComputerScreenScale();
            // The cast truncates, so fractional pixels are dropped.
            int w = (int)(582 * rate);
            // Scaled with the same factor as the width.
            int h = (int)(40 * rate);
            // The alert is anchored to the main scene view, which must exist already; 6 and 3 are
            // passed through to _AlertMessage.
            AlertMessage = new _AlertMessage(GlobeControl, 6, 3, w, h);
        }
        /// <summary>
        /// 初始化插件
        /// </summary>
        private void InitPlug()
        {
            // Times only the registration call, for the log line.
            StopWatchTime stopWatch = TimeFactory.StartNew();
            // Logs the start of plugin registration.
            this.logger.Debug(string.Format("插件组配MyComposePart"));
            // Runs in Load before the menus and ribbon are built from configuration.
            PluginRegister.RegisterPlugins();
            // Logs the elapsed time once registration has finished.
            this.logger.Debug(string.Format($"插件组配MyComposePart成功，{stopWatch.GetMillisecondStop()}"));
        }
        /// <summary>
        /// 初始化三维球
        /// </summary>
        private void InitGlobeControl()
        {
            // Runs in the constructor on the window thread, before InitTreeView reads
            // GlobeControl.
            this.logger.Debug("三维球创建");
            // A static renderer setting applied before the first SceneControl is created; its
            // three arguments are passed as given.
            GSOGlobeControl.SetGridRenderTileRange(11, 15, 25);
            // The main scene goes in Panel1, which is the only visible panel under the designer's
            // PanelVisibility setting.
            this.GlobeControl = new SceneControl();
            this.GlobeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GlobeControl.Name = "GlobeControl";
            // Panel1 also holds backstageViewControl from the designer.
            this.splitContainerControl.Panel1.Controls.Add(this.GlobeControl);
            // The secondary scene sits in Panel2 and appears only when SetDoubleScreen shows both
            // panels.
            this.DoubleGlobeControl = new SceneControl();
            this.DoubleGlobeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DoubleGlobeControl.Name = "DoubleGlobeControl";
            // The secondary scene gets none of the event handlers below.
            this.splitContainerControl.Panel2.Controls.Add(this.DoubleGlobeControl);
            // Only the main scene's events are wired up.
            this.GlobeControl.SceneLoaded += this.GlobeControl_SceneLoaded;
            this.GlobeControl.BeforeKeyDownDeleteFeatureEvent += this.GlobeControl_BeforeKeyDownDeleteFeatureEvent;
            // Dropped files are loaded into the main scene.
            this.GlobeControl.DragDrop += GlobeControl_DragDrop;
            this.logger.Debug("三维球创建成功");
        }

        /// <summary>
        /// Collects the dropped paths into two lists: files to load, and rejected names to report.
        /// </summary>
        private void GlobeControl_DragDrop(object sender, DragEventArgs e)
        {
            // Passed empty to FormBatchDropLoadMsg, because nothing in this method adds to it.
            List<string> overLoadList = new List<string>();
            List<string> unSupportLoadList = new List<string>();
            List<string> batchLoadList = new List<string>();

            // GetData returns null when the drop is not a file list, and the handler then does
            // nothing.
            Array aryFiles = (Array)e.Data.GetData(DataFormats.FileDrop);
            if (aryFiles != null)
            {
                // The work is queued with BeginInvoke, so the drop event returns before the
                // loading and dialogs begin.
                BeginInvoke(new MethodInvoker(() =>
                {
                    // Only a drop of two or more files is sorted into the lists; a single dropped
                    // file adds nothing, so neither block below runs for it.
                    if (aryFiles.Length > 1)
                    {
                        foreach (object fileObj in aryFiles)
                        {
                            string filePath = fileObj?.ToString();
                            // An extension outside batchDropSupportDataExt rejects the file by
                            // name.
                            if (!HandleManager.batchDropSupportDataExt.Contains(Path.GetExtension(filePath)))
                            {
                                // The name is passed through StringHelper.FormatString with 36
                                // before it is listed.
                                unSupportLoadList.Add(StringHelper.FormatString(Path.GetFileName(filePath), 36, true));
                            }
                            else if (GlobeControl.IsLayerExist(filePath))
                            {
                                // A path already loaded is listed with a shorter format width,
                                // followed by the "(数据已存在)" note.
                                unSupportLoadList.Add(StringHelper.FormatString(Path.GetFileName(filePath), 23, true) + "" +
                                    "" +
                                    " (数据已存在)");
                            }
                            else
                                batchLoadList.Add(filePath);
                        }
                    }
                    // Loading happens one file at a time on the window thread, with progress shown
                    // between files.
                    if (batchLoadList.Count > 0)
                    {
                        // A new progress window is created for each batch.
                        FormProgressBar progressBar = new FormProgressBar();
                        // Opens the progress window with the file count as its maximum.
                        progressBar.ShowProgress("数据批量加载中", "", 0, batchLoadList.Count);
                        for (int k = 0; k < batchLoadList.Count; k++)
                        {
                            // Reports index k before file k loads; for 3 files it shows 0, 1 and
                            // 2, then closes.
                            progressBar.Updata("数据批量加载中", StringHelper.FormatString(Path.GetFileNameWithoutExtension(batchLoadList[k]), 50, true), k, batchLoadList.Count);

                            // Loads one file into the main scene.
                            GlobeControl.AddData(batchLoadList[k], null, true, true);
                        }
                        // Closed after the last file has loaded.
                        progressBar.Close();

                        // Flies to the layer of the first file in the list, not the last one.
                        GlobeControl.Globe.FlyToLayer(GlobeControl.Globe.Layers.GetLayerByPath(batchLoadList[0]));
                    }
                    // Rejected files are reported after loading, in a modal dialog.
                    if (unSupportLoadList.Count > 0)
                    {
                        // Receives both the rejected list and the always-empty overLoadList.
                        FormBatchDropLoadMsg formBatchDropLoadMsg = new FormBatchDropLoadMsg(unSupportLoadList, overLoadList);
                        formBatchDropLoadMsg.StartPosition = FormStartPosition.CenterScreen;
                        // Modal, so the drop work finishes only when the user closes the dialog.
                        formBatchDropLoadMsg.ShowDialog();
                    }
                }));
            }
        }

        /// <summary>
        /// Keeps the tree in step when a feature is deleted by key press in the scene.
        /// </summary>
        private void GlobeControl_BeforeKeyDownDeleteFeatureEvent(object sender, BeforeKeyDownDeleteFeatureEventArgs e)
        {
            // Looks the feature up by layer and ID before it is deleted.
            var feature = e.Layer.GetFeatureByID(e.ID);
            // A feature that is no longer found leaves the tree untouched.
            if (feature != null)
            {
                // Finds the tree node bound to this feature; it may be null.
                ITreeNode nodeToRemove = TreeView.GetTreeNodeByData(feature);
                // Remove comes before SaveLayer, so the saved layer no longer contains the node.
                nodeToRemove?.Remove();
                nodeToRemove?.SaveLayer();
            }
        }

        /// <summary>
        /// Subscribed but empty; the scene's loaded event currently has no effect here.
        /// </summary>
        private void GlobeControl_SceneLoaded(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 右侧添加分割面板的大小改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SplitContainerControl_Resize(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 初始化工作空间管理器
        /// </summary>
        private void InitWorkSpaceMgr()
        {
            // A shared singleton, the same object FormMain_FormClosing reaches through
            // WorkSpace.Instance.
            this.WorkSpaceMgr = WorkSpace.Instance;
        }
        /// <summary>
        /// 节点树初始化
        /// </summary>
        private void InitTreeView()
        {
            // Runs in the constructor after InitGlobeControl.
            logger.Debug("节点树控件创建");
            // Created on the window thread and hosted in the tree dock panel's container.
            _TreeViewList tree = new _TreeViewList();
            // Stored before the handler is subscribed, so the subscription goes through the
            // interface.
            this.TreeView = tree;
            // The handler shows the remove menu on a right click.
            TreeView.MultiNodeSelected += TreeView_MultiNodeSelected;

            // Binds the tree to the main scene; the constructor sets it once more after
            // Parallel.Invoke.
            TreeView.GlobeControl = this.GlobeControl;

            // Hosts the tree inside the designer's dock panel.
            treedockPanel_Container.Controls.Add(tree);
            logger.Debug("节点树控件创建成功");
        }

        /// <summary>
        /// 设置快捷按钮
        /// </summary>
        private void InitHudButtons()
        {
            // Runs in parallel with the other Load steps; a failure is only logged, leaving
            // ToolButton null or half set up.
            try
            {
                // Logs the start of the HUD setup.
                logger.Debug("初始化球浮动按钮数据");
                // The HUD configuration is parsed separately from the menus and ribbon.
                IElement hudConfig = ConfigHandle.AnalysisHudQuickBarConfig();
                // CreateControl builds the control that the cast turns into the HUD bar.
                ToolButton = hudConfig.CreateControl() as IHudQuickBar;
                // Binds the HUD buttons to the main scene.
                ToolButton.Init(GlobeControl);
                // No filter: every HUD child is added, with click handling.
                this.AddControls(hudConfig, null);
                // Logged only when every step above succeeded.
                logger.Debug("球浮动按钮初始化成功");
            }
            catch (Exception ex)
            {
                // Logged with the exception attached, and startup continues.
                logger.Error("球浮动按钮初始化异常", ex);
            }
        }

        /// <summary>
        /// 初始化菜单栏
        /// </summary>
        private void InitMenuStrip()
        {
            // A failure is only logged, and MenuManager then stays null.
            try
            {
                // Times the whole menu build for the log line.
                StopWatchTime stopWatch = TimeFactory.StartNew();
                // Logs the start of the menu build.
                logger.Debug("初始化下拉菜单数据");
                // Parsed fresh from ConfigHandle on each call.
                IElement menuConfig = this.ConfigHandle.AnalysisMenuConfig();
                // CreateControl sets the ItemControl that is read below.
                menuConfig.CreateControl();
                // Adds every child element, with no permission filter.
                this.AddControls(menuConfig, null);
                // Null when the root control does not implement IMenuManager.
                this.MenuManager = menuConfig.ItemControl as IMenuManager;
                // Logs the elapsed time when the menus were built.
                logger.Debug($"下拉菜单数据初始化成功，{stopWatch.GetMillisecondStop()}");
            }
            catch (Exception ex)
            {
                // Logged, and startup continues without menus.
                logger.Error("下拉菜单数据初始化异常", ex);
            }
        }

        /// <summary>
        /// 获取控件指定tabpage数据然后再初始化
        /// </summary>
        /// <param name="tabKey"></param>
        /// <returns></returns>
        public IControl InitTabControl(string tabKey)
        {
            // Returns null for an empty key, for a name with no match, or when building throws.
            try
            {
                // A null or empty key skips the configuration lookup entirely.
                if (!string.IsNullOrEmpty(tabKey))
                {
                    // Times the tab build for the log line.
                    StopWatchTime stopWatch = TimeFactory.StartNew();
                    // Logs the start of the tab build.
                    logger.Debug("初始化Tab数据");
                    // Takes the first child whose Name equals tabKey and works on a Clone of it,
                    // so the parsed element itself is not changed.
                    IElement tabConfig = (ConfigHandle.AnalysisTabConfig().ChildElement.Where(o => o.Name == tabKey).FirstOrDefault() as TabControl)?.Clone();
                    // Null when nothing matches or the match is not a TabControl.
                    if (tabConfig != null)
                    {
                        // Builds the cloned tab's own control.
                        tabConfig.CreateControl();
                        // The children pass no permission filter and get the shared click handler.
                        this.AddControls(tabConfig, null);
                        // Logs the elapsed time for the finished tab.
                        logger.Debug($"Tab数据初始化成功，{stopWatch.GetMillisecondStop()}");
                        // The caller receives the new control and decides where to place it.
                        return tabConfig.ItemControl;
                    }
                }
            }
            catch (Exception ex)
            {
                // The method still returns null after logging.
                logger.Error("Tab数据初始化异常", ex);
            }
            // Reached on every path that did not return a built control.
            return null;
        }


        /// <summary>
        /// 初始化Ribbon
        /// </summary>
        private void InitRibbons()
        {
            // A failure is logged and leaves the ribbon partly filled.
            try
            {
                // Times the ribbon build for the log line.
                StopWatchTime stopWatch = TimeFactory.StartNew();
                // Logs the start of the ribbon build.
                logger.Debug("初始化Ribbon控件信息");
                // Parsed fresh from the configuration handle.
                IElement ribbonConfig = this.ConfigHandle.AnalysisRibbonConfig();
                // Points the configuration root at the designer-made ribbon, so children attach to
                // it and no new ribbon is created.
                ribbonConfig.ItemControl = this.ribbonControl;
                // Applies the configured enabled state to the existing ribbon.
                ribbonConfig.ItemControl.itemEnable = ribbonConfig.Enable;
        
                // Handlers can edit the configuration tree in Data before any child is added.
                BeforeInitRibbonControls?.Invoke(this, new BeforeInitRibbonControlsEventArgs { Data = ribbonConfig });
                // Each element passes through FunctionPermit, where a BeforeAddControl handler may
                // drop it together with its subtree.
                this.AddControls(ribbonConfig, el => FunctionPermit(el));
                // Logs the elapsed time for the ribbon build.
                logger.Debug($"Ribbon控件初始化成功，{stopWatch.GetMillisecondStop()}");
                // Set after the items are added, so the ribbon shows no expand/collapse button.
                ribbonControl.ShowExpandCollapseButton = DefaultBoolean.False;
            }
            catch (Exception ex)
            {
                // Logged with the exception, and startup continues.
                logger.Error("Ribbon控件初始化异常", ex);
            }
        }
        /// <summary>
        /// 添加Ribbon权限控制
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        private bool FunctionPermit(IElement el)
        {

            // With no BeforeAddControl subscriber, IsCancel stays false and every element is
            // allowed.
            FunctionPermitEventArgs eventArgs = new FunctionPermitEventArgs();
            // Handlers see the element about to be added.
            eventArgs.Element = el;
            // Starts uncancelled; any handler may set it.
            eventArgs.IsCancel = false;
            // Handlers run in subscription order, and a later one can undo an earlier cancel.
            this.BeforeAddControl?.Invoke(this, eventArgs);
            // true means the element is added.
            return !eventArgs.IsCancel;
        }
        /// <summary>
        /// 初始化BackStage
        /// </summary>
        private void InitBackStage()
        {
            // Same pattern as InitRibbons, but with no permission filter.
            try
            {
                // Times the back stage build for the log line.
                StopWatchTime stopWatch = TimeFactory.StartNew();
                // Logs the start of the back stage build.
                logger.Debug("初始化后台视图控件信息");
                // Parsed fresh from the configuration handle.
                IElement backStageConfig = this.ConfigHandle.AnalysisBackStageConfig();
                // Binds the configuration root to the designer's back stage instead of creating a
                // new one.
                backStageConfig.ItemControl = this.backstageViewControl;
                // Applies the configured enabled state to the existing back stage.
                backStageConfig.ItemControl.itemEnable = backStageConfig.Enable;
                // Adds every child element to the back stage.
                this.AddControls(backStageConfig, null);
                // Replaces the designer text with the configured caption.
                ribbonControl.ApplicationButtonText = backStageConfig.Caption;
                // Logs the elapsed time for the back stage build.
                logger.Debug($"后台视图控件初始化成功，{stopWatch.GetMillisecondStop()}");
            }
            catch (Exception ex)
            {
                // Logged, and startup continues with the designer back stage.
                logger.Error("后台视图控件初始化异常", ex);
            }
        }

        /// <summary>
        /// Walks the element tree depth-first: each accepted child gets the shared click handler,
        /// is attached to its parent, and then has its own children added.
        /// </summary>
        public void AddControls(IElement element, Func<IElement, bool> func = null)
        {
            // A null element or a null child list adds nothing.
            if (element != null && element.ChildElement != null)
            {
                // Sorts by Index with nulls keyed as 10000; for example, Indexes 2, 0 and a null
                // child order as 0, 2, null. OrderBy is stable for equal keys.
                List<IElement> orderEl = element.ChildElement.OrderBy(o => o == null ? 10000 : o.Index).ToList();
                // Walks the sorted copy, in Index order.
                foreach (IElement control in orderEl)
                {
                    // Null children are skipped after sorting.
                    if (control != null)
                    {
                        // Without a filter, every element passes.
                        bool pass = func == null ? true : func(control);
                        // A rejected element's children are never visited, so they are skipped
                        // with it.
                        if (pass)
                        {
                            // ItemControl must already exist, since the click handler is
                            // subscribed on it.
                            var childControl = control.ItemControl;
                            // Every click then goes through Control_ItemMouseClick and the
                            // BeforeClickControl veto.
                            childControl.ItemMouseClick += Control_ItemMouseClick;
                            // The child is attached to its parent before its own children are
                            // added.
                            element.AddElement(control);
                            // Passes the same filter down, so the permission check covers the
                            // whole depth.
                            AddControls(control, func);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        /// <param name="item"></param>
        public void BindClick(IElement item)
        {
            // Creates a new control from the element and wires it to the shared click handler.
            IControl control = item.CreateControl();
            control.ItemMouseClick += Control_ItemMouseClick;
        }
        /// <summary>
        /// Same as the element overload, but for a control that already exists.
        /// </summary>
        public void BindClick(IControl item)
        {
            // Routes its clicks through the BeforeClickControl veto.
            item.ItemMouseClick += Control_ItemMouseClick;
        }
        /// <summary>
        /// Like SetDefaultConfig but without choosing a tab or initialising again; the flag sets
        /// dialog mode.
        /// </summary>
        public void ShowBackStageView(bool flag = true)
        {
            // Turning animation off makes the back stage open immediately.
            backstageViewControl.Office2013StyleOptions.AllowShowHideAnimation = false;
            // Opens the back stage through the ribbon's application button.
            this.ribbonControl.ShowApplicationButtonContentControl();
            // The flag decides whether the back stage opens in dialog mode.
            backstageViewControl.SetDialog(flag);
            // Animation is restored afterwards.
            backstageViewControl.Office2013StyleOptions.AllowShowHideAnimation = true;
        }
        /// <summary>
        /// 添加控件
        /// </summary>
        /// <param name="control">要添加的控件</param>
        /// <param name="parentControl">父控件</param>
        public void AddControl(IControl control, IControl parentControl)
        {
            // With a null parent, the control is only registered and not placed anywhere.
            if (parentControl != null)
                parentControl.addChildItem(control);
            // Registered globally in both cases.
            GarneVex.Instance.AddControl(control);
        }
        /// <summary>
        /// 隐藏RibbonPage
        /// </summary>
        public void HideRibbonPage()
        {
            // Collapses the ribbon pages and leaves the page headers visible.
            this.ribbonControl.Minimized = true;
        }
        /// <summary>
        /// 显示RibbonPage
        /// </summary>
        public void ShowRibbonPage()
        {
            // Expands the ribbon pages again.
            this.ribbonControl.Minimized = false;
        }

        /// <summary>
        /// 设置全屏
        /// </summary>
        public void SetFullScreenStat()
        {
            // Toggles on _isFullScreen, not on _mainFormType.
            if (_isFullScreen)
                this.ExitFillScreen();
            else
                this.SetFullScreen();
        }

        /// <summary>
        /// Every click on a configuration-built control arrives here.
        /// </summary>
        private void Control_ItemMouseClick(object sender, ControlClickArgs e)
        {
            // A click with no control is ignored.
            IControl control = e.Control;
            if(null != control)
            {
                // A new argument object is made for each click.
                ClickControlEventArgs clickControlArgs = new ClickControlEventArgs();
                clickControlArgs.Control = control;
                clickControlArgs.IsCancel = false;
                // Any BeforeClickControl handler may set IsCancel to stop the action.
                this.BeforeClickControl?.Invoke(this, clickControlArgs);
                // Only an uncancelled click runs the control's registered action.
                if (!clickControlArgs.IsCancel)
                    GarneVex.Instance.RunControlAction(e);
            }
        }
        /// <summary>
        /// Calling it again while in full screen does nothing.
        /// </summary>
        public void SetFullScreen()
        {
            // Guards against reparenting twice.
            if (!_isFullScreen)
            {
                // Set first, so a second call is ignored.
                _isFullScreen = true;
                // Created on the first call only and then reused; later calls keep its first icon
                // and title.
                if (formFullScreen == null)
                {
                    // Created once and owned by this form.
                    formFullScreen = new FormFullScreen(this);
                    formFullScreen.Icon = this.IconOptions.Icon;
                    // Example: document "A" and application "B" give the title "A-B".
                    formFullScreen.Text = ApplicationDocumentCaption + "-" + ApplicationCaption;
                    // As the owner, this form keeps the full-screen window above it.
                    formFullScreen.Owner = this;
                }
                // Moves the live scene container into the full-screen form at the Win32 level;
                // nothing is recreated.
                SetParent(splitContainerControl.Handle, formFullScreen.Handle);
                // Dock is cleared so the size set below takes effect.
                splitContainerControl.Dock = DockStyle.None;
                // Placed at the top-left corner of the full-screen form.
                splitContainerControl.Location = new Point(0, 0);
                // Left and Top repeat the origin set on the line above.
                splitContainerControl.Left = 0;
                splitContainerControl.Top = 0;
                // Sized to the primary screen, whichever screen the form is on.
                splitContainerControl.Width = Screen.PrimaryScreen.Bounds.Width;
                // Height also follows the primary screen.
                splitContainerControl.Height = Screen.PrimaryScreen.Bounds.Height;
                // Written directly, so MainFormTypeChanged is not raised by this method.
                _mainFormType = MainFormType.SprintScreen;
                // Shows the reused full-screen window.
                formFullScreen.Show();
            }
        }
        /// <summary>
        /// Does nothing unless currently in full screen.
        /// </summary>
        public void ExitFillScreen()
        {
            //由全屏变为单屏
            if (_isFullScreen)
            {
                // Cleared first, so a repeated call does nothing.
                _isFullScreen = false;
                // Puts the container back inside globeDockPanel at the Win32 level.
                SetParent(splitContainerControl.Handle, globeDockPanel.Handle);
                // Restores the fill layout that the container had before full screen.
                splitContainerControl.Dock = DockStyle.Fill;
                // Re-maximises the main form.
                this.WindowState = FormWindowState.Maximized;
                // Written directly, without the event.
                _mainFormType = MainFormType.FullScreen;
                // Hides the full-screen form and keeps it for the next time.
                formFullScreen?.Hide();
            }
        }
        /// <summary>
        /// 双屏
        /// </summary>
        public void SetDoubleScreen()
        {
            // The secondary tree and bar are built on the first call only; later calls just show
            // the bar again.
            if (bar == null && DoubleTreeView == null)
            {
                // 附属三维球不接收拖拽数据
                DoubleGlobeControl.AllowDrop = false;
                // A second, independent tree bound to the secondary scene.
                _TreeViewList doubleTree = new _TreeViewList();
                // Binds the new tree to the secondary scene.
                doubleTree.GlobeControl = DoubleGlobeControl;
                // Kept in the property so other code can reach it.
                DoubleTreeView = doubleTree;
                // Docked on the right through the designer-made dock manager.
                bar = dockManager.CreateDoubleDockBar(DockStyle.Right, UIPanelDockState.UIPanelStyleDockLeftAutoHide);
                // Hosts the secondary tree inside the new bar.
                bar.BarBuild(doubleTree);
                // Fixed width and title; the bar cannot float or be closed by the user.
                bar.BarWidth = 250;
                bar.Title = "附属球图层管理器";
                bar.AllowFloating = false;
                bar.ShowCloseButton = false;
                // Kept in the property so other code can reach the bar.
                DoubleTreeDockPanel = bar;
            }
            // Shows the bar on every call, new or reused.
            bar?.BarShow();
            // Both scene views become visible side by side.
            this.splitContainerControl.PanelVisibility = SplitPanelVisibility.Both;
            // Example: a container 588 wide places the splitter at 294.
            this.splitContainerControl.SplitterPosition = this.splitContainerControl.Width / 2;
            // Written directly, without the event.
            _mainFormType = MainFormType.DoubleScreen;
        }

        /// <summary>
        /// 退出双屏
        /// </summary>
        public void OutDoubleScreen()
        {
            // The bar is hidden, not destroyed, so SetDoubleScreen can show it again.
            bar?.BarHide();
            // Only the main scene stays visible.
            this.splitContainerControl.PanelVisibility = SplitPanelVisibility.Panel1;
            // Returns to the single-view state, written without the event.
            _mainFormType = MainFormType.FullScreen;

        }
        /// <summary>
        /// 显示Ppt
        /// </summary>
        public void AddPPtControl(Control control)
        {
            // Controls.Clear removes the old content without disposing it.
            pptPanel.Controls.Clear();
            // Fills the panel with the new content.
            control.Dock = DockStyle.Fill;
            // GetPPtControl returns this control as the first child.
            pptPanel.Controls.Add(control);
        }
        /// <summary>
        /// 退出ppt
        /// </summary>
        public void ExitPPtControl()
        {
            // Disposes the hosted controls and leaves the panel's visibility unchanged.
            foreach (Control control in pptPanel.Controls)
            {
                // Each control is disposed in turn.
                control?.Dispose();
            }
        }

        /// <summary>
        /// 设置PPt窗口
        /// </summary>
        private void SetPPtScreen()
        {
            // Hides the scene container so the panel can fill the same area.
            splitContainerControl.Visible = false;
            // The panel is visible only in this mode.
            pptPanel.Visible = true;
            // Fill docking lets the panel take over the space the scene container leaves.
            pptPanel.Dock = DockStyle.Fill;
            // Written directly, without the event.
            _mainFormType = MainFormType.PPtView;
        }

        /// <summary>
        /// 退出ppt窗口
        /// </summary>
        private void OutPPtScreen()
        {
            // Shows the scene container again.
            splitContainerControl.Visible = true;
            // Hides the panel without changing its content.
            pptPanel.Visible = false;
            // Returns to the single-view state.
            _mainFormType = MainFormType.FullScreen;
        }

        /// <summary>
        /// Undoes the current mode first, then applies the new one; FullScreen needs no Set step
        /// beyond that.
        /// </summary>
        private void SetMainFormType(MainFormType value)
        {
            // Reads _mainFormType before the setter overwrites it.
            this.OutMainFormType();
            // Dispatches on the requested mode.
            switch (value)
            {
                // Leaving the previous mode is enough to reach the single view.
                case MainFormType.FullScreen:
                    // Nothing further to do for the single view.
                    break;
                case MainFormType.DoubleScreen:
                    // Builds or shows the secondary tree and splits the view.
                    SetDoubleScreen();
                    break;
                case MainFormType.PPtView:
                    // Swaps the scene container for the presentation panel.
                    SetPPtScreen();
                    break;
                case MainFormType.SprintScreen:
                    // Reparents the scene container into the full-screen form.
                    SetFullScreen();
                    break;
            }
        }
        /// <summary>
        /// Each case calls the exit step for the mode being left.
        /// </summary>
        private void OutMainFormType()
        {
            // Dispatches on the mode currently stored.
            switch (_mainFormType)
            {
                // The single view has nothing to undo.
                case MainFormType.FullScreen:
                    // Nothing to undo for the single view.
                    break;
                case MainFormType.DoubleScreen:
                    // Hides the secondary bar and Panel2.
                    OutDoubleScreen();
                    break;
                case MainFormType.PPtView:
                    // Brings the scene container back and hides the panel.
                    OutPPtScreen();
                    break;
                case MainFormType.SprintScreen:
                    // Only does anything while _isFullScreen is true.
                    ExitFillScreen();
                    break;
            }
        }

        /// <summary>
        /// BeforeFormClosing runs first and may cancel; then unsaved work is offered for saving,
        /// and only then does cleanup run.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A handler that sets e.Cancel stops everything below.
            this.BeforeFormClosing?.Invoke(sender, e);
            // Stops before any save prompt or cleanup.
            if (e.Cancel)
            {
                return;
            }
            // 保存工程文件
            if (this.WorkSpaceMgr.NeedSave)
            {
                // Three buttons: Yes saves, No closes without saving, Cancel keeps the form open.
                XtraMessageBoxArgs args = MessageArgs.GetYesNoCancel(this, this.ApplicationCaption,
                          "是否将更改保存到 " + this.ApplicationDocumentCaption + " 中？",
                          MessageBoxIcon.Warning, "保存", "不保存", "取消");
                // Blocks until the user chooses.
                DialogResult res = XtraMessageBox.Show(args);
                // Only the save path closes the history.
                if (res == DialogResult.Yes)
                {
                    // If the save dialog is cancelled here, the form stays open, as for Cancel.
                    if (string.IsNullOrEmpty(WorkSpaceMgr.RealWorkPath))
                    {
                        // No Title is set here, unlike SaveWorkSpace.
                        SaveFileDialog sfd = new SaveFileDialog();
                        // Offers only the *.tpz project file type.
                        sfd.Filter = "工程文件(*.tpz)|*.tpz";
                        // Blocks until a file is chosen or the dialog is cancelled.
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            // An exception from Save is not caught here and leaves this handler.
                            WorkSpaceMgr.Save(sfd.FileName);
                        }
                        else
                        {
                            // Keeps the form open, as the Cancel button does.
                            e.Cancel = true;
                            // Skips the cleanup below.
                            return;
                        }
                    }
                    else
                    {
                        // Saves to the existing project path.
                        WorkSpaceMgr.Save();
                    }
                    //关闭历史记录
                    WorkSpace.Instance.CloseHistory();
                }
                else if (res == DialogResult.Cancel)
                {
                    // Keeps the form open and skips cleanup.
                    e.Cancel = true;
                    // Skips the cleanup below.
                    return;
                }
            }
            //清空注册的按键
            MouseActionType.ActionType.ClearKeyAndAction();
            // Raised after the key actions are cleared and before the scene panel is emptied.
            this.AfterFormClosing?.Invoke(sender, e);
            // Removes the scene container from globeDockPanel.
            AfterClosing();
        }
        /// <summary>
        /// 关闭前清理三维视图
        /// </summary>
        private void AfterClosing()
        {
            // Removes the controls without disposing them.
            this.globeDockPanel.Controls.Clear();
        }

        /// <summary>
        /// Runs after closing has finished, when no handler cancelled it.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Logged before the process is ended.
            logger.Info("关闭本进程");
            // Kill ends every thread at once, so the shutdown does not wait for any background
            // work.
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// 设置工程文件标题
        /// </summary>
        /// <param name="caption"></param>
        public void SetProjectCaption(string caption)
        {
            // BeginInvoke lets any thread call this; the caption changes later, on the window
            // thread, and requires the window handle to exist.
            BeginInvoke(new MethodInvoker(() =>
            {
                // The new caption is also what later save prompts and the full-screen title read.
                ribbonControl.ApplicationDocumentCaption = caption;
            }));
        }

        /// <summary>
        /// 设置窗体标题
        /// </summary>
        /// <param name="caption"></param>
        public void SetApplicationCaption(string caption)
        {
            // Queued onto the window thread like SetProjectCaption.
            BeginInvoke(new MethodInvoker(() =>
            {
                // Changes the application part of the title.
                ribbonControl.ApplicationCaption = caption;
            }));
        }

        /// <summary>
        /// 设置窗体图标
        /// </summary>
        /// <param name="icon"></param>
        public void SetApplicationIcon(Icon icon)
        {
            // Queued onto the window thread.
            BeginInvoke(new MethodInvoker(() =>
            {
                // A null icon hides the icon area and keeps the old Icon object.
                if (icon != null)
                {
                    // Replaces the window icon.
                    this.Icon = icon;
                }
                else
                {
                    // Hides the icon area without clearing the Icon.
                    this.ShowIcon = false;
                }



            }));
        }
        /// <summary>
        /// 设置耗时信息(带缓存)
        /// </summary>
        /// <param name="text"></param>
        public void SetOperationInfo(string text)
        {
            // Writes the status bar item directly, without BeginInvoke, so the caller must already
            // be on the window thread.
            this.barStaticText.Caption = text;
        }
        /// <summary>
        /// 屏幕输出信息
        /// </summary>
        /// <param name="message"></param>
        public virtual void Output(string message)
        {
        }
        /// <summary>
        /// 屏幕输出信息
        /// </summary>
        /// <param name="message"></param>
        public virtual void Output(IWin32Window owner, string message, InfoType Type)
        {
            // Shows the alert over the given owner window.
            AlertMessage.AlertShow(owner, message, Type);
        }
        /// <summary>
        /// 屏幕输出信息
        /// </summary>
        /// <param name="message"></param>
        public virtual void Output(string message, InfoType Type)
        {
            // Anchors the alert to the main scene view; AlertMessage must already exist.
            AlertMessage.AlertShow(this.GlobeControl, message, Type);
        }


        /// <summary>
        /// Does nothing here; derived forms can override it.
        /// </summary>
        public virtual void Output(Exception ex)
        {
        }

        /// <summary>
        /// 提示确认框
        /// </summary>
        /// <param name="message"></param>
        public void ShowWarningMessageBox(string message)
        {
            // A modal warning titled with the application caption.
            XtraMessageBox.Show(this, message, this.ApplicationCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 重置当前操作
        /// </summary>
        public void ResetAction()
        {
            // Sets NoAction with an empty key, so no 3D mouse tool stays active.
            ActionType.SetAction(EnumAction3D.NoAction, "");
            // Refreshes the ribbon buttons' status after the action is cleared.
            GarneVex.Instance.RefreshRibbonChildControlStatus();
            // Redraws the scene without the cancelled tool.
            GlobeControl.Refresh();
        }

        /// <summary>
        /// Divides the real desktop height by the logical screen height; for example, 1080 ÷ 864 =
        /// 1.25, which is 125%.
        /// </summary>
        private static double GetScreenScalingFactor()
        {
            // A screen-wide Graphics is used to obtain a device context.
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            // GetDeviceCaps needs a raw device context handle.
            IntPtr hdc = g.GetHdc();
            // DESKTOPVERTRES gives the real vertical resolution, whatever the DPI scaling.
            int LogicalScreenHeight = GetDeviceCaps(hdc, (int)DeviceCap.DESKTOPVERTRES);
            // Divided as doubles, so the fraction is kept.
            double ScreenScalingFactor = (double)LogicalScreenHeight / (double)Screen.PrimaryScreen.Bounds.Height;
            return ScreenScalingFactor; // 1.25 = 125%
        }



        /// <summary>
        /// GetDeviceCaps index constants; only DESKTOPVERTRES is passed, by GetScreenScalingFactor.
        /// </summary>
        enum DeviceCap
        {
            /// <summary>
            /// 逻辑纵向线纹理的像素数
            /// </summary>
            VERTRES = 10,

            /// <summary>
            /// 物理宽度
            /// </summary>
            PHYSICALWIDTH = 110, // Physical Width in device units

            // SETUP: stretching factor when printing a document to a typical printer

            /// <summary>
            /// 拉伸因子
            /// </summary>
            SCALINGFACTORX = 114,

            /// <summary>
            /// 逻辑纵向线纹理的像素数
            /// </summary>
            DESKTOPVERTRES = 117
        }
        /// <summary>
        /// 获取菜单控件
        /// </summary>
        /// <returns></returns>
        public Control GetPPtControl()
        {
            // Null when no presentation control is hosted.
            Control control = null;
            // Guards the index access below.
            if (pptPanel.Controls.Count > 0)
            {
                // Returns only the first hosted control.
                control = pptPanel.Controls[0];
            }
            // Null if the panel is empty.
            return control;
        }

        /// <summary>
        /// A wrapper that sets this form as the message box owner.
        /// </summary>
        public void MessageBox(string text, string title, MessageBoxButtons oK, MessageBoxIcon warning)
        {
            // Modal to this form.
            XtraMessageBox.Show(this, text, title, oK, warning);
        }
    }
}
