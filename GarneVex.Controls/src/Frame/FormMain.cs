/*
 * The application's main ribbon window: the constructor builds the globe control, layer tree,
 * alert, progress bar, drop-down menu and authentication object, and `Init` then sets up the
 * workspace, plug-ins, shortcuts, proxy, ribbons, backstage and the embedded browser engine. The
 * `Shown` handler moves the globe into the split container, logs in, opens the project and ends in
 * `FinishStartupAfterLayers`, which raises `FormLoaded`. Display modes (normal, full screen, PPt
 * editing, map layout) go through `MainFormType`; they share `splitContainerControl` and
 * `modeHostPanel` and report each step through `MainFormTypeChanged`. Key presses reach the
 * shortcut registry and files dropped on the globe reach `ProcessShellFileDrop`.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.CommonTools.StopWatch;
using GarneVex.CommonTools.Xml;
using GarneVex.Controls.Entity.Control.Message;
using GarneVex.Controls.Forms;
using GarneVex.Core;
using GarneVex.Core.Input;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Control.Ribbon;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using DalnoLin.Controls;
using DalnoLin.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.Classes;
using NLog;
using System.Runtime.InteropServices;
using GarneVex.Frame;


namespace GarneVex.Frame {
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm, IFormMain {

        /// <summary>
        /// Guard for `RegisterShortcutCatalog`. It is set before the catalog is read, so a second
        /// call registers nothing, even if the first call threw partway through.
        /// </summary>
        private bool _applicationShortcutCommandsRegistered;
        /// <summary>
        /// Created in the constructor before `InitializeComponent`. All startup steps after that
        /// point can log through it.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// Started first in the constructor so the coordinate data is read on a worker thread while
        /// the rest of startup runs. `FinishStartupAfterLayers` waits on it at the very end.
        /// </summary>
        private Task coordinateTask;
        /// <summary>
        /// Minimum width for every dock panel, taken from the tree panel in `FormMain_Shown`. It
        /// stays 0 until then, so `FormMain_SizeChanged` widens nothing before the form is shown.
        /// </summary>
        private int barWidth;
        /// <summary>
        /// Polls the globe's temporary terrain snapping every 50 ms, which is 20 ticks a second. It
        /// is stopped and released in `FormMain_FormClosed`.
        /// </summary>
        private System.Windows.Forms.Timer _tempSnapPollTimer;
        /// <summary>
        /// False until `FinishStartupAfterLayers` runs. Until then, a login-state change only
        /// resyncs the globe and does not pop the purchase or desktop notices.
        /// </summary>
        private bool _touchPurchaseMsgReady;

        /// <summary>
        /// 应用程序主窗口（具备DocXP用户界面外观的Ribbon窗体）
        /// </summary>
        public FormMain(MenuConfigHandle configHandle) {
            // Created before anything else so the list is never null for code that adds
            // third-party handlers.
            this.ThirdConfigHandles = new List<IConfigHandle>();
            this.coordinateTask = InitCoordinate();
            this.ConfigHandle = configHandle;
            logger = VelviVio.Instance.LogManager.CreateLog(this.GetType());
            logger.Debug("InitializeComponent");
            // `InitGlobeControl` below docks `globeDockPanel`, and `InitTreeView` fills
            // `treedockPanel_Container`. Both need the controls that `InitializeComponent`
            // creates, so it must run first.
            this.InitializeComponent();
            logger.Debug("InitializeComponent成功");
            logger.Debug("主窗体基础控件创建");
            // Must precede the parallel block: `InitTreeView` and `InitAlertMessage` both read
            // `GlobeControl`, which is null until this call sets it.
            this.InitGlobeControl();

            // Runs the four initialisers at once and returns only when all four have finished. Any
            // exception surfaces as an `AggregateException` from the constructor.
            Parallel.Invoke(
                () => this.InitTreeView(),
                () => this.InitAlertMessage(),
                () => this.InitBuried(),
                () => this.InitPorgressBar()
            );
            // On the window's thread: a menu's drop-down built on a worker thread never opens under Mono.
            this.InitMenuStrip();

            //登录权限框架初始化
            bool flag = this.InitLoginManager();
            // A missing authentication file, an unreadable frame config or a failed activation all
            // land here. The process is killed instead of continuing without an authority object.
            if (!flag) {
                XtraMessageBox.Show("GarneVex.Authentication.dll程序集缺失或者已损坏，权限对象实例化失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                return;
            } else {
                // Every login change re-evaluates touch support from the new license. The notices
                // are queued on the window thread only after startup has completed.
                Authority.LoginStateChanged += (s, e) => {
                    SyncGlobeByLicense();
                    if (_touchPurchaseMsgReady) {
                        BeginInvokeTask(() => {
                            Authority?.ShowTouchPurchaseMsg();
                            Authority?.ShowDesktopNotice();
                        });
                    }
                };
            }
            logger.Debug("主窗体基础控件创建成功");

            this.FormClosing += this.FormMain_FormClosing;
            this.FormClosed += this.FormMain_FormClosed;
            this.KeyDown += this.FormMain_KeyDown;
            this.KeyUp += this.FormMain_KeyUp;
            // The three controls that cover most of the window all route mouse movement to one
            // handler. That handler hides the layer tree's floating toolbar.
            this.ribbonControl.MouseMove += FormMain_MouseMove;
            this.GlobeControl.MouseMove += FormMain_MouseMove;
            this.ribbonStatusBar.MouseMove += FormMain_MouseMove;
            // Lets the form's `KeyDown` and `KeyUp` handlers see keys before the focused child
            // control, including keys typed while the globe has focus.
            this.KeyPreview = true;
            // The window stays above others during startup. `FormMain_Shown` clears this after
            // `InitFrmMain`, and the catch blocks in `Init` and `FormMain_Shown` clear it on
            // failure.
            this.TopMost = true;
            _tempSnapPollTimer = new System.Windows.Forms.Timer { Interval = 50 };
            _tempSnapPollTimer.Tick += TempSnapPollTimer_Tick;
            _tempSnapPollTimer.Start();
        }

        /// <summary>
        /// 资源加载完成，界面显示完成后的依赖项初始化
        /// </summary>
        public void Init() {
            // Must be called after construction and before the form is first shown. The `Shown`
            // handler is only attached at the end of this method, so a later call would miss
            // startup completion.
            try {
                // The tree created in the constructor is handed to the globe here, after both
                // exist.
                this.GlobeControl.TreeView = this.TreeView;
                barStaticText.ItemClick += new ItemClickEventHandler(BarStaticText_ItemClick);
                // The coordinate text is empty until a system is set, so its fixed caption takes the click too.
                barStaticFixedText.ItemClick += new ItemClickEventHandler(BarStaticText_ItemClick);
                // Creates `WorkSpaceMgr`. `InitPlug` and the shortcut actions such as
                // `Workspace.Save` run later and use it.
                InitWorkSpaceMgr();
                // The core's mouse modes (drawing, selecting, measuring), which SetAction looks up: registered once, before the plug-ins.
                Mouse.RegisterAcion();
                InitPlug();   //插件组配
                // Runs after the plug-ins are registered. It reads the shortcut catalog and the
                // user key bindings into the registry.
                InitializeShortcutSystem();
                // Fills `ProxyInfo`, which `FormMain_Shown` reads to configure the globe's proxy.
                InitProxyInfo();  //初始化代理服务器配置信息

                // The ribbon, the backstage and the browser engine are initialised side by side.
                // Each of the ribbon and backstage initialisers catches and logs its own failure.
                Parallel.Invoke(
                        () => this.InitRibbons(),
                        () => this.InitBackStage(),
                        () => this.InitCef()
                    );

                // Both handlers are attached only after every step above has succeeded.
                this.SizeChanged += this.FormMain_SizeChanged;
                this.Shown += this.FormMain_Shown;

            } catch (Exception ex) {
                this.TopMost = false;
                // `TopMost` is cleared first, so a failed start does not leave the window pinned
                // above others.
                throw ex;
            }
        }
        /// <summary>
        /// True until the first `SizeChanged` event.
        /// </summary>
        private bool isFirst = true;
        /// <summary>
        /// The first resize sizes the ribbon to the client width and hides the status bar until
        /// `FormMain_Shown` shows it again. Every resize, including the first, keeps each dock
        /// panel at least `barWidth` wide. Example: with `barWidth` 310, a panel dragged to 250 is
        /// reset to 310, and one at 400 is left alone.
        /// </summary>
        private void FormMain_SizeChanged(object sender, EventArgs e) {
            if (isFirst) {
                this.ribbonControl.Width = this.ClientSize.Width;
                this.ribbonControl.Refresh();
                this.ribbonStatusBar.Visible = false;
                isFirst = false;
            }
            foreach (DevExpress.XtraBars.Docking.DockPanel item in dockManager.Panels) {
                if (item.Width < barWidth) {
                    item.Width = barWidth;
                }
            }

        }

        /// <summary>
        /// Runs once the window is visible. It moves the globe into the split container, applies
        /// branding, logs in, sets navigation speeds and proxy, then either opens the project or
        /// goes straight to the final startup step.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e) {
            try {
                // The tree panel's width at first display becomes the floor that
                // `FormMain_SizeChanged` enforces on all dock panels.
                barWidth = treeDockPanel.Width;
                this.ribbonStatusBar.Visible = true;
                // The globe was created in the constructor but is only parented here. Its host is
                // Panel1 of the split container, the same place `RestoreGlobeToDefaultHost` puts
                // it back.
                this.splitContainerControl.Panel1.Controls.Add(this.GlobeControl);

              
                InitFrmMain();
                this.TopMost = false;

                
                // The argument is passed as `false`. A failed login asks the application to exit.
                bool flag = this.Authority.Login(false);
                if (!flag) {
                    Application.Exit();
                }
                // Applies the logged-in license to the globe's touch support before the project
                // loads.
                SyncGlobeByLicense();

                FrameElement element = this.ConfigHandle.AnalysisConfig() as FrameElement;
                this.BringToFront();
                // Keyboard navigation speeds for the globe's manipulator: pan and eye movement at
                // 50, pitch and roll at 5. The meter-based move speed is turned off.
                GlobeControl.GlobeManipulator.KeyPanSpeed = 50;
                GlobeControl.GlobeManipulator.KeyPitchSpeed = 5;
                GlobeControl.GlobeManipulator.KeyRollSpeed = 5;
                GlobeControl.GlobeManipulator.KeyOperaterMoveMeterSpeedUsed = false;
                GlobeControl.GlobeManipulator.keyMoveEyeSpeed = 50;
                // A proxy is applied only when the config file was read and enables it.
                // Credentials are copied only when account verification is switched on.
                if (ProxyInfo != null && ProxyInfo.UseProxy) {
                    ProxyConfig proxyConfig = new ProxyConfig {
                        isIEProxy = false,
                        IP = ProxyInfo.Ip,
                        port = ProxyInfo.Port
                    };
                    if (ProxyInfo.AccountVrfy) {
                        proxyConfig.username = ProxyInfo.UserName;
                        proxyConfig.password = ProxyInfo.Password;
                    }
                    GlobeControl.Scene.Globe.ProxyParameter = proxyConfig;
                }
                // In normal start mode, the last startup step must wait until the project's layers
                // have loaded.
                if (!element.BaseSetting.StartInfo.BackStage) {
                    EventHandler afterLoad = null;
                    // The handler removes itself on first call, so a later `AfterLoadData` from
                    // another project load does not re-run startup completion.
                    afterLoad = new EventHandler((s, args) => {
                        WorkSpaceMgr.AfterLoadData -= afterLoad;
                        BeginInvokeTask(() => FinishStartupAfterLayers(e));
                    });

                    WorkSpaceMgr.AfterLoadData += afterLoad;
                    // Already on the window thread here, so `Invoke` runs `InitProject`
                    // synchronously before the status check below.
                    this.Invoke(new MethodInvoker(() => {
                        WorkSpaceMgr.InitProject();
                    }));
                    // A `None` status after `InitProject` means no project was opened. The wait is
                    // dropped and completion is queued directly.
                    if (WorkSpaceMgr.Status == WorKSpaceStatus.None) {
                        WorkSpaceMgr.AfterLoadData -= afterLoad;
                        BeginInvokeTask(() => FinishStartupAfterLayers(e));
                    }

                } else {
                    // 后台模式：图层未加载
                    FinishStartupAfterLayers(e);
                }

            } catch (Exception ex) {
                this.TopMost = false;
                throw ex;
            }

        }

        /// <summary>图层加载完成后的收尾（FormLoaded、坐标系等）</summary>
        private void FinishStartupAfterLayers(EventArgs e) {
            // The final startup steps. The wait on `coordinateTask` blocks the window thread until
            // the background coordinate read is done.
            Action runActions = () => {
                // From here on, `LoginStateChanged` also shows the purchase and desktop notices.
                _touchPurchaseMsgReady = true;
                Authority?.ShowTouchPurchaseMsg();
                Authority?.ShowDesktopNotice();
                logger.Info("[Startup] FormLoaded 开始");
                // The `Shown` event's arguments are passed on to `FormLoaded` subscribers.
                FormLoaded?.Invoke(this, e);
                logger.Info("[Startup] FormLoaded 结束");
                this.Activate();
                coordinateTask.Wait();
            };

            // The user-guide file serves as a marker. When it is missing, an empty file is created
            // and closed at once, and the beginner-guide action receives `runActions` so it can
            // run them itself. Later starts find the file and run the actions directly.
            if (!File.Exists(ConfigPath.UserGuideFilePath)) {
                File.Create(ConfigPath.UserGuideFilePath).Close();
                VelviVio.Instance.RunLockAction(null, "GarneVex.BasePlugin.CtrlActions.OnOpenBeginnerGuideCtrlAction",
                    new object[] { runActions });
            } else {
                runActions();
            }
        }


        /// <summary>鼠标移动时隐藏图层树的浮动工具栏</summary>
        private void FormMain_MouseMove(object sender, MouseEventArgs e) {
            // Asks the tree first, so the cast and hide only happen while its floating toolbar is
            // visible.
            if (this.TreeView.GetFloatToolVisible()) {
                var treeView = this.TreeView as GarneVex.Controls.Entity.Control.TreeView._TreeViewList;
                treeView?.SetFloatToolHide();
            }
        }

        /// <summary>
        /// Reading `CoordinateHelper.coordinates` on a worker thread moves any loading that read
        /// triggers off the window thread. The value itself is discarded.
        /// </summary>
        private Task InitCoordinate() {
            Task task = Task.Run(() => {
                List<CoordinateSQLData> coordinateSQLs = CoordinateHelper.coordinates;
            });
            return task;
        }

        private void InitBuried() {
            //埋点数据统计
            VelviVio.Instance.BuriedMgr = new GarneVex.Controls.Entity.Buried.BuriedMgr();
        }

        /// <summary>临时开启过 SnapToTerrain 后，主窗体任一子控件失焦（用户去点别的地方）则关闭。</summary>
        private void TempSnapPollTimer_Tick(object sender, EventArgs e) {
            // While another application is in front, the poll is skipped, so switching away alone
            // does not change the temporary snap state.
            if (!IsCurrentProcessForeground()) return;
            GlobeControl?.PollTempSnap();
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// Compares the process that owns the foreground window with this process. A zero handle,
        /// for instance while focus is changing, counts as not in front.
        /// </summary>
        private static bool IsCurrentProcessForeground() {
            IntPtr hwnd;
            try { hwnd = GetForegroundWindow(); }
            // Without user32 (Mono on Linux) the process is in front when one of its forms is active.
            catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException) { return Form.ActiveForm != null; }
            if (hwnd == IntPtr.Zero) return false;
            // The window's thread id return value is not needed; only the owning process id is
            // used.
            GetWindowThreadProcessId(hwnd, out uint processId);
            return (int)processId == System.Diagnostics.Process.GetCurrentProcess().Id;
        }

        private void FormMain_KeyDown(object sender, KeyEventArgs e) {
            // Ctrl+Z on key down cancels a pending switch-off of temporary snapping before the
            // undo is handled on key up.
            if (e?.Control == true && e.KeyCode == Keys.Z) GlobeControl?.CancelPendingTempSnapOff();
        }

        /// <summary>
        /// 快捷键分发：未由绘制动作处理的按键统一交给快捷键注册表。
        /// </summary>
        private void FormMain_KeyUp(object sender, KeyEventArgs e) {
            if (e.Control && e.KeyCode == Keys.Z && GlobeControl?.ConsumeDrawUndoDoneForCurrentZ() == true)
                return;

            if (e.Control && e.KeyCode == Keys.Z &&
                GlobeControl?.CurrentAction?.MouseAction == EnumMouseAction.ActionInputSketch) {
                logger.Debug("[Undo] 丢弃绘制动作下的多余 Ctrl+Z KeyUp（DevExpress 自动重复）");
                return;
            }

            // 地图布局模式下不分发快捷键
            if (_mainFormType == MainFormType.MapLayout)
                return;

            // The active control is passed so the registry can apply rules such as
            // `AllowWhenTextFocused` and `SceneControlOnly`. Suppressing the key press stops the
            // key from also reaching the focused control.
            if (VelviVio.Instance.ShortcutRegistry.TryDispatch(e, this.ActiveControl)) {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void RegisterShortcutCatalog() {
            if (_applicationShortcutCommandsRegistered)
                return;

            // Set before the work, so a catalog that throws halfway is still not registered twice.
            _applicationShortcutCommandsRegistered = true;
            var registry = VelviVio.Instance.ShortcutRegistry;

            List<ShortcutCatalogEntry> shortcutCatalog = LoadShortcutCatalog();
            foreach (ShortcutCatalogEntry item in shortcutCatalog) {
                // An entry without a command id cannot be addressed, so it is skipped.
                if (string.IsNullOrWhiteSpace(item.commandId))
                    continue;

                Action execute = ResolveShortcutAction(item);
                // Scene-only entries are registered with a null `Execute`. Any other entry whose
                // id has no known action is dropped.
                if (!item.sceneControlOnly && execute == null)
                    continue;

                // Blank categories fall back to "未分类" and blank display names to the command id.
                // An empty or unparsable shortcut text registers the default gesture.
                registry.Register(new ShortcutCmd {
                    CommandId = item.commandId,
                    Category = string.IsNullOrWhiteSpace(item.category) ? "未分类" : item.category,
                    DisplayName = string.IsNullOrWhiteSpace(item.displayName) ? item.commandId : item.displayName,
                    DefaultGesture = ParseShortcutGesture(item.defaultShortcutText),
                    SceneControlOnly = item.sceneControlOnly,
                    AllowWhenTextFocused = item.allowWhenTextFocused,
                    Execute = execute
                });
            }

        }

        private List<ShortcutCatalogEntry> LoadShortcutCatalog() {
            string configPath = ConfigPath.ShortcutCatalogFilePath;
            var entries = JsonHelp.Readjson<List<ShortcutCatalogEntry>>(configPath);

            // When `Readjson` returns null, an empty list is returned, so callers can loop without
            // a null check and register nothing.
            return entries ?? new List<ShortcutCatalogEntry>();
        }

        /// <summary>
        /// Maps a catalog command id to a delegate. Ids are trimmed first, so " Editor.Undo "
        /// matches `Editor.Undo`. Unknown ids and scene-only entries give null.
        /// </summary>
        private Action ResolveShortcutAction(ShortcutCatalogEntry item) {
            if (item == null || item.sceneControlOnly)
                return null;

            string action = (item?.commandId ?? string.Empty).Trim();
            switch (action) {
                case "Workspace.Save":
                    return () => SaveWorkSpace();
                case "Application.Exit":
                    return () => Close();
                case "Editor.Undo":
                    return () => {
                        GlobeControl?.EditorUndo();
                    };
                case "View.ToggleFullScreen":
                    return () => SetFullScreenStat();
                case "View.EscapeFullScreen":
                    // Escape leaves full screen only when it is active, but always resets the
                    // globe's cursor.
                    return () => {
                        if (_isFullScreen) ExitFillScreen();
                        GlobeControl?.SetDefaultCur();
                    };
                case "Scene.HomeView":
                    // A missing action key is filled in on the catalog entry itself. The delegate
                    // reads `item.actionKey` when it runs, not when it is created.
                    if (string.IsNullOrEmpty(item.actionKey)) {
                        item.actionKey = "GarneVex.BasePlugin.CtrlActions.OnProjectExtentCtrlAction";
                    }
                    return () => VelviVio.Instance.RunLockAction(
                        null, item.actionKey, null);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Surrounding whitespace is trimmed before parsing. Both blank text and a failed parse
        /// return `default(ShortcutGesture)`, and the parser's error output is discarded.
        /// </summary>
        private static ShortcutGesture ParseShortcutGesture(string shortcutText) {
            if (string.IsNullOrWhiteSpace(shortcutText))
                return default(ShortcutGesture);

            return ShortcutGestureParser.TryParse(shortcutText.Trim(), out ShortcutGesture gesture, out _)
                ? gesture
                : default(ShortcutGesture);
        }

        /// <summary>
        /// The order matters: `KeyValues` must be loaded before it is applied, and the catalog
        /// commands are already in the registry when the user bindings are loaded onto it.
        /// </summary>
        private void InitializeShortcutSystem() {
            this.InitKeyValue();
            this.RegisterShortcutCatalog();
            VelviVio.Instance.ShortcutRegistry.LoadFromKeyValueInfo(KeyValues);
        }

        /// <summary>
        /// Errors from saving are logged and shown to the user through `Output`, not rethrown. The
        /// caller cannot tell whether the save succeeded.
        /// </summary>
        private void SaveWorkSpace() {
            //图层保存
            var workSpace = WorkSpaceMgr;
            try {
                workSpace.Save();
                Output("保存成功", InfoType.Info);
            } catch (Exception ex) {
                VelviVio.Instance.LogManager.Logger.Error("保存项目", ex);
                Output("保存失败：" + ex.Message, InfoType.Error);
            }

        }
        /// <summary>
        /// Extensions are lower case with a leading dot, because the single-file drop path
        /// lowercases the dropped extension before looking it up. A model extension is loaded
        /// through `AddModel`, not `AddData`.
        /// </summary>
        public System.Collections.Generic.List<string> supportModelExt = new List<string> { ".tbm", ".glb", ".gltf" };
        public System.Collections.Generic.List<string> supportImageExt = new List<string> { ".jpg", ".jpeg" };
        /// <summary>
        /// A single dropped file is rejected unless its extension is in this list, the model list
        /// or the image list.
        /// </summary>
        public System.Collections.Generic.List<string> supportDataExt = new List<string> { ".mbtiles", ".lrp", ".tif", ".tiff", ".lrc", ".lfp", ".json", ".shp", ".dwg", ".dxf", ".lcad", ".lra", ".fbx", ".skp", ".xml", ".las", ".tpkg", ".kml", ".kmz", ".ply", ".ovkml", ".gpx" };

        /// <summary>
        /// When several files are dropped, only these extensions go through the batch load with
        /// progress dialog. Every other extension is sorted into feature layers, images or the
        /// error list.
        /// </summary>
        public System.Collections.Generic.List<string> batchDropSupportDataExt = new List<string> { ".mbtiles", ".lrp", ".lrc", ".lfp", ".lcad" };
        /// <summary>
        /// Feature-layer files from a multi-file drop are passed as one list to
        /// `BatchDragDropAction` after the batch load.
        /// </summary>
        public System.Collections.Generic.List<string> batchDropFeatureLayerExt = new List<string> { ".kml", ".tpkg", ".kmz", ".lgd", ".ovkml" };
        /// <summary>
        /// JPEG files are passed to `BatchDragDropImageAction`, one at a time in the single-file
        /// path and as one list in the multi-file path.
        /// </summary>
        public System.Collections.Generic.List<string> batchDropImageExt = new List<string> { ".jpg", ".jpeg" };

        /// <summary>初始化FromMain窗体信息</summary>
        private void InitFrmMain() {
            // Branding is read from the frame config: window icon, initial globe image, caption
            // and workspace captions. Any failure is only logged, and startup continues with
            // whatever has been applied so far.
            try {
                StopWatchTime stopwatch = TimeFactory.StartNew();
                logger.Info("初始化FromMain窗体信息");
                FrameElement element = this.ConfigHandle.AnalysisConfig() as FrameElement;
                if (element != null) {

                    var icon = GarneVex.Controls.Entity.ImageIcon.ICONHelper.FindIconDec(element.Image);
                    
                    //图标
                    if (icon != null) {
                        this.ShowIcon = true;
                        // The bitmap is converted to an icon through its native icon handle.
                        Icon _icon = System.Drawing.Icon.FromHandle((icon as Bitmap).GetHicon());
                        this.Icon = _icon;
                    } else {
                        this.ShowIcon = false;
                    }
                    
                    // 场景初始贴图
                    var globeImage = GarneVex.Controls.Entity.ImageIcon.ICONHelper.FindImageDec(element.GlobeImage);
                    if (globeImage != null) {
                        GlobeControl.SetSceneImage(globeImage);
                    }
                    
                    this.ribbonControl.ApplicationCaption = element.Caption;
                    // Empty captions in the config leave the workspace's own defaults in place.
                    if (!string.IsNullOrEmpty(element.FavoritesCaption))
                        WorkSpaceMgr.FavoritesCaption = element.FavoritesCaption;
                    if (!string.IsNullOrEmpty(element.RootLayerCaption))
                        WorkSpaceMgr.RootLayerCaption = element.RootLayerCaption;
                }
                logger.Info($"FromMain窗体信息初始化成功，{stopwatch.GetMillisecondStop()}");
            } catch (Exception ex) {
                logger.Error("FromMain窗体信息初始化异常", ex);
            }
        }



        /// <summary>
        /// Runs in parallel with the ribbon and backstage setup during `Init`. It configures the
        /// off-screen browser engine's cache, audio, command-line switches and DPI handling.
        /// </summary>
        private void InitCef() {
            CefSharp.OffScreen.CefSettings settings = new CefSharp.OffScreen.CefSettings();

            // 重定向Cef视频播放Cache目录
            string cefCacheLocal = System.IO.Path.Combine(ConfigPath.AppDataPath, "DalnoLin", "CefCache");

            // A failure to create the cache folder is ignored, and the path is still assigned
            // below.
            try {
                if (!System.IO.Directory.Exists(cefCacheLocal)) {
                    System.IO.Directory.CreateDirectory(cefCacheLocal);
                }
            } catch (Exception) {
            }

            settings.CachePath = cefCacheLocal;

            // 启用音频服务
            settings.EnableAudio();

            // 设置音频策略跳转
            settings.CefCommandLineArgs["autoplay-policy"] = "no-user-gesture-required";

            // 快捷键操作启用
            settings.CefCommandLineArgs.Add("cef.enable_osr_ime", "1");

            //解决OffScreen模式下窗口资源占用 CPU持续增长的问题
            settings.CefCommandLineArgs.Add("disable-gpu", "1");
            settings.CefCommandLineArgs.Add("disable-gpu-shader-disk-cache", "1");

            // 禁用跨域安全限制
            settings.CefCommandLineArgs.Add("--disable-web-security", "1");
            settings.CefCommandLineArgs.Add("allow-running-insecure-content", "1");

            // 添加沙箱配置
            settings.CefCommandLineArgs.Add("no-sandbox", "1");

            // 添加内存管理参数
            settings.CefCommandLineArgs.Add("--js-flags", "--max_old_space_size=2048");

            // Browser settings must all be filled in before this call, because the engine is
            // started with them here.
            CefSharp.Cef.Initialize(settings, false, true);
            // Turns on the engine's high-DPI support.
            CefSharp.Cef.EnableHighDPISupport();
        }

        /// <summary>
        /// Index values passed to `GetDeviceCaps`. Only `DESKTOPVERTRES` is used, in
        /// `GetScreenScalingFactor`.
        /// </summary>
        enum DeviceCap : int {
            VERTRES = 10,
            PHYSICALWIDTH = 110,
            SCALINGFACTORX = 114,
            DESKTOPVERTRES = 117,
        }
        /// <summary>
        /// The native call changes only the window's parent. The control stays in its WinForms
        /// `Controls` collection.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetParent", SetLastError = true)]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>Re-parents the control's window; without user32 (Mono on Linux) the control is moved to the new parent.</summary>
        private static void SetParent(Control child, Control parent) {
            // On Windows the native handle is re-parented. When user32 is missing, the fallback
            // adds the control to the new parent's `Controls`, which also removes it from its old
            // parent.
            try { SetParent(child.Handle, parent.Handle); }
            catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException) { parent.Controls.Add(child); }
        }
        /// <summary>
        /// Used by `GetScreenScalingFactor` to read the desktop's physical height.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = true)]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);


        /// <summary>登录管理初始化/中间层所需的日志、认证对象初始化 此过程必须成功</summary>
        /// <returns>true:成功</returns>
        public bool InitLoginManager() {
            // Loads the authentication assembly from `ConfigPath.AuthenticationPath` and creates
            // the class chosen by the product classification. Every failure returns false, and the
            // constructor then ends the process.
            try {
                //读取权限配置信息
                string authenticationPath = ConfigPath.AuthenticationPath;
                if (!System.IO.File.Exists(authenticationPath))
                    return false;
                FrameElement frameRuntime = this.ConfigHandle.FrameConfig as FrameElement;
                if (frameRuntime == null) {
                    XtraMessageBox.Show(" 配置文件读取失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Process.GetCurrentProcess().Kill();
                    return false;
                }
                // A missing product classification makes `.Value` throw. The catch below turns
                // that into a false return.
                int authenticationKind = (frameRuntime?.ProductInfo?.ProductClassification).Value;

                var name = "GarneVex.Authentication.Authority";
                // Classification values not listed here keep the default
                // `GarneVex.Authentication.Authority` type name.
                switch (authenticationKind) {
                    case (int)AuthenticationKind.Authority:
                        name = "GarneVex.Authentication.Authority";
                        break;
                    case (int)AuthenticationKind.CustomAuthority:
                        name = "GarneVex.Authentication.CustomAuthority";
                        break;
                    case (int)AuthenticationKind.Tx5CustomAuthority:
                        name = "GarneVex.Authentication.Tx5CustomAuthority";
                        break;
                }
                // `Assembly.LoadFile` loads from the exact configured path.
                Assembly assembly = Assembly.LoadFile(authenticationPath);
                Type type = assembly.GetType(name);
                // If the type name is not found in the assembly, `type` is null and
                // `CreateInstance` throws, which also ends in false.
                this.Authority = Activator.CreateInstance(type) as IAuthentication;
                this.Authority?.InitConfig();
                if (this.Authority != null) {
                    return true;
                }
                return false;
            } catch (Exception ex) {
                VelviVio.Instance.LogManager.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Touch input follows the license. Example: a VIP type whose value is 2 or more enables
        /// touch, while 0, 1, a missing license or a missing authority disables it.
        /// </summary>
        private void SyncGlobeByLicense() {
            if (GlobeControl == null) return;
            EnumVipType vipType = Authority?.UserLicense?.VipType ?? default(EnumVipType);
            GlobeControl.TouchEnabled = (int)vipType >= 2;
        }

        /// <inheritsdoc cref="IFormMain.SetDefaultConfig"/>
        public virtual void SetDefaultConfig() {
            // In backstage start mode, the backstage page is opened as a dialog with its show
            // animation switched off for that one opening. The animation is switched back on
            // afterwards.
            FrameElement element = this.ConfigHandle.AnalysisConfig() as FrameElement;
            this.backstageViewControl.SetSelectedTab();
            this.backstageViewControl._BackstageInit();

            if (element.BaseSetting.StartInfo.BackStage) {
                this.backstageViewControl.Office2013StyleOptions.AllowShowHideAnimation = false;
                this.ribbonControl.ShowApplicationButtonContentControl();
                this.backstageViewControl.SetDialog(true);
                this.backstageViewControl.Office2013StyleOptions.AllowShowHideAnimation = true;
            }
        }

        private void InitMenuConfig() {
            this.ConfigHandle = new MenuConfigHandle();
        }

        private void InitPorgressBar() {
            this.ProgressBar = new ProgressBar();
        }

        /// <inheritsdoc cref="IFormMain.ParallelTask"/>
        public void ParallelTask(params Action[] actions) {
            Parallel.Invoke(actions);
        }

        /// <inheritsdoc cref="IFormMain.InvokeTask"/>
        public void InvokeTask(Action action) {
            this.Invoke(action);
        }

        /// <inheritsdoc cref="IFormMain.InvokeTask"/>
        public IAsyncResult BeginInvokeTask(Action action) {
            // Before the window handle exists, `BeginInvoke` is not possible. The action then runs
            // at once on the caller's thread, its exceptions are swallowed, and null is returned
            // instead of an async result.
            if (this?.IsHandleCreated == true)
                return this.BeginInvoke(action);
            try {
                action?.Invoke();
            } catch (Exception) { 
            }
            return null;
        }

        /// <inheritsdoc cref="IFormMain.InvokeTask"/>
        public void EndInvokeAction(IAsyncResult asyncResult) {
            // Expects a result from `BeginInvokeTask`; that method returns null when it ran the
            // action directly.
            this.EndInvoke(asyncResult);
        }

        /// <summary>执行插件组配</summary>
        private void InitPlug() {
            // Registers all plug-ins and logs how long it took.
            StopWatchTime stopwatch = TimeFactory.StartNew();
            logger.Debug("插件组配MyComposePart");

            PluginRegister.RegisterPlugins();

            logger.Debug($"插件组配MyComposePart成功，{stopwatch.GetMillisecondStop()}");
        }

        /// <summary>
        /// Engine settings (log level, cache size, log and cache paths) are set before the scene
        /// control is created. A failure on the paths is only logged.
        /// </summary>
        private void InitGlobeControl() {
            logger.Debug("三维球创建");

            //设置日志输出登记
            Settings.LogOutputLevel = LogMessageLevel.Error;

            //设置 切片缓存最大值
            Settings.MaximumCacheSize = 8589934592;

            try {
                //设置 日志及缓存文件路径
                Settings.LogFilePath = ConfigPath.ConfigEngineLogDirPath;
                Settings.CachePath = ConfigPath.ConfigCacheDataDirPath;
            } catch (Exception ex) {
                logger.Error("自定义日志和缓存文件路径设置失败！", ex);
            }

            this.GlobeControl = new TxSceneControl();
            DalnoLin.Analysis.DistanceMeasure.DecimalPlaces = 3;
            // The large tab index puts the globe after the other controls in tab order.
            this.GlobeControl.TabIndex = 1000000;
            this.GlobeControl.Dock = DockStyle.Fill;

            // Drag handlers are attached at creation, but drops only reach the globe once
            // `FormMain_Shown` has parented it.
            this.GlobeControl.DragDrop += GlobeControl_DragDrop;
            this.GlobeControl.DragEnter += GlobeControl_DragEnter;
            this.GlobeControl.DragOver += GlobeControl_DragOver;
            // Engine messages are written to the application log at error level.
            this.GlobeControl.MessageLoggedEvent += new MessageLoggedEventHandler(GlobeControl_MessageLoggedEvent);

            globeDockPanel.Dock = DockStyle.Fill;

            logger.Debug("三维球创建成功");
            logger.Debug("引擎版本信息：" + Settings.ProductVersion);

        }

        private void GlobeControl_MessageLoggedEvent(MessageLoggedEventArgs e) {
            logger.Error("引擎错误：" + e.Message);
        }

        /// <summary>
        /// Runs inside the constructor's parallel block. It depends on `GlobeControl` already being
        /// set by `InitGlobeControl`.
        /// </summary>
        private void InitTreeView() {
            logger.Debug("节点树控件创建");
            GarneVex.Controls.Entity.Control.TreeView._TreeViewList treeView = new GarneVex.Controls.Entity.Control.TreeView._TreeViewList();
            this.TreeView = treeView;
            treeView.GlobeControl = this.GlobeControl;
            this.treedockPanel_Container.Controls.Add(treeView);
            logger.Debug("节点树控件创建成功");
        }

        public virtual void InitAlertMessage() {
            // The alert box is sized from the screen's DPI scale. Example: a scale of 1.5 gives
            // (int)(582 × 1.5) = 873 by (int)(40 × 1.5) = 60.
            float rate = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            int width = (int)(582 * rate);
            int height = (int)(40 * rate);
            // Alerts are shown over the globe control. The 6 and 3 are passed on to the alert as
            // they stand.
            this.AlertMessage = new GarneVex.Controls.Entity.Control.AlertMessage._AlertMessage(GlobeControl, 6, 3, width, height);
        }

        private void InitWorkSpaceMgr() {
            this.WorkSpaceMgr = new GarneVex.Controls.Entity.WorkSpace.WorkSpace();
            // The status bar names the project's coordinate system after its fixed caption; a click on it opens the setting.
            this.WorkSpaceMgr.CurrentCoordinateInfoChanged += (s, e) => {
                // A null coordinate info gives null data and so a null caption. A blank Chinese
                // name falls back to the projection text.
                CoordinateSQLData data = this.WorkSpaceMgr.CurrentCoordinateInfo?.ToSQLCoordinateData();
                this.SetOperationInfo(string.IsNullOrEmpty(data?.cn_name) ? data?.projection_real : data.cn_name);
            };
        }

        /// <summary>
        /// Runs on the window thread after the parallel block (see the comment at its call).
        /// `CreateControl` must come before `AddControls`, which reads each child's `ItemControl`.
        /// </summary>
        private void InitMenuStrip() {
            try {
                StopWatchTime stopwatch = TimeFactory.StartNew();
                logger.Debug("初始化下拉菜单数据");
                IElement element = this.ConfigHandle.AnalysisMenuConfig();

                //先创建控件
                element.CreateControl();

                //添加菜单项控件
                this.AddControls(element);

                // On failure the exception is logged and `MenuManager` stays null.
                this.MenuManager = element.ItemControl as IMenuManager;
                logger.Debug($"下拉菜单数据初始化成功，{stopwatch.GetMillisecondStop()}");
            } catch (Exception ex) {
                logger.Error("下拉菜单数据初始化异常", ex);
            }
        }

        /// <summary>初始化代理服务器配置信息</summary>
        private void InitProxyInfo() {
            try {
                //读取代理服务器配置文件
                string proxyConfigFile = ConfigPath.ProxyConfigPath;
                // Without a proxy config file, `ProxyInfo` stays null and `FormMain_Shown`
                // configures no proxy.
                if (System.IO.File.Exists(proxyConfigFile)) {
                    ProxyInfo = XmlHelper.ReadXml<ProxyConfigInfo>(proxyConfigFile);
                }
            } catch (Exception ex) {
                logger.Error("代理服务器配置文件读取异常", ex);
            }
        }

        private void InitRibbons() {
            try {
                // Existing pages are cleared first, so the pages come from the ribbon config
                // alone.
                this.ribbonControl.Pages.Clear();
                StopWatchTime stopwatch = TimeFactory.StartNew();
                logger.Debug("初始化Ribbon控件信息");
                IElement element = this.ConfigHandle.AnalysisRibbonConfig();
                element.ItemControl = this.ribbonControl;
                element.ItemControl.itemEnable = element.Enable;

                // Subscribers receive the parsed ribbon element tree before any control is added.
                // Changes they make to it affect what is built.
                BeforeInitRibbonControls?.Invoke(this, new BeforeInitRibbonControlsEventArgs { Data = element });

                //将功能添加到菜单MAP
                this.AddControls(element, this.FunctionPermit);

                logger.Debug($"Ribbon控件初始化成功，{stopwatch.GetMillisecondStop()}");

                this.ribbonControl.ShowExpandCollapseButton = DefaultBoolean.False;
            } catch (Exception ex) {
                logger.Error("Ribbon控件初始化异常", ex);
            }

        }

        /// <summary>
        /// Any `BeforeAddControl` subscriber that sets `IsCancel` keeps the element off the menu.
        /// With no subscribers, every element is allowed.
        /// </summary>
        private bool FunctionPermit(IElement el) {
            FunctionPermitEventArgs args = new FunctionPermitEventArgs();
            args.Element = el;
            args.IsCancel = false;
            BeforeAddControl?.Invoke(this, args);
            return !args.IsCancel;
        }

        private void InitBackStage() {
            try {
                StopWatchTime stopwatch = TimeFactory.StartNew();
                logger.Debug("初始化后台视图控件信息");
                IElement element = this.ConfigHandle.AnalysisBackStageConfig();

                //因后台视图控件不需要加载菜单项，在此统一赋值菜单项控件ID
                element.ItemControl = this.backstageViewControl;
                element.ItemControl.itemEnable = element.Enable;

                //后台视图控件内布局等按钮使用添加多语言及权限控制及菜单项绑定,故调用AddControls方法
                this.AddControls(element);

                //Ribbon控件左上角开始按钮的字体设置
                this.ribbonControl.ApplicationButtonText = element.Caption;

                logger.Debug($"后台视图控件初始化成功，{stopwatch.GetMillisecondStop()}");
            } catch (Exception ex) {
                logger.Error("后台视图控件初始化异常", ex);
            }
        }

        /// <inheritsdoc cref="IFormMain.GetPPtControl"/>
        public System.Windows.Forms.Control GetPPtControl() {
            return GetModeHostControl();
        }

        /// <inheritsdoc cref="IFormMain.AddPPtControl"/>
        public void AddPPtControl(System.Windows.Forms.Control control) {
            AddModeHostControl(control);
        }

        /// <inheritsdoc cref="IFormMain.ExitPPtControl"/>
        public void ExitPPtControl() {
            ClearModeHostControl();
        }

        /// <inheritsdoc cref="IFormMain.GetMapLayoutControl"/>
        public System.Windows.Forms.Control GetMapLayoutControl() {
            return GetModeHostControl();
        }

        /// <inheritsdoc cref="IFormMain.AddMapLayoutControl"/>
        public void AddMapLayoutControl(System.Windows.Forms.Control control) {
            AddModeHostControl(control);
        }

        /// <inheritsdoc cref="IFormMain.ExitMapLayoutControl"/>
        public void ExitMapLayoutControl() {
            ClearModeHostControl();
        }

        /// <summary>
        /// PPt editing and map layout share one host panel, so both getters return its first child,
        /// or null when it is empty.
        /// </summary>
        private System.Windows.Forms.Control GetModeHostControl() {
            if (this.modeHostPanel.Controls.Count > 0)
                return this.modeHostPanel.Controls[0];
            return null;
        }

        private void AddModeHostControl(System.Windows.Forms.Control control) {
            // Any previous control is removed but not disposed. Only `ClearModeHostControl`
            // disposes the hosted controls.
            this.modeHostPanel.Controls.Clear();
            control.Dock = DockStyle.Fill;
            this.modeHostPanel.Controls.Add(control);
        }

        private void ClearModeHostControl() {
            // Hosted controls are disposed, then the collection is emptied.
            foreach (System.Windows.Forms.Control control in this.modeHostPanel.Controls) {
                control?.Dispose();
            }
            this.modeHostPanel.Controls.Clear();
        }

        /// <summary>
        /// Leaves a host-panel mode: the split container is shown again, the host hidden, and the
        /// mode set to `Normal` with its change event raised. Only the map-layout exit passes
        /// `restoreGlobe` as true.
        /// </summary>
        private void OutModeHostScreen(bool restoreGlobe) {
            if (restoreGlobe)
                RestoreGlobeToDefaultHost();
            this.splitContainerControl.Visible = true;
            this.modeHostPanel.Visible = false;
            _mainFormType = MainFormType.Normal;
            MainFormTypeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 地图布局 / PPt 等模式隐藏前调用：把地球挂回常规主界面（分割容器 Panel1）。
        /// </summary>
        private void RestoreGlobeToDefaultHost() {
            // Returns early when the globe is already in Panel1, so repeated calls add nothing
            // twice.
            if (GlobeControl == null) return;
            if (splitContainerControl.Panel1.Controls.Contains(GlobeControl)) return;

            GlobeControl.Dock = DockStyle.Fill;
            splitContainerControl.Panel1.Controls.Add(GlobeControl);
        }

        /// <inheritsdoc cref="IFormMain.AddControls"/>
        public void AddControls(IElement element, Func<IElement, bool> func = null) {
            // Children are added in `Index` order, and null entries sort last with key 10000.
            // Example: indices 3, 1 and a null give 1, 3, null, and the null is skipped. Each
            // permitted child gets the shared click handler, is attached to its parent and is then
            // walked recursively with the same filter.
            if (element != null && element.ChildElement != null) {
                List<IElement> els = element.ChildElement.OrderBy(o => o == null ? 10000 : o.Index).ToList();
                foreach (var e in els) {
                    if (e != null) {
                        //控制菜单加载权限
                        bool state = func != null ? func(e) : true;
                        if (state) {                            
                            var ctrl = e.ItemControl;
                            ctrl.ItemMouseClick += Control_ItemMouseClick;
                            element.AddElement(e);
                            AddControls(e, func);
                        }
                    }
                }
            }
        }

        /// <inheritsdoc cref="IFormMain.BindClick"/>
        public void BindClick(IElement item) {
            // Creates the element's control and hooks the shared click handler. Each call adds
            // another subscription, so the handler runs once per call.
            var ctrl = item.CreateControl();
            ctrl.ItemMouseClick += Control_ItemMouseClick;
        }

        /// <inheritsdoc cref="IFormMain.BindClick"/>
        public void BindClick(IControl item) {
            item.ItemMouseClick += Control_ItemMouseClick;
        }

        /// <inheritsdoc cref="IFormMain.ShowBackStageView"/>
        public void ShowBackStageView(bool flag = true) {
            //首先设置动画效果为false
            this.backstageViewControl.Office2013StyleOptions.AllowShowHideAnimation = false;
            // The backstage opens with animation off; the animation is switched back on
            // afterwards.
            this.ribbonControl.ShowApplicationButtonContentControl();

            this.backstageViewControl.SetDialog(flag);
            //设置动画效果为true
            this.backstageViewControl.Office2013StyleOptions.AllowShowHideAnimation = true;
        }

        /// <inheritsdoc cref="IFormMain.AddControl"/>
        public void AddControl(IControl control, IControl parentControl) {
            // A null parent only registers the control globally, without attaching it to any menu
            // item.
            if (parentControl != null)
                parentControl.addChildItem(control);
            VelviVio.Instance.AddControl(control);
        }

        /// <inheritsdoc cref="IFormMain.HideRibbonPage"/>
        public void HideRibbonPage() {
            this.ribbonControl.Minimized = true;
        }

        /// <inheritsdoc cref="IFormMain.ShowRibbonPage"/>
        public void ShowRibbonPage() {
            this.ribbonControl.Minimized = false;
        }

        /// <inheritsdoc cref="IFormMain.SetFullScreenStat"/>
        public void SetFullScreenStat() {
            // Toggles between full screen and the normal window using `_isFullScreen`.
            if (_isFullScreen)
                ExitFillScreen();
            else
                SetFullScreen();
        }

        /// <summary>统一绑定菜单控件</summary>
        private void Control_ItemMouseClick(object sender, ControlClickArgs e) {
            // Every menu item click passes through here. A `BeforeClickControl` subscriber can
            // cancel the click before the control's action runs.
            IControl control = e.Control;
            if (control != null) {
                ClickControlEventArgs args = new ClickControlEventArgs();
                args.Control = control;
                args.IsCancel = false;
                BeforeClickControl?.Invoke(this, args);
                if (!args.IsCancel)
                    VelviVio.Instance.RunControlAction(e);
            }
        }

        /// <inheritsdoc cref="IFormMain.formFullScreen"/>
        public FormFullScreen formFullScreen { get; set; }

        /// <inheritsdoc cref="IFormMain.FormFullScreen"/>
        public System.Windows.Forms.Form FormFullScreen {
            get {
                // The same full-screen form, exposed as a plain `Form`.
                return this.formFullScreen;
            }
        }

        /// <inheritsdoc cref="IFormMain.MainFormTypeChanged"/>
        public event EventHandler MainFormTypeChanged;

        /// <summary>主窗体加载完成事件(子界面打开，后台界面展示)</summary>
        public event EventHandler FormLoaded;

        /// <inheritsdoc cref="IFormMain.BeforeInitRibbonControls"/>
        public event EventHandler<BeforeInitRibbonControlsEventArgs> BeforeInitRibbonControls;

        /// <summary>打开菜单控件前事件</summary>
        public event EventHandler<FunctionPermitEventArgs> BeforeAddControl;

        /// <summary>控件的点击事件之前发生</summary>
        public event EventHandler<ClickControlEventArgs> BeforeClickControl;

        /// <inheritsdoc cref="IFormMain.AfterFormClosing"/>
        public event EventHandler AfterFormClosing;

        /// <inheritsdoc cref="IFormMain.BeforeFormClosing"/>
        public event EventHandler<FormClosingEventArgs> BeforeFormClosing;

        /// <inheritdoc cref="IFormMain.ApplicationDocumentCaption"/>
        public string ApplicationDocumentCaption {
            get {
                return ribbonControl.ApplicationDocumentCaption;
            }
            set {
                ribbonControl.ApplicationDocumentCaption = value;
            }
        }

        /// <inheritdoc cref="IFormMain.ApplicationCaption"/>
        public string ApplicationCaption {
            get {
                return ribbonControl.ApplicationCaption;
            }
        }

        /// <summary>Ribbon管理者</summary>
        public IRibbonControl RibbonManager {
            get {
                return this.ribbonControl;
            }
        }

        /// <inheritsdoc cref="IFormMain.TreeView"/>
        public ITxTree TreeView { get; private set; }

        /// <inheritsdoc cref="IFormMain.coordinateInfoTextClick"/>
        public event EventHandler CoordinateInfoTextClick;

        /// <inheritsdoc cref="IFormMain.DockBarManager"/>
        public IDockBarManager DockBarManager {
            get {
                return this.dockManager;
            }
        }

        /// <inheritsdoc cref="IFormMain.TreeDockPanel"/>
        public IDockbar TreeDockPanel {
            get {
                return this.treeDockPanel;
            }
        }

        /// <inheritsdoc cref="IFormMain.MenuManager"/>
        public IMenuManager MenuManager { get; private set; }

        /// <inheritsdoc cref="IFormMain.GlobeControl"/>
        public TxSceneControl GlobeControl { get; private set; }

        /// <inheritsdoc cref="IFormMain.Backstage"/>
        public IBackstage Backstage { get { return this.backstageViewControl; } }

        /// <inheritsdoc cref="IFormMain.WorkSpaceMgr"/>
        public IWorkSpace WorkSpaceMgr { get; private set; }

        /// <inheritsdoc cref="IFormMain.ProgressBar"/>
        public IProgressBar ProgressBar { get; private set; }

        /// <inheritsdoc cref="IFormMain.ConfigHandle"/>
        public IConfigHandle ConfigHandle { get; private set; }

        /// <inheritsdoc cref="IFormMain.ThirdConfigHandles"/>
        public List<IConfigHandle> ThirdConfigHandles { get; private set; }
        //第三方程序集调用框架程序对象

        /// <inheritsdoc cref="IFormMain.KeyValues"/>
        public KeyValueInfo KeyValues { get; set; }

        /// <inheritsdoc cref="IFormMain.Authority"/>
        public IAuthentication Authority { get; private set; }

        /// <inheritsdoc cref="IFormMain.BatchDragDropAction"/>
        public Action<List<string>> BatchDragDropAction { get; set; }

        /// <inheritsdoc cref="IFormMain.BatchDragDropImageAction"/>
        public Action<List<string>> BatchDragDropImageAction { get; set; }

        /// <summary>单个 PNG/BMP 文件拖放时的贴地图片处理</summary>
        public Action<string> GroundOverlayFileDropAction { get; set; }


        /// <inheritsdoc cref="IFormMain.AlertMessage"/>
        public IAlertMessage AlertMessage { get; private set; }

        /// <summary>代理服务器配置信息</summary>
        public ProxyConfigInfo ProxyInfo { get; set; } = null;

        /// <summary>
        /// True while the split container is in the full-screen form.
        /// </summary>
        bool _isFullScreen;
        /// <inheritsdoc cref="IFormMain.IsFullScreen"/>
        public bool IsFullScreen {
            get { return _isFullScreen; }
        }

        /// <summary>
        /// The current display mode. `SetModeHostScreen`, `OutModeHostScreen`, `SetFullScreen` and
        /// `ExitFillScreen` write it directly, as well as the `MainFormType` setter.
        /// </summary>
        private MainFormType _mainFormType;

        /// <inheritsdoc cref="IFormMain.MainFormType"/>
        public MainFormType MainFormType {
            get {
                return this._mainFormType;
            }
            // Setting the same value does nothing. Otherwise the old mode is left and the new one
            // entered, and each of those steps may raise `MainFormTypeChanged` itself before the
            // setter raises it again. Example: MapLayout to PPtEditing raises it three times
            // (Normal, PPtEditing, PPtEditing).
            set {
                if (this._mainFormType == value) return;

                SetMainFormType(value);
                this._mainFormType = value;

                MainFormTypeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Falls back to the primary screen when the window handle does not exist yet.
        /// </summary>
        private Screen GetMainFormScreen() {
            if (IsHandleCreated) {
                Screen screen = Screen.FromControl(this);
                if (screen != null)
                    return screen;
            }

            return Screen.PrimaryScreen;
        }

        /// <summary>
        /// `Bounds` covers the whole monitor including the taskbar. Full screen uses this, not
        /// `WorkingArea`.
        /// </summary>
        private Rectangle GetFullScreenBounds()
        {
            return GetMainFormScreen().Bounds;
        }

        /// <summary>
        /// 主窗体所属显示器的可用区域，用于其它全屏/无边框窗体
        /// </summary>
        private System.Drawing.Rectangle GetMainFormWorkingArea() {
            return GetMainFormScreen().WorkingArea;
        }

        /// <summary>
        /// The state is set to `Normal` before the bounds, so a maximized state cannot override the
        /// bounds just set.
        /// </summary>
        private static void ApplyBoundsToBorderlessForm(Form form, System.Drawing.Rectangle bounds) {
            form.StartPosition = FormStartPosition.Manual;
            form.FormBorderStyle = FormBorderStyle.None;
            form.WindowState = FormWindowState.Normal;
            form.Bounds = bounds;
        }

        /// <inheritsdoc cref="IFormMain.SetFullScreen"/>
        public void SetFullScreen() {
            // Calling again while already full screen does nothing.
            if (!_isFullScreen) {
                _isFullScreen = true;

                // The full-screen form is created on first use and reused afterwards, because
                // `ExitFillScreen` only hides it.
                if (formFullScreen is null) {
                    formFullScreen = new FormFullScreen(this, splitContainerControl);
                    formFullScreen.Icon = this.IconOptions.Icon;
                    formFullScreen.Text = $"{this.ApplicationDocumentCaption}-{this.ApplicationCaption}";
                    formFullScreen.Owner = this;
                }

                // 将分割容器移到全屏窗体
                SetParent(splitContainerControl, formFullScreen);

                // 父窗体变了，坐标用该窗体的客户区坐标系，而不是主窗体客户区。
                // 若保留主窗里的旧 Location（如 (177,59)），分割器会左移一截，左侧露出未铺满的白边。
                splitContainerControl.Dock = DockStyle.None;
                splitContainerControl.Location = new System.Drawing.Point(0, 0);
                splitContainerControl.Left = 0;
                splitContainerControl.Top = 0;

                // The split container is sized to the monitor the main form is on.
                System.Drawing.Rectangle screenBounds = GetFullScreenBounds();
                splitContainerControl.Width = screenBounds.Width;
                splitContainerControl.Height = screenBounds.Height;

                // 铺满所在显示器：非 WindowState.Maximized，避免与绘制时切换 Normal/Maximized 叠成白闪
                ApplyBoundsToBorderlessForm(formFullScreen, screenBounds);
                // The mode is changed and announced before the full-screen form is shown.
                _mainFormType = MainFormType.ImmersiveGlobeFullScreen;
                MainFormTypeChanged?.Invoke(this, EventArgs.Empty);
                formFullScreen.Show();
                formFullScreen.BringToFront();

                //埋点统计
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => {
                    //菜单-视图-全屏
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5190, true);
                });
            }
        }

        /// <inheritsdoc cref="IFormMain.ExitFillScreen"/>
        public void ExitFillScreen() {
            // Calling again while not in full screen does nothing.
            if (_isFullScreen) {
                _isFullScreen = false;

                // The split container goes back into `globeDockPanel` and fills it again, and the
                // main window is maximized.
                SetParent(splitContainerControl, globeDockPanel);
                splitContainerControl.Dock = DockStyle.Fill;
                this.WindowState = FormWindowState.Maximized;
                _mainFormType = MainFormType.Normal;
                MainFormTypeChanged?.Invoke(this, EventArgs.Empty);
                // Hidden, not closed, so `SetFullScreen` can reuse the form.
                formFullScreen?.Hide();

                //埋点统计
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => {
                    //菜单-视图-退出全屏
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5191, true);
                });
            }
        }

        private void FormFullScreen_VisibleChanged(object sender, EventArgs e) {
            if (formFullScreen.Visible) {
                formFullScreen.WindowState = FormWindowState.Maximized;

                splitContainerControl.Panel1.Controls.Clear();
                splitContainerControl.Panel1.Controls.Add(GlobeControl);
            }
        }

        /// <summary>
        /// Always leaves the current mode first. `Normal` and `NormalImmersiveGlobe` need no
        /// further setup.
        /// </summary>
        private void SetMainFormType(MainFormType value) {
            OutMainFormType();

            switch (value) {
                case MainFormType.Normal:
                    // TreeVisible / AttributeVisible 已废弃，布局由左右停靠控制
                    break;
                case MainFormType.NormalImmersiveGlobe:
                    // TreeVisible / AttributeVisible 已废弃，布局由左右停靠控制
                    break;
                case MainFormType.PPtEditing:
                    //打开编辑界面
                    SetModeHostScreen(MainFormType.PPtEditing);
                    break;
                case MainFormType.MapLayout:
                    SetModeHostScreen(MainFormType.MapLayout);
                    ApplyMapLayoutChrome();
                    break;

                case MainFormType.ImmersiveGlobeFullScreen: //显示界面默认是Normal状态
                    SetFullScreen();
                    break;
            }
        }
        /// <summary>
        /// Swaps the split container for the host panel and records the mode.
        /// </summary>
        private void SetModeHostScreen(MainFormType type) {
            this.splitContainerControl.Visible = false;
            this.modeHostPanel.Visible = true;
            this.modeHostPanel.Dock = DockStyle.Fill;
            _mainFormType = type;
            MainFormTypeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Undoes whatever the current mode set up. Only the map layout restores the globe's parent
        /// and the ribbon and status bar.
        /// </summary>
        private void OutMainFormType() {
            switch (_mainFormType) {
                case MainFormType.Normal:
                    // TreeVisible / AttributeVisible 已废弃，布局由左右停靠控制
                    break;

                case MainFormType.NormalImmersiveGlobe:
                    // TreeVisible / AttributeVisible 已废弃，布局由左右停靠控制
                    break;

                case MainFormType.PPtEditing:
                    OutModeHostScreen(restoreGlobe: false);
                    break;
                case MainFormType.MapLayout:
                    OutModeHostScreen(restoreGlobe: true);
                    RestoreMapLayoutChrome();
                    break;

                case MainFormType.ImmersiveGlobeFullScreen:
                    ExitFillScreen();
                    break;
            }
        }

        /// <summary>
        /// The status bar's visibility before map layout hid it, restored on exit.
        /// </summary>
        private bool _mapLayoutStatusBarVisible;

        private void ApplyMapLayoutChrome() {
            _mapLayoutStatusBarVisible = this.ribbonStatusBar.Visible;
            this.ribbonStatusBar.Visible = false;
            // The ribbon is disabled while the map layout is shown.
            this.ribbonControl.itemEnable = false;
        }

        private void RestoreMapLayoutChrome() {
            this.ribbonStatusBar.Visible = _mapLayoutStatusBarVisible;
            this.ribbonControl.itemEnable = true;
        }

        /// <summary>主体窗口关闭事件</summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e) {
            // Closing is always refused in map layout. Choosing to return calls a public
            // parameterless `ClosePrintLayout` on the hosted control when it has one, and the user
            // then has to close again.
            if (_mainFormType == MainFormType.MapLayout) {
                e.Cancel = true;
                var msg = GarneVex.Controls.MessageArgs.GetMessageBox(this, "提示", "请先返回“数据视图”后再关闭软件。", MessageBoxIcon.None,
                    new GarneVex.Controls.MessageButton { Caption = "取消", DialogResult = DialogResult.Cancel },
                    new GarneVex.Controls.MessageButton { Caption = "返回数据视图", DialogResult = DialogResult.Yes });
                if (XtraMessageBox.Show(msg) == DialogResult.Yes) {
                    var host = GetMapLayoutControl();
                    var closeLayout = host?.GetType().GetMethod("ClosePrintLayout", Type.EmptyTypes);
                    closeLayout?.Invoke(host, null);
                }
                return;
            }

            // Subscribers can cancel closing through the shared arguments.
            BeforeFormClosing?.Invoke(sender, e);
            if (e.Cancel) {
                return;
            }

            // 检查工作区状态，如果需要保存则提示用户
            if (WorkSpaceMgr.Status == WorKSpaceStatus.Modified) {
                var msg = GarneVex.Controls.MessageArgs.GetYesNoCancel(this, "提示", "是否将更改保存到 " + this.ApplicationDocumentCaption + " 中？", MessageBoxIcon.Warning, "保存", "不保存", "取消");
                var result = XtraMessageBox.Show(msg);
                if (result == DialogResult.Yes) {
                    WorkSpaceMgr.Save();
                    WorkSpaceMgr.Close();
                } else if (result == DialogResult.Cancel) {
                    e.Cancel = true;
                    return;
                }
            }

            // Raised only when the close was not cancelled.
            AfterFormClosing?.Invoke(sender, e);
        }

        /// <summary>关闭进程事件</summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e) {
            // The poll timer is stopped and released before the process ends.
            if (_tempSnapPollTimer != null) {
                _tempSnapPollTimer.Stop();
                _tempSnapPollTimer.Tick -= TempSnapPollTimer_Tick;
                _tempSnapPollTimer.Dispose();
                _tempSnapPollTimer = null;
            }
            logger.Info("关闭本进程");
            // The process is ended outright once the main window has closed.
            Process.GetCurrentProcess().Kill();
            Process.GetCurrentProcess().WaitForExit();
        }

        /// <inheritsdoc cref="IFormMain.SetProjectCaption"/>
        public void SetProjectCaption(string caption) {
            // Captions and icon are changed on the window thread. `BeginInvoke` requires the
            // window handle to exist.
            this.BeginInvoke(new MethodInvoker(() => {
                this.ribbonControl.ApplicationDocumentCaption = caption;
            }));
        }

        /// <inheritsdoc cref="IFormMain.SetApplicationCaption"/>
        public void SetApplicationCaption(string caption) {
            this.BeginInvoke(new MethodInvoker(() => {
                this.ribbonControl.ApplicationCaption = caption;
            }));
        }

        /// <inheritsdoc cref="IFormMain.SetApplicationIcon"/>
        public void SetApplicationIcon(Icon icon) {
            this.BeginInvoke(new MethodInvoker(() => {
                if (icon != null) {
                    this.Icon = icon;
                } else {
                    // A null icon hides the icon instead of clearing it.
                    this.ShowIcon = false;
                }
            }));
        }

        /// <summary>判断鼠标指针是否位于图层树区域（此时拖放不交给场景处理）</summary>
        private bool IsPointerOnLayerTree(int screenX, int screenY) {
            var pt = new System.Drawing.Point(screenX, screenY);
            if (this.treeDockPanel != null && this.treeDockPanel.IsHandleCreated && this.treeDockPanel.Visible) {
                if (this.treeDockPanel.RectangleToScreen(this.treeDockPanel.ClientRectangle).Contains(pt))
                    return true;
            }
            if (this.treedockPanel_Container != null && this.treedockPanel_Container.IsHandleCreated && this.treedockPanel_Container.Visible) {
                if (this.treedockPanel_Container.RectangleToScreen(this.treedockPanel_Container.ClientRectangle).Contains(pt))
                    return true;
            }
            var tl = this.TreeView as System.Windows.Forms.Control;
            if (tl != null && tl.IsHandleCreated && tl.Visible) {
                if (tl.RectangleToScreen(tl.ClientRectangle).Contains(pt))
                    return true;
            }
            return false;
        }

        /// <summary>鼠标移入地球控件区域发生该事件</summary>
        private void GlobeControl_DragEnter(object sender, DragEventArgs args) {
            // Drags without files are left untouched. Over the tree or with an empty file list,
            // the drop is refused.
            if (!args.Data.GetDataPresent(DataFormats.FileDrop)) {
                return;
            }
            if (IsPointerOnLayerTree(args.X, args.Y)) {
                args.Effect = DragDropEffects.None;
                return;
            }
            var aryFiles = ((Array)args.Data.GetData(DataFormats.FileDrop));
            if (aryFiles == null || aryFiles.Length == 0) {
                args.Effect = DragDropEffects.None;
                return;
            }
            args.Effect = DragDropEffects.Link;
        }

        /// <summary>鼠标移入地球控件区域发生该事件(窗体拖出消息会在该事件产生前进行检测)</summary>
        private void GlobeControl_DragOver(object sender, DragEventArgs e) {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                return;

            if (IsPointerOnLayerTree(e.X, e.Y)) {
                e.Effect = DragDropEffects.None;
                return;
            }

            // Link is offered when the source allows it, then Copy, otherwise nothing.
            if ((e.AllowedEffect & DragDropEffects.Link) != 0)
                e.Effect = DragDropEffects.Link;
            else if ((e.AllowedEffect & DragDropEffects.Copy) != 0)
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }


        /// <summary>鼠标在地球控件区域放开触发该事件(在OnDragOver后到窗体拖出消息前触发)</summary>
        /// <param name="sender">触发对象</param>
        /// <param name="args">DropEventArgs</param>
        private void GlobeControl_DragDrop(object sender, System.Windows.Forms.DragEventArgs args) {
            // The drop handler only inspects the files and queues the work with `BeginInvoke`, so
            // loading starts after the drag-and-drop call has returned.
            if (!args.Data.GetDataPresent(DataFormats.FileDrop))
                return;
            if (IsPointerOnLayerTree(args.X, args.Y))
                return;
            var aryFiles = ((Array)args.Data.GetData(DataFormats.FileDrop));
            if (aryFiles == null)
                return;

            // 单个图片文件：交由贴地图片处理，并在拖放位置打开
            if (aryFiles.Length == 1 && GarneVex.Core.GroundOverlayFileDropBridge.OpenDroppedImage != null) {
                string path = aryFiles.GetValue(0) as string;
                if (!string.IsNullOrWhiteSpace(path) && System.IO.File.Exists(path) && !System.IO.Directory.Exists(path)) {
                    string ext = System.IO.Path.GetExtension(path);
                    if (GarneVex.Core.GroundOverlayFileDropBridge.IsSupportedExtension(ext)) {
                        var robustPath = path;
                        var robustPt = GlobeControl.PointToClient(new System.Drawing.Point(args.X, args.Y));
                        int robustX = robustPt.X, robustY = robustPt.Y;
                        BeginInvoke(new MethodInvoker(() => GarneVex.Core.GroundOverlayFileDropBridge.OpenDroppedImage(robustPath, robustX, robustY)));
                        return;
                    }
                }
            }

            BeginInvoke(new MethodInvoker(() => ProcessShellFileDrop(aryFiles, parentNode: null)));
        }

        /// <summary>处理外部拖入的文件</summary>
        public void ProcessShellFileDrop(Array aryFiles, ITxNode parentNode = null) {
            if (aryFiles == null)
                return;
            var errFiles = new List<string>();
            var errFiles1 = new List<string>();
            var files = new List<string>();
            var featurelayers = new List<string>();
            var imageFiles = new List<string>();
            // With one file the loop runs once, and each `continue` ends the handling of that
            // file.
            if (aryFiles.Length == 1) {
                foreach (var file in aryFiles) {
                    var file1 = file as string;
                    if (string.IsNullOrWhiteSpace(file1))
                        continue;

                    // A folder is only loadable as a GDB and only when a GDB handler is set. Every
                    // other folder gets a warning.
                    if (System.IO.Directory.Exists(file1)) {
                        // GDB 目录交由 GDB 打开处理，其他文件夹不支持加载
                        if (GdbFileDropBridge.IsGdbDirectory(file1) && GdbFileDropBridge.OpenDroppedGdb != null) {
                            GdbFileDropBridge.OpenDroppedGdb(file1);
                        } else {
                            VelviVio.Instance.MainForm.Output("不支持加载文件夹", InfoType.Warn);
                        }
                        continue;
                    }
                    if (!System.IO.File.Exists(file1)) {
                        VelviVio.Instance.MainForm.Output("无法访问文件：" + file1, InfoType.Warn);
                        continue;
                    }

                    // 拖入 GDB 目录内的文件时，按所在 GDB 目录打开
                    string gdbDir = GdbFileDropBridge.ResolveGdbDirectory(file1);
                    if (gdbDir != null && GdbFileDropBridge.OpenDroppedGdb != null) {
                        GdbFileDropBridge.OpenDroppedGdb(gdbDir);
                        continue;
                    }

                    string ext = System.IO.Path.GetExtension(file1).ToLowerInvariant();

                    // PNG/BMP 图片交由贴地图片处理
                    if (ext == ".png" || ext == ".bmp") {
                        if (GroundOverlayFileDropAction != null) {
                            GroundOverlayFileDropAction(file1);
                        } else {
                            VelviVio.Instance.MainForm.Output("不支持加载文件 " + file1, InfoType.Warn);
                        }
                        continue;
                    }

                    if (GarneVex.Core.TextCoordsFileDropBridge.IsSupportedExtension(ext)
                        && GarneVex.Core.TextCoordsFileDropBridge.OpenDroppedCoordinateFile != null) {
                        GarneVex.Core.TextCoordsFileDropBridge.OpenDroppedCoordinateFile(file1);
                        continue;
                    }

                    // The extension was lowercased above, matching the lower-case lists.
                    if (!supportDataExt.Contains(ext) && !supportModelExt.Contains(ext) && !supportImageExt.Contains(ext)) {
                        VelviVio.Instance.MainForm.Output("不支持加载文件 " + file1, InfoType.Warn);
                        continue;
                    }
                    if (supportModelExt.Contains(ext)) {
                        var txModel = GlobeControl.AddModel(file1, null);
                        // The view is moved to the model just added.
                        txModel.Location();
                        continue;
                    }
                    if (batchDropImageExt.Contains(ext)) {
                        var imgList = new System.Collections.Generic.List<string> { file1 };
                        BatchDragDropImageAction?.Invoke(imgList);
                        continue;
                    }

                    // A null result means nothing was added, and the view is not moved.
                    ITxNode data = GlobeControl.AddData(file1, parentNode);
                    if (data == null) {
                        continue;
                    }
                    //当添加倾斜摄影数据，且为权属数据时，开启融合
                    if (data.TxNodeType == NodeType.TxTxe3DTilesLayer &&
                        ((data as TxTxe3DTilesLayer).TxTilesType == Core.Scene.TxLayer.TiltQuType.Highprecision ||
                        (data as TxTxe3DTilesLayer).TxTilesType == Core.Scene.TxLayer.TiltQuType.MultilayerRights)) {
                        (data as TxTxe3DTilesLayer).Fuse = true;
                        (data as TxTxe3DTilesLayer).SetOverrideLayer();
                    }
                    data.Location();
                }
            } else {
                foreach (var file in aryFiles) {
                    var file1 = file as string;
                    // The extension is lowercased for each list lookup.
                    if (!batchDropSupportDataExt.Contains(System.IO.Path.GetExtension(file1).ToLower())) {
                        //批量拖拽加载矢量数据
                        if (batchDropFeatureLayerExt.Contains(System.IO.Path.GetExtension(file1).ToLower())) {
                            featurelayers.Add(file1);
                        } else if (batchDropImageExt.Contains(System.IO.Path.GetExtension(file1).ToLower())) {
                            imageFiles.Add(file1);
                        } else {
                            // Unsupported names are formatted with a width of 36 for the error
                            // dialog.
                            errFiles1.Add(StringHelper.FormatString(System.IO.Path.GetFileName(file1), 36, true));
                        }
                        continue;
                    }
                    if (!batchDropImageExt.Contains(System.IO.Path.GetExtension(file1).ToLower())) {
                        //判断文件是否已经加载
                        if (GlobeControl.IsLayerExist(file1)) {
                            errFiles1.Add(StringHelper.FormatString(System.IO.Path.GetFileName(file1), 23, true) + " (数据已存在)");
                        } else {
                            files.Add(file1);
                        }
                    }
                }
            }
            // The count covers batch data and feature layers. When the check returns false,
            // nothing is loaded or reported. A single dropped file was already handled above and
            // adds 0 here.
            bool flag = TreeView.IsBeyondMaxLayerCount(files.Count + featurelayers.Count);
            if (!flag) return;
            if (files.Count > 0) {
                using (var progress = new GarneVex.Controls.FormProgressBar()) {
                    progress.ShowProgress("数据批量加载中", "", 0, files.Count);
                    ITxNode dataLast = null;
                    // The progress is updated with index `i`, so the bar shows the files done
                    // before the current one.
                    for (int i = 0; i < files.Count; i++) {
                        progress.Updata("数据批量加载中", StringHelper.FormatString(System.IO.Path.GetFileNameWithoutExtension(files[i]), 50, true), i, files.Count);
                        string txtName = files[i];
                        string extension = System.IO.Path.GetExtension(txtName);
                        if (supportModelExt.Contains(extension.ToLower())) {
                            var node = GlobeControl.AddModel(txtName, null);
                            // Only the first file's node is kept, so after the batch the view
                            // moves to the first loaded file. A model node is kept the same way.
                            if (i == 0) {
                                dataLast = node;
                            }
                        } else {
                            // The limit was checked once for the whole batch, so each file is
                            // added without a second check.
                            ITxNode data = GlobeControl.AddDataWithoutBeyondMax(txtName, null);
                            if (i == 0) {
                                dataLast = data;
                            }
                            if (data != null) {
                                //当添加倾斜摄影数据，且为权属数据时，开启融合
                                if (data.TxNodeType == NodeType.TxTxe3DTilesLayer &&
                                    ((data as TxTxe3DTilesLayer).TxTilesType == Core.Scene.TxLayer.TiltQuType.Highprecision ||
                                    (data as TxTxe3DTilesLayer).TxTilesType == Core.Scene.TxLayer.TiltQuType.MultilayerRights)) {
                                    (data as TxTxe3DTilesLayer).Fuse = true;
                                    (data as TxTxe3DTilesLayer).SetOverrideLayer();
                                }
                            }
                        }
                    }
                    progress.Close();
                    if (dataLast != null) {
                        dataLast.Location();
                    }
                }
            }
            if (errFiles1.Count > 0) {
                // `errFiles` is passed as the second list.
                FormBatchDropLoadMsg msg = new FormBatchDropLoadMsg(errFiles1, errFiles);
                msg.StartPosition = FormStartPosition.CenterScreen;
                msg.ShowDialog(this);
            }
            // Feature layers and images are handed on only after the batch load and error dialog.
            if (featurelayers.Count > 0) {
                BatchDragDropAction?.Invoke(featurelayers);
            }
            if (imageFiles.Count > 0) {
                BatchDragDropImageAction?.Invoke(imageFiles);
            }
        }

        /// <inheritsdoc cref="IFormMain.Output"/>
        public virtual void Output(IWin32Window owner, string message, InfoType Type) {
            AlertMessage.AlertShow(owner, message, Type);
        }

        /// <inheritsdoc cref="IFormMain.Output"/>
        public virtual void Output(string message, InfoType Type) {
            // Alerts without an owner are shown over the globe.
            AlertMessage.AlertShow(GlobeControl, message, Type);
        }

        /// <inheritsdoc cref="IFormMain.SetOperationInfo"/>
        public void SetOperationInfo(string text) {
            this.barStaticText.Caption = text;
        }

        /// <summary>状态栏坐标系文本点击事件</summary>
        private void BarStaticText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // The form, not the status item, is passed as sender to `CoordinateInfoTextClick`.
            CoordinateInfoTextClick?.Invoke(this, e);
        }


        /// <inheritsdoc cref="IFormMain.MessageBox"/>
        public void MessageBox(string text, string title, MessageBoxButtons oK, MessageBoxIcon warning) {
            XtraMessageBox.Show(this, text, title, oK, warning);
        }

        /// <inheritsdoc cref="IFormMain.ShowWarningMessageBox"/>
        public void ShowWarningMessageBox(string message) {
            MessageBox(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Ratio of the desktop's physical height to the primary screen's height. Example: a
        /// physical height of 2160 over bounds of 1440 gives 1.5.
        /// </summary>
        private static double GetScreenScalingFactor() {
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            IntPtr desktop = g.GetHdc();
            int physicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
            //桌面物理高度与主显示器高度之比
            double screenScalingFactor = (double)physicalScreenHeight / (double)Screen.PrimaryScreen.Bounds.Height;
            return screenScalingFactor;
        }


        public void OnTragKeyUp(KeyEventArgs e) {
            // Routes a key event from another window through the form's own key handling, which
            // raises `KeyUp` and so reaches `FormMain_KeyUp`.
            this.OnKeyUp(e);
        }

        public void OnTragKeyDown(KeyEventArgs e) {
            // Raises the form's `KeyDown`, so `FormMain_KeyDown` runs.
            this.OnKeyDown(e);
        }

        public void OnTragMouseWheel(KeyEventArgs e) {
            this.OnKeyDown(e);
        }

        public void ShowFormBatchFunc(string path, ITxNode parentNode, List<DataExcute> list) {
            // Opened modally and centred on this window.
            FormBatchFunc frm = new FormBatchFunc(path, parentNode, list);
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog(this);
        }

    }

    public partial class FormMain {
        /// <summary>初始化KeyValue快捷键绑定信息</summary>
        private void InitKeyValue() {
            // A missing or unreadable bindings file gives an empty binding list, so
            // `LoadFromKeyValueInfo` always gets a non-null object with a non-null list.
            var info = JsonHelp.Readjson<KeyValueInfo>(ConfigPath.KeyValueInfoFilePath);
            if (info == null) {
                info = new KeyValueInfo();
                info.Bindings = new List<KeyShortcutBinding>();
            }

            KeyValues = info;
        }

    }

}
