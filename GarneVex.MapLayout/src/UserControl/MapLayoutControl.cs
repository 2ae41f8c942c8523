/*
 * Hosts the print-layout web page in an embedded Chromium browser and links it to the main form's
 * 3D globe. The page reaches this control through the MapLayoutJsCallback object, which is built
 * with this control and registered as MapLayoutJs. The control answers by running
 * window.printMapPage or window-level functions in the browser's main frame. Layout saves, globe
 * snapshots (bakes) and image exports do their disk or render work on background tasks and report
 * back through RunOnUi. Saves and bakes merge repeated requests using a running flag plus a single
 * pending slot. AttachGlobe hosts the globe, hides scene overlays and records the entry viewpoint,
 * and ExitMapLayout undoes all three before handing the main form back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.MapLayout.Classes;
using Path = System.IO.Path;

namespace GarneVex.MapLayout.UserControl
{
    /// <summary>
    /// The designer adds only two child panels, the globe host and the bake progress overlay. The
    /// browser fills the rest and is sent to the back, so those panels float above the page.
    /// </summary>
    public class MapLayoutControl : XtraUserControl
    {
        #region 【私有变量】
        /// <summary>
        /// Win32 message that turns repainting of a window off (wParam 0) or on (wParam 1).
        /// ExitMapLayout wraps the main form's mode switch with it so the in-between layouts are
        /// not painted.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Set by HideSceneOverlays and cleared by RestoreSceneOverlays. The _restore* values are
        /// therefore captured once, and a second hide cannot overwrite them with the already-hidden
        /// state.
        /// </summary>
        private bool _overlayStateSaved;

        /// <summary>
        /// Globe overlay and picking settings as they were before HideSceneOverlays switched them
        /// off; RestoreSceneOverlays writes them back.
        /// </summary>
        private bool _restoreCompass;
        private bool _restoreScale;
        private bool _restoreStatusBar;
        private bool _restoreSceneImage;
        private bool _restoreAllowPicking;
        private bool _restoreTriggerFeatureMouseClick;
        private bool _restoreTriggerPickHighlight;

        /// <summary>
        /// True between EnterBrowse and ExitBrowse, while the live globe shows in the page's map
        /// frame. It gates viewpoint-change pushes and decides whether RestoreBakeViewport leaves
        /// the globe visible after a bake.
        /// </summary>
        private bool _isBrowsing;
        /// <summary>
        /// LoadingStateChanged reports every finished load, including reloads, so this flag keeps
        /// NotifyPageReady to a single run per control.
        /// </summary>
        private bool _pageReadyNotified;
        /// <summary>
        /// Environment.TickCount of the last throttled map-info push. EnterBrowse sets it right
        /// after its own push, so the throttle window starts there.
        /// </summary>
        private int _lastMapInfoPushTick;

        /// <summary>
        /// Viewpoint copied when the globe is attached; ExitMapLayout puts the camera back here.
        /// </summary>
        private Viewpoint _layoutEnterVp;
        /// <summary>
        /// Viewpoint copied on each EnterBrowse. ExitBrowse compares against it to tell the page
        /// whether the camera moved.
        /// </summary>
        private Viewpoint _browseEnterVp;
        /// <summary>
        /// Open write streams of in-progress exports, keyed by full path and compared
        /// case-insensitively. BeginExportTemp clears all streams before adding its own, and it is
        /// the only method that adds, so the map holds at most one entry.
        /// </summary>
        private readonly Dictionary<string, FileStream> _exportTempStreams =
            new Dictionary<string, FileStream>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Bake merging: the flag is true from StartUpdateGlobeImg until FinishUpdateGlobeImg or an
        /// early failure. Requests that arrive meanwhile only overwrite the single pending width
        /// and height.
        /// </summary>
        private bool _updateGlobeImgRunning;
        private bool _hasPendingGlobeImg;
        private int _pendingGlobeImgWidth;
        private int _pendingGlobeImgHeight;
        /// <summary>
        /// Incremented only by ExitMapLayout. Each bake copies it into _activeGlobeImgGeneration,
        /// and its callbacks drop their results when the two no longer match, so a bake that
        /// outlives the session never notifies the page.
        /// </summary>
        private int _globeImgGeneration;
        private int _activeGlobeImgGeneration;

        /// <summary>
        /// True while the globe host has been moved and shown for a bake. Meanwhile
        /// SetGlobeImgLocAndSize only records new frame bounds instead of moving the host, and
        /// RestoreBakeViewport acts only when this is set.
        /// </summary>
        private bool _bakeViewportPrepared;
        /// <summary>
        /// Host visibility captured before the bake. When not browsing, it decides whether to hide
        /// the host again.
        /// </summary>
        private bool _bakeViewportWasVisible;
        /// <summary>
        /// Last bake progress in percent, clamped to 0–100. It is kept so the fill width can be
        /// recomputed whenever the overlay is laid out.
        /// </summary>
        private int _bakeProgressPct;

        /// <summary>
        /// Map frame bounds from the page, already converted to device pixels. The globe host sits
        /// here both while browsing and while baking.
        /// </summary>
        private Point _browseFrameLoc;
        private Size _browseFrameSize;

        /// <summary>
        /// Page canvas area in device pixels, used to clip the globe host so the live globe never
        /// draws outside the canvas. Until the page sends one, _hasCanvasSafeRect is false and no
        /// clipping is applied.
        /// </summary>
        private Rectangle _canvasSafeRect;
        private bool _hasCanvasSafeRect;

        /// <summary>
        /// Paper width of the map frame in millimetres, from the page. Zero makes GetMapScaleDenom
        /// fall back to the 96 dpi screen formula.
        /// </summary>
        private double _mapFrameWidthMm;

        /// <summary>
        /// Save merging: one save runs at a time and later requests replace _pendingSavePayload.
        /// After the current save, only the newest payload is written.
        /// </summary>
        private bool _saveLayoutRunning;
        private bool _hasPendingSaveLayout;
        private string _pendingSavePayload;

        /// <summary>
        /// Designer-built panels. panelGlobeHost holds the globe, and panelBakeProgress is laid
        /// over it during a bake. The overlay stacks a picture background, a dim layer, and a
        /// centred label above a track with a fill bar.
        /// </summary>
        private PanelControl panelGlobeHost;
        private PanelControl panelBakeProgress;
        private PictureEdit pictureBakeProgressBg;
        private PanelControl panelBakeProgressDim;
        private PanelControl panelBakeProgressInner;
        private LabelControl lblBakeProgress;
        private PanelControl panelBakeTrack;
        private PanelControl panelBakeFill;

        private IContainer components = null;

        /// <summary>
        /// Raw SendMessage import, used here only to send WM_SETREDRAW to the main form.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Map frame sent by the page: position and size in page pixels, plus the frame's paper
        /// size in millimetres. The lower-case property names match the JSON keys.
        /// </summary>
        private sealed class GlobeImgFrameDto
        {
            public GlobeImgLocDto loc { get; set; }
            public GlobeImgSizeDto size { get; set; }
            public GlobeImgMapSizeMmDto mapSizeMm { get; set; }
        }

        /// <summary>
        /// Canvas safe area sent by the page, in page pixels before DPI scaling.
        /// </summary>
        private sealed class CanvasSafeRectDto
        {
            public GlobeImgLocDto loc { get; set; }
            public GlobeImgSizeDto size { get; set; }
        }

        private sealed class GlobeImgLocDto
        {
            public int x { get; set; }
            public int y { get; set; }
        }

        private sealed class GlobeImgSizeDto
        {
            public int width { get; set; }
            public int height { get; set; }
        }

        /// <summary>
        /// Paper size of the map frame. Only w is read, to feed the scale denominator.
        /// </summary>
        private sealed class GlobeImgMapSizeMmDto
        {
            public double w { get; set; }
            public double h { get; set; }
        }
        /// <summary>
        /// Map state pushed to window.setMapInfo. heading and northDeg carry the same value; alt is
        /// the focal point height and altitude is the camera height.
        /// </summary>
        private sealed class MapInfoDto
        {
            public double scale { get; set; }
            public double northDeg { get; set; }
            public double altitude { get; set; }
            public double alt { get; set; }
            public double range { get; set; }
            public double heading { get; set; }
            public double pitch { get; set; }
            public double lon { get; set; }
            public double lat { get; set; }
        }

        /// <summary>
        /// Export metadata sent by the page once its image data is complete. tempPath must name a
        /// file under the export temp folder and dpi is stamped into the saved image. The paper,
        /// orientation, size and clarity fields only shape the suggested file name.
        /// </summary>
        private sealed class ExportCompleteDto
        {
            public string tempPath { get; set; }
            public string mime { get; set; }
            public int dpi { get; set; }
            public int widthPx { get; set; }
            public int heightPx { get; set; }
            public double widthMm { get; set; }
            public double heightMm { get; set; }
            public string paperSpec { get; set; }
            public string orientation { get; set; }
            public string clarityLabel { get; set; }
        }

        /// <summary>
        /// Print rights sent to the page: a level label, the trial flag, the allowed paper specs,
        /// and whether a custom size is allowed.
        /// </summary>
        private sealed class PrintVipRightsDto
        {
            public string vipLevel { get; set; }
            public bool trial { get; set; }
            public string[] allowedSpecs { get; set; }
            public bool allowCustom { get; set; }
        }

        /// <summary>
        /// One compass style. id is the SVG file name without its extension, src is the
        /// page-relative path, and svg is the inline markup, or null when the file could not be
        /// read.
        /// </summary>
        private sealed class NorthStyleDto
        {
            public string id { get; set; }
            public string label { get; set; }
            public string src { get; set; }
            public string svg { get; set; }
        }

        /// <summary>
        /// Result passed to notifyExportResult. ExportComplete sets path only on success and error
        /// only on failure.
        /// </summary>
        private sealed class ExportResultDto
        {
            public bool ok { get; set; }
            public string path { get; set; }
            public string error { get; set; }
        }

        /// <summary>
        /// Result passed to notifyImageImported. On success, src is the display URL and mediaRel
        /// the path relative to the print layout root; on failure, errorCode names the reason.
        /// </summary>
        private sealed class ImageImportedDto
        {
            public bool ok { get; set; }
            public string itemId { get; set; }
            public string src { get; set; }
            public string mediaRel { get; set; }
            public string imageName { get; set; }
            public string errorCode { get; set; }
        }
        #endregion

        #region 【属性】
        /// <summary>
        /// Main form reached through the application singleton. It can be null, so most callers
        /// check it and fall back to running work inline.
        /// </summary>
        private IFormMain Main
        {
            get { return VelviVio.Instance.MainForm; }
        }

        public ChromiumWebBrowser Browser { get; private set; }

        public MapLayoutJsCallback JsBridge { get; private set; }
        #endregion

        #region 【构造函数】
        /// <summary>
        /// Builds the designer panels first, then the bridge object, which InitBrowser registers
        /// before the page loads. The login subscription made here is removed again in
        /// MapLayoutControl_Disposed.
        /// </summary>
        public MapLayoutControl()
        {
            InitializeComponent();

            JsBridge = new GarneVex.MapLayout.Classes.MapLayoutJsCallback(this);
            InitBrowser();

            this.Disposed += MapLayoutControl_Disposed;

            if (Main != null && Main.Authority != null)
                Main.Authority.LoginStateChanged += Authority_LoginStateChanged;
        }
        #endregion

        #region 【公有方法】
        /// <summary>
        /// 页面内「选择图片」
        /// </summary>
        /// <param name="itemId">图片占位 itemId</param>
        public void PickLayoutImage(string itemId)
        {
            // After the disposed check, every exit reports back through notifyImageImported so the
            // page can end its wait. IOError means a missing id, a dialog failure or a failed
            // display URL. NoWorkPath means no workspace can hold the file, and Cancelled means
            // the dialog was dismissed. Otherwise the code comes from ImportExternalImage.
            if (IsDisposed) return;

            //前端未传入 itemId
            if (string.IsNullOrEmpty(itemId))
            {
                CallNotifyImageImported(new ImageImportedDto
                {
                    ok = false,
                    errorCode = "IOError"
                });
                return;
            }

            //判断工作空间路径是否设置
            var workPath = Main?.WorkSpaceMgr?.WorkPath;
            // The image is copied into the workspace, so without a usable work path there is
            // nowhere to store it.
            if (!PrintLayoutStore.CanSave(workPath))
            {
                CallNotifyImageImported(new ImageImportedDto
                {
                    ok = false,
                    itemId = itemId,
                    errorCode = "NoWorkPath"
                });
                return;
            }

            string sourcePath;
            try
            {
                using (var dialog = new OpenFileDialog())
                {
                    dialog.Title = "选择图片";
                    dialog.Filter = "图片文件|*.png;*.jpg;*.jpeg|PNG 图片|*.png|JPEG 图片|*.jpg;*.jpeg";
                    dialog.FilterIndex = 1;
                    dialog.CheckFileExists = true;
                    dialog.Multiselect = false;

                    // The dialog is owned by the containing form, so it is modal to the
                    // application window.
                    if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
                    {
                        CallNotifyImageImported(new ImageImportedDto
                        {
                            ok = false,
                            itemId = itemId,
                            errorCode = "Cancelled"
                        });
                        return;
                    }

                    sourcePath = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error("打印出图选图对话框失败: " + ex.Message);
                CallNotifyImageImported(new ImageImportedDto
                {
                    ok = false,
                    itemId = itemId,
                    errorCode = "IOError"
                });
                return;
            }

            // 拷贝到工作空间的 PrintLayout 目录
            string importError;
            // Copies the file and returns its path relative to the print layout root, or an empty
            // result with the reason in importError.
            var mediaRel = PrintLayoutStore.ImportExternalImage(workPath, sourcePath, itemId, out importError);
            if (string.IsNullOrEmpty(mediaRel))
            {
                //importError 作为 errorCode 返回给前端
                CallNotifyImageImported(new ImageImportedDto
                {
                    ok = false,
                    itemId = itemId,
                    errorCode = importError ?? "IOError"
                });
                return;
            }

            // Turns the relative path into a URL the page can load. If this fails, the copied file
            // would be left orphaned, so the block below removes it.
            var displaySrc = PrintLayoutStore.ToDisplayMediaUrl(workPath, mediaRel);
            if (string.IsNullOrEmpty(displaySrc))
            {
                //显示地址生成失败：清理已拷贝的孤儿图并报错
                var printRoot = PrintLayoutStore.GetPrintLayoutRoot(workPath);
                if (!string.IsNullOrEmpty(printRoot) && !string.IsNullOrEmpty(mediaRel))
                {
                    try
                    {
                        // mediaRel uses forward slashes; they are converted to the OS separator
                        // before combining with the root.
                        var partial = Path.Combine(printRoot, mediaRel.Replace('/', Path.DirectorySeparatorChar));
                        if (File.Exists(partial))
                            File.Delete(partial);
                    }
                    catch (Exception ex)
                    {
                        VelviVio.Instance?.LogManager?.Logger?.Warn(
                            "清理 PrintLayout 导入失败孤儿图: " + ex.Message);
                    }
                }

                CallNotifyImageImported(new ImageImportedDto
                {
                    ok = false,
                    itemId = itemId,
                    errorCode = "IOError"
                });
                return;
            }

            CallNotifyImageImported(new ImageImportedDto
            {
                ok = true,
                itemId = itemId,
                src = displaySrc,
                mediaRel = mediaRel,
                imageName = Path.GetFileName(sourcePath)
            });
        }

        /// <summary>
        /// Serializes the result and hands it to the page. The guarded script does nothing when the
        /// page has not defined printMapPage.notifyImageImported.
        /// </summary>
        private void CallNotifyImageImported(ImageImportedDto result)
        {
            if (result == null)
                return;

            var frame = GetMainFrame();
            if (frame == null) return;

            var dataJson = JsonHelp.ObjectToJson(result);
            if (string.IsNullOrEmpty(dataJson))
                return;

            frame.ExecuteJavaScriptAsync(
                "window.printMapPage&&window.printMapPage.notifyImageImported&&window.printMapPage.notifyImageImported(" + dataJson + ")");
        }

        /// <summary>
        /// 页面保存布局
        /// </summary>
        /// <param name="payloadJson">{ mapPage, layout }</param>
        public void SaveLayoutFromJs(string payloadJson)
        {
            //切回 UI 线程排队执行，不在 JS 回调栈内直接处理
            RunOnUi(() =>
            {
                // Runs inside RunOnUi, so a save requested from a JS callback is queued onto the
                // UI thread. Example: payloads A, B and C arrive while A is writing. C overwrites
                // B in the pending slot, and FinishSaveLayout starts C once A completes.
                if (IsDisposed) return;

                if (_saveLayoutRunning)
                {
                    //合并：只保留最后一次请求
                    _hasPendingSaveLayout = true;
                    _pendingSavePayload = payloadJson;
                    return;
                }

                StartSaveLayout(payloadJson);
            });
        }

        /// <summary>
        /// 异步保存布局
        /// </summary>
        /// <param name="payloadJson"></param>
        private void StartSaveLayout(string payloadJson)
        {
            // Must run on the UI thread: it sets the running flag that SaveLayoutFromJs reads, and
            // it snapshots the work path before the task starts.
            _saveLayoutRunning = true;
            _hasPendingSaveLayout = false;
            _pendingSavePayload = null;

            var workPath = Main?.WorkSpaceMgr?.WorkPath;
            var payload = payloadJson;
            //IO 放到后台线程，避免阻塞 UI 线程
            Task.Factory.StartNew(() =>
            {
                string error;
                //后台线程写盘
                var saved = PrintLayoutStore.SaveLayout(workPath, payload, out error);
                string forPage = null;
                if (saved != null)
                    forPage = PrintLayoutStore.ResolveMediaUrls(workPath, saved);

                RunOnUi(() =>
                {
                    FinishSaveLayout(saved, error, forPage);
                });
            });
        }

        /// <summary>
        /// 保存布局收尾
        /// </summary>
        /// <param name="saved"></param>
        /// <param name="error"></param>
        /// <param name="forPage"></param>
        private void FinishSaveLayout(string saved, string error, string forPage)
        {
            // Reports the result unless the control is gone. The running flag is cleared before
            // any queued save starts, so that save begins from a clean state.
            if (!IsDisposed)
            {
                if (saved == null)
                    NotifyLayoutSaveResult(false, error ?? "IOError", null);
                else
                    NotifyLayoutSaveResult(true, null, forPage);
            }

            _saveLayoutRunning = false;

            // ExitMapLayout clears _hasPendingSaveLayout, which leads here and drops the queue
            // instead of writing after the session ends.
            if (IsDisposed || !_hasPendingSaveLayout)
            {
                _pendingSavePayload = null;
                return;
            }

            var next = _pendingSavePayload;
            _pendingSavePayload = null;
            _hasPendingSaveLayout = false;
            StartSaveLayout(next);
        }
        #endregion

        #region 【私有方法】
        /// <summary>
        /// 初始化打印出图页面
        /// </summary>
        private void InitBrowser()
        {
            // Creates the browser and lets file URLs read other local files. The bridge is
            // registered as MapLayoutJs with legacy binding before the page loads, so the bound
            // object exists when the page script runs.
            Browser = new ChromiumWebBrowser();
            Browser.Dock = DockStyle.Fill;

            var settings = new BrowserSettings(false);
            settings.FileAccessFromFileUrls = CefState.Enabled;
            Browser.BrowserSettings = settings;

            // Registering with isAsync false gives synchronous binding, which in CefSharp relies
            // on WCF being enabled.
            CefSharpSettings.WcfEnabled = true;
            Browser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
            Browser.JavascriptObjectRepository.Register("MapLayoutJs", JsBridge, false, BindingOptions.DefaultBinder);

            Controls.Add(Browser);
            // Kept behind the globe host and progress overlay panels added by the designer.
            Browser.SendToBack();
            Browser.LoadingStateChanged += Browser_LoadingStateChanged;

            // The page is a local file under the resources directory. If it is missing, only a
            // warning is logged and the browser stays blank.
            var pagePath = Path.Combine(ConfigPath.CurrentResourcesDirPath, "打印出图", "index.html");
            if (!File.Exists(pagePath))
            {
                VelviVio.Instance?.LogManager?.Logger?.Warn("打印出图页面不存在: " + pagePath);
                return;
            }

            Browser.Load(new Uri(pagePath).AbsoluteUri);
        }

        /// <summary>
        /// Reports both the start and the end of each load; only the end matters. The notify action
        /// runs on the UI thread and sets _pageReadyNotified only once a main frame exists, so a
        /// load that ends before the frame is ready can still trigger it on a later end event.
        /// </summary>
        private void Browser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            if (e.IsLoading) return;

            Action notify = () =>
            {
                if (_pageReadyNotified) return;
                if (GetMainFrame() == null) return;
                _pageReadyNotified = true;
                NotifyPageReady();
            };

            if (Main != null)
                Main.BeginInvokeTask(notify);
            else
                notify();
        }

        /// <summary>
        /// 初始化打印出图界面
        /// </summary>
        private void NotifyPageReady()
        {
            // Sends the rights and compass styles first, then loads the stored layout. A read
            // error or unreadable JSON shows an empty template with a corruption notice. No stored
            // layout calls window.urlLoaded. A valid layout moves the globe to the saved map view
            // and then bootstraps the page with media URLs resolved.
            var frame = GetMainFrame();
            if (frame == null) return;

            PushVipRights();
            PushNorthStyles();

            var workPath = Main?.WorkSpaceMgr?.WorkPath;
            bool layoutReadError;
            var layoutJson = PrintLayoutStore.LoadLayoutJson(workPath, out layoutReadError);
            if (layoutReadError || (!string.IsNullOrEmpty(layoutJson) && !PrintLayoutStore.IsReadableLayoutJson(layoutJson)))
            {
                //空模板+损坏提示
                frame.ExecuteJavaScriptAsync(
                    "window.printMapPage&&window.printMapPage.useCorruptLayoutFallback&&window.printMapPage.useCorruptLayoutFallback()");
                return;
            }

            if (string.IsNullOrEmpty(layoutJson))
            {
                //文件不存在
                frame.ExecuteJavaScriptAsync("window.urlLoaded()");
                return;
            }

            // The globe camera moves to the stored map view before the page receives the layout.
            ApplyMapViewpointFromLayoutJson(layoutJson);
            var forPage = PrintLayoutStore.ResolveMediaUrls(workPath, layoutJson);
            frame.ExecuteJavaScriptAsync(
                "window.printMapPage && window.printMapPage.bootstrap && window.printMapPage.bootstrap(" + forPage + ")");
        }

        /// <summary>
        /// Only the first item whose type is map (case-insensitive) drives the camera; later map
        /// items are ignored. Missing fields fall back to zero, except pitch, which defaults to
        /// -90. Parse errors are logged and leave the camera as is.
        /// </summary>
        private void ApplyMapViewpointFromLayoutJson(string layoutJson)
        {
            if (string.IsNullOrEmpty(layoutJson) || Main == null || Main.GlobeControl == null)
                return;

            try
            {
                JObject root = JObject.Parse(layoutJson);
                var items = root["items"] as JArray;
                if (items == null) return;

                for (var i = 0; i < items.Count; i++)
                {
                    var item = items[i] as JObject;
                    if (item == null) continue;
                    if (!string.Equals(item.Value<string>("type"), "map", StringComparison.OrdinalIgnoreCase))
                        continue;

                    double mapLng = item.Value<double?>("mapLng") ?? 0d;
                    double mapLat = item.Value<double?>("mapLat") ?? 0d;
                    double mapAlt = item.Value<double?>("mapAlt") ?? 0d;
                    double mapHeading = item.Value<double?>("mapHeading") ?? 0d;
                    double mapPitch = item.Value<double?>("mapPitch") ?? -90d;
                    double mapRange = item.Value<double?>("mapRange") ?? 0d;

                    Viewpoint vp = new Viewpoint(
                        string.Empty,
                        new GeoPoint(mapLng, mapLat, mapAlt),
                        mapHeading,
                        mapPitch,
                        mapRange);

                    // Uses the same 0.001 argument as RestoreLayoutEnterViewpoint.
                    Main.GlobeControl.SetViewPoint(vp, 0.001);
                    return;
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Warn(
                    "恢复 PrintLayout 地图视角失败: " + ex.Message);
            }
        }

        /// <summary>
        /// errorCode is JSON-encoded so it becomes a quoted string literal, while layoutJson is
        /// inserted raw because it is already JSON; empty values become the literal null. Example:
        /// ok false with IOError gives {ok:false,errorCode:"IOError",layout:null}.
        /// </summary>
        private void NotifyLayoutSaveResult(bool ok, string errorCode, string layoutJson)
        {
            var frame = GetMainFrame();
            if (frame == null) return;

            var errValue = string.IsNullOrEmpty(errorCode)
                ? "null"
                : JsonHelp.ObjectToJson(errorCode);
            var layoutValue = string.IsNullOrEmpty(layoutJson) ? "null" : layoutJson;

            var script =
                "window.printMapPage&&window.printMapPage.notifyLayoutSaveResult&&"
                + "window.printMapPage.notifyLayoutSaveResult({ok:" + (ok ? "true" : "false")
                + ",errorCode:" + errValue + ",layout:" + layoutValue + "})";
            frame.ExecuteJavaScriptAsync(script);
        }

        /// <summary>
        /// Undoes the constructor and session subscriptions and clears the bake background and host
        /// clip. It then removes temp export files and page media copies before disposing the
        /// browser.
        /// </summary>
        private void MapLayoutControl_Disposed(object sender, EventArgs e)
        {
            if (Main != null && Main.Authority != null)
                Main.Authority.LoginStateChanged -= Authority_LoginStateChanged;

            Main.GlobeControl.GlobeManipulator.ViewpointChangedEvent -=
                new ViewpointChangedEventHandler(GlobeManipulator_ViewpointChangedEvent);

            Main.GlobeControl.Scene.ImageOutputProgressEvent -= new ProgressEventHandler(Scene_ImageOutputProgressEvent);
            ClearBakeProgressBackground();
            ClearGlobeHostRegion();
            ClearExportTempFolder();
            PrintLayoutStore.ClearPageMediaFolder();

            if (Browser != null)
            {
                Browser.LoadingStateChanged -= Browser_LoadingStateChanged;
                Browser.Dispose();
                Browser = null;
            }
        }

        /// <summary>
        /// A login change can alter the licence, so the rights are rebuilt and pushed again on the
        /// UI thread.
        /// </summary>
        private void Authority_LoginStateChanged(object sender, EventArgs e)
        {
            if (Main != null)
                Main.BeginInvokeTask(new Action(PushVipRights));
            else
                PushVipRights();
        }

        private void PushVipRights()
        {
            var frame = GetMainFrame();
            if (frame == null) return;

            var data = BuildPrintVipRightsJson();
            frame.ExecuteJavaScriptAsync(
                "window.printMapPage&&window.printMapPage.setVipRights&&window.printMapPage.setVipRights(" + data + ")");
        }

        /// <summary>指北针样式：扫描 打印出图/assets/compass/下的矢量svg。</summary>
        private void PushNorthStyles()
        {
            // Called from NotifyPageReady once the page has loaded.
            var frame = GetMainFrame();
            if (frame == null) return;

            var data = BuildNorthStylesJson();
            frame.ExecuteJavaScriptAsync(
                "window.printMapPage&&window.printMapPage.setNorthStyles&&window.printMapPage.setNorthStyles(" + data + ")");
        }

        /// <summary>
        /// Lists every SVG in the page's assets/compass folder in CompareCompassSvgPath order. A
        /// file that cannot be read still yields an entry with svg null, so the page can fall back
        /// to src. A missing folder yields an empty JSON array.
        /// </summary>
        private string BuildNorthStylesJson()
        {
            var list = new List<NorthStyleDto>();
            var dir = Path.Combine(ConfigPath.CurrentResourcesDirPath, "打印出图", "assets", "compass");
            if (Directory.Exists(dir))
            {
                var files = Directory.GetFiles(dir, "*.svg");
                Array.Sort(files, CompareCompassSvgPath);
                for (var i = 0; i < files.Length; i++)
                {
                    var id = Path.GetFileNameWithoutExtension(files[i]);
                    if (string.IsNullOrEmpty(id)) continue;
                    string svgMarkup = null;
                    try
                    {
                        svgMarkup = File.ReadAllText(files[i]);
                    }
                    catch (Exception ex)
                    {
                        VelviVio.Instance?.LogManager?.Logger?.Warn(
                            "打印出图读取指北针 SVG 失败: " + files[i] + " " + ex.Message);
                    }

                    list.Add(new NorthStyleDto
                    {
                        id = id,
                        label = "样式 " + id,
                        src = "assets/compass/" + id + ".svg",
                        svg = svgMarkup
                    });
                }
            }

            return JsonHelp.ObjectToJson(list);
        }

        /// <summary>
        /// Numeric names sort by value, ahead of any non-numeric name, and the rest sort
        /// case-insensitively. Example: 10.svg, 2.svg, b.svg and A.svg order as 2, 10, A, b.
        /// </summary>
        private int CompareCompassSvgPath(string pathA, string pathB)
        {
            var nameA = Path.GetFileNameWithoutExtension(pathA) ?? string.Empty;
            var nameB = Path.GetFileNameWithoutExtension(pathB) ?? string.Empty;

            int numA;
            int numB;
            bool aIsNum = int.TryParse(nameA, out numA);
            bool bIsNum = int.TryParse(nameB, out numB);
            if (aIsNum && bIsNum) return numA.CompareTo(numB);
            if (aIsNum) return -1;
            if (bIsNum) return 1;
            return string.Compare(nameA, nameB, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// No licence counts as None and lands in the free tier. IntroductionVip maps to intro with
        /// A4 only, and SimpleVip to basic with A4 to A1. SuperVip and QVip map to pro with A4 to
        /// A0 plus custom sizes. Anything else is free with A4 only.
        /// </summary>
        private string BuildPrintVipRightsJson()
        {
            var licence = Main != null && Main.Authority != null
                ? Main.Authority.UserLicense
                : null;
            var vipType = licence != null ? licence.VipType : EnumVipType.None;

            var dto = new PrintVipRightsDto
            {
                trial = licence != null && licence.Trial
            };

            switch (vipType)
            {
                case EnumVipType.IntroductionVip:
                    dto.vipLevel = "intro";
                    dto.allowedSpecs = new[] { "A4" };
                    dto.allowCustom = false;
                    break;
                case EnumVipType.SimpleVip:
                    dto.vipLevel = "basic";
                    dto.allowedSpecs = new[] { "A4", "A3", "A2", "A1" };
                    dto.allowCustom = false;
                    break;
                case EnumVipType.SuperVip:
                case EnumVipType.QVip:
                    dto.vipLevel = "pro";
                    dto.allowedSpecs = new[] { "A4", "A3", "A2", "A1", "A0" };
                    dto.allowCustom = true;
                    break;
                default:
                    dto.vipLevel = "free";
                    dto.allowedSpecs = new[] { "A4" };
                    dto.allowCustom = false;
                    break;
            }

            return JsonHelp.ObjectToJson(dto);
        }

        /// <summary>
        /// Creates the folder on demand, so callers can assume it exists.
        /// </summary>
        private string GetExportTempFolder()
        {
            var folder = Path.Combine(ConfigPath.CurrentResourcesDirPath, "打印出图", "ExportTemp");
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Streams are closed first because their open write handles do not allow deletion. Each
        /// delete failure is ignored on its own, so one locked file does not stop the rest.
        /// </summary>
        private void ClearExportTempFolder()
        {
            CloseAllExportTempStreams();
            try
            {
                var folder = GetExportTempFolder();
                var files = Directory.GetFiles(folder);
                for (var i = 0; i < files.Length; i++)
                {
                    try { File.Delete(files[i]); } catch { }
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Warn("清理 ExportTemp 失败: " + ex.Message);
            }
        }

        /// <summary>
        /// Starts an export by wiping earlier temp files and opening a new, randomly named file for
        /// writing. The page then sends chunks with AppendExportTemp and finishes with
        /// ExportComplete or AbandonExportTemp. Returns the full path, which is also the stream
        /// key, or an empty string on failure. Unknown extensions become png.
        /// </summary>
        public string BeginExportTemp(string extension)
        {
            try
            {
                ClearExportTempFolder();
                var fileExt = NormalizeExportExt(extension);
                var folder = GetExportTempFolder();
                var fileName = Guid.NewGuid().ToString("N") + "." + fileExt;
                var tempPath = Path.Combine(folder, fileName);
                var fullKey = Path.GetFullPath(tempPath);
                // The stream stays open across many Append calls; FileShare.Read lets readers open
                // the file meanwhile.
                var stream = new FileStream(fullKey, FileMode.Create, FileAccess.Write, FileShare.Read);
                _exportTempStreams[fullKey] = stream;
                return fullKey;
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error("打印出图 BeginExportTemp 失败: " + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Decodes one base64 chunk and appends it to the open stream for tempPath. A data URL
        /// header is stripped first: for data:image/png;base64,XYZ only XYZ is decoded. Returns
        /// false for empty input, a path outside the temp folder, bad base64, or a path with no
        /// open stream.
        /// </summary>
        public bool AppendExportTemp(string tempPath, string base64Chunk)
        {
            try
            {
                if (string.IsNullOrEmpty(tempPath) || string.IsNullOrEmpty(base64Chunk))
                    return false;

                if (!IsUnderExportTempFolder(tempPath))
                    return false;

                var s = base64Chunk.Trim();
                var comma = s.IndexOf(',');
                if (s.StartsWith("data:", StringComparison.OrdinalIgnoreCase) && comma >= 0)
                    s = s.Substring(comma + 1);

                var bytes = Convert.FromBase64String(s);
                if (bytes == null || bytes.Length == 0)
                    return false;

                // The key is recomputed with GetFullPath, so a relative or differently written
                // path still finds the stream that BeginExportTemp stored.
                var fullKey = Path.GetFullPath(tempPath);
                FileStream fs;
                if (!_exportTempStreams.TryGetValue(fullKey, out fs) || fs == null)
                    return false;

                fs.Write(bytes, 0, bytes.Length);
                return true;
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error("打印出图 AppendExportTemp 失败: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The entry is removed before disposing, so a failing Flush cannot leave a dead stream in
        /// the map. Paths that GetFullPath rejects are ignored.
        /// </summary>
        private void CloseExportTempStream(string tempPath)
        {
            if (string.IsNullOrEmpty(tempPath))
                return;
            string fullKey;
            try
            {
                fullKey = Path.GetFullPath(tempPath);
            }
            catch
            {
                return;
            }

            FileStream fs;
            if (!_exportTempStreams.TryGetValue(fullKey, out fs))
                return;

            _exportTempStreams.Remove(fullKey);
            if (fs == null)
                return;

            try
            {
                fs.Flush();
                fs.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Copies the keys first because CloseExportTempStream removes entries during the loop.
        /// </summary>
        private void CloseAllExportTempStreams()
        {
            if (_exportTempStreams.Count == 0)
                return;

            var keys = new List<string>(_exportTempStreams.Keys);
            for (var i = 0; i < keys.Count; i++)
                CloseExportTempStream(keys[i]);
        }

        /// <summary>
        /// A path outside the temp folder only loses its stream; the file itself is deleted only
        /// when it lies inside the folder.
        /// </summary>
        public void AbandonExportTemp(string tempPath)
        {
            if (string.IsNullOrEmpty(tempPath) || !IsUnderExportTempFolder(tempPath))
            {
                CloseExportTempStream(tempPath);
                return;
            }
            DeleteExportTempFile(tempPath);
        }

        /// <summary>
        /// Compares full paths with a trailing separator added to the folder, so a sibling such as
        /// ExportTemp2 does not count as inside. The comparison ignores case, and any path error
        /// counts as outside.
        /// </summary>
        private bool IsUnderExportTempFolder(string tempPath)
        {
            try
            {
                var folder = Path.GetFullPath(GetExportTempFolder());
                if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString())
                    && !folder.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                {
                    folder += Path.DirectorySeparatorChar;
                }

                var full = Path.GetFullPath(tempPath);
                return full.StartsWith(folder, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Finishes an export: closes the stream, asks for a destination, then re-encodes on a
        /// background task. Every outcome is reported through notifyExportResult. The temp file is
        /// deleted on cancel, dialog failure, success and write failure alike.
        /// </summary>
        public void ExportComplete(string payloadJson)
        {
            ExportCompleteDto payload = null;
            if (!string.IsNullOrEmpty(payloadJson))
                payload = JsonHelp.JsonToObject<ExportCompleteDto>(payloadJson);

            var tempPath = payload != null ? payload.tempPath : null;
            if (string.IsNullOrEmpty(tempPath) || !IsUnderExportTempFolder(tempPath))
            {
                CloseExportTempStream(tempPath);
                CallNotifyExportResult(false, null, "导出临时文件不存在");
                return;
            }

            // The stream must be closed before the existence check and before the file is read
            // back.
            CloseExportTempStream(tempPath);
            if (!File.Exists(tempPath))
            {
                CallNotifyExportResult(false, null, "导出临时文件不存在");
                return;
            }

            // A missing or non-positive dpi falls back to 96.
            int dpi = payload != null && payload.dpi > 0 ? payload.dpi : 96;
            string defaultName = BuildExportDefaultFileName(payload);
            string destPath;

            try
            {
                using (var dlg = new SaveFileDialog())
                {
                    dlg.Title = "导出图片";
                    dlg.Filter = "PNG 图片|*.png|JPEG 图片|*.jpg;*.jpeg";
                    dlg.FilterIndex = 1;
                    dlg.DefaultExt = "png";
                    dlg.AddExtension = true;
                    dlg.FileName = defaultName;
                    dlg.OverwritePrompt = true;

                    if (dlg.ShowDialog(this.FindForm()) != DialogResult.OK)
                    {
                        DeleteExportTempFile(tempPath);
                        CallNotifyExportResult(false, null, "用户取消");
                        return;
                    }

                    destPath = dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error("打印出图导出对话框失败: " + ex.Message);
                DeleteExportTempFile(tempPath);
                CallNotifyExportResult(false, null, "写盘失败: " + ex.Message);
                return;
            }

            // The format follows the chosen extension: .jpg or .jpeg writes JPEG, and anything
            // else, including no extension, writes PNG.
            var ext = Path.GetExtension(destPath);
            if (string.IsNullOrEmpty(ext))
                ext = ".png";
            var extLower = ext.ToLowerInvariant();
            bool asJpeg = extLower == ".jpg" || extLower == ".jpeg";
            // Copied into a local for the task lambdas, which run after this method returns.
            var destPathCapture = destPath;

            Task.Factory.StartNew(() =>
            {
                try
                {
                    if (asJpeg)
                        SaveExportAsJpeg(tempPath, destPathCapture, dpi);
                    else
                        SaveExportAsPng(tempPath, destPathCapture, dpi);
                    DeleteExportTempFile(tempPath);
                    RunOnUi(() =>
                    {
                        if (IsDisposed)
                            return;
                        CallNotifyExportResult(true, destPathCapture, null);
                    });
                }
                catch (Exception ex)
                {
                    VelviVio.Instance?.LogManager?.Logger?.Error("打印出图落盘失败: " + ex.Message);
                    DeleteExportTempFile(tempPath);
                    RunOnUi(() =>
                    {
                        if (IsDisposed)
                            return;
                        CallNotifyExportResult(false, null, "写盘失败: " + ex.Message);
                    });
                }
            });
        }

        /// <summary>
        /// Example: ".JPEG" becomes jpg, null becomes png, and "gif" also becomes png.
        /// </summary>
        private static string NormalizeExportExt(string extension)
        {
            var e = (extension ?? "png").Trim().TrimStart('.').ToLowerInvariant();
            if (e == "jpeg") e = "jpg";
            if (e != "png" && e != "jpg") e = "png";
            return e;
        }

        /// <summary>
        /// Builds title_spec_orientation[_clarity].png. The title falls back to 出图, and a custom or
        /// missing spec gives 自定义. Orientation is 纵向 when marked portrait or when width is less
        /// than height, else 横向. Example: title Demo, spec A3, no orientation, 297 by 420 mm and
        /// clarity " HD " give Demo_A3_纵向_HD.png.
        /// </summary>
        private string BuildExportDefaultFileName(ExportCompleteDto dto)
        {
            var baseName = "出图";
            if (Main != null && Main.WorkSpaceMgr != null && Main.WorkSpaceMgr.CurrentProjectInfo != null)
            {
                var title = Main.WorkSpaceMgr.CurrentProjectInfo.DisplayTitle;
                if (!string.IsNullOrEmpty(title))
                    baseName = title;
            }

            var spec = "自定义";
            if (dto != null && !string.IsNullOrEmpty(dto.paperSpec) && !string.Equals(dto.paperSpec, "custom", StringComparison.OrdinalIgnoreCase))
                spec = dto.paperSpec;

            var orient = "横向";
            if (dto != null && string.Equals(dto.orientation, "portrait", StringComparison.OrdinalIgnoreCase))
                orient = "纵向";
            else if (dto != null && dto.widthMm > 0 && dto.heightMm > 0 && dto.widthMm < dto.heightMm)
                orient = "纵向";

            var tag = dto != null && !string.IsNullOrEmpty(dto.clarityLabel) ? dto.clarityLabel.Trim() : null;
            string fileName;
            if (!string.IsNullOrEmpty(tag))
                fileName = baseName + "_" + spec + "_" + orient + "_" + tag + ".png";
            else
                fileName = baseName + "_" + spec + "_" + orient + ".png";

            return SanitizeFileName(fileName);
        }

        /// <summary>
        /// Replaces each invalid file name character with an underscore and trims the result; an
        /// empty result falls back to 出图.png. Example: A/B:C.png becomes A_B_C.png.
        /// </summary>
        private static string SanitizeFileName(string name)
        {
            if (string.IsNullOrEmpty(name)) return "出图.png";
            var invalid = Path.GetInvalidFileNameChars();
            foreach (var c in invalid)
                name = name.Replace(c, '_');
            name = name.Trim();
            if (string.IsNullOrEmpty(name)) return "出图.png";
            return name;
        }

        /// <summary>
        /// Runs on the export background task. The temp image is re-encoded so the chosen dpi is
        /// written into the PNG, and an image that is not a Bitmap is copied into one first. A dpi
        /// below 1 becomes 96.
        /// </summary>
        private static void SaveExportAsPng(string sourcePath, string destPath, int dpi)
        {
            if (dpi < 1) dpi = 96;
            using (var fs = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var img = Image.FromStream(fs))
            {
                var bmp = img as Bitmap;
                if (bmp != null)
                {
                    // SetResolution changes only the dpi metadata, not the pixel size.
                    bmp.SetResolution(dpi, dpi);
                    bmp.Save(destPath, ImageFormat.Png);
                    return;
                }

                using (var converted = new Bitmap(img))
                {
                    converted.SetResolution(dpi, dpi);
                    converted.Save(destPath, ImageFormat.Png);
                }
            }
        }

        /// <summary>
        /// Same flow as the PNG path, but writes JPEG at quality 92 when a JPEG encoder is found,
        /// and with the default settings otherwise. toDispose tracks only the Bitmap created here;
        /// the loaded image is disposed by its using block.
        /// </summary>
        private static void SaveExportAsJpeg(string sourcePath, string destPath, int dpi)
        {
            if (dpi < 1) dpi = 96;
            using (var fs = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var img = Image.FromStream(fs))
            {
                var bmp = img as Bitmap;
                Bitmap toDispose = null;
                try
                {
                    if (bmp == null)
                    {
                        toDispose = new Bitmap(img);
                        bmp = toDispose;
                    }

                    bmp.SetResolution(dpi, dpi);

                    ImageCodecInfo jpegCodec = null;
                    var encoders = ImageCodecInfo.GetImageEncoders();
                    for (var i = 0; i < encoders.Length; i++)
                    {
                        if (encoders[i].FormatID == ImageFormat.Jpeg.Guid)
                        {
                            jpegCodec = encoders[i];
                            break;
                        }
                    }

                    if (jpegCodec == null)
                    {
                        bmp.Save(destPath, ImageFormat.Jpeg);
                        return;
                    }

                    using (var prms = new EncoderParameters(1))
                    {
                        // Quality 92 on the 0–100 JPEG quality scale.
                        prms.Param[0] = new EncoderParameter(Encoder.Quality, 92L);
                        bmp.Save(destPath, jpegCodec, prms);
                    }
                }
                finally
                {
                    if (toDispose != null)
                        toDispose.Dispose();
                }
            }
        }

        /// <summary>
        /// The stream is closed before deleting because its open handle does not allow deletion.
        /// Delete errors are swallowed.
        /// </summary>
        private void DeleteExportTempFile(string tempPath)
        {
            CloseExportTempStream(tempPath);
            if (string.IsNullOrEmpty(tempPath))
                return;
            try
            {
                if (File.Exists(tempPath))
                    File.Delete(tempPath);
            }
            catch { }
        }

        /// <summary>
        /// Reports an export outcome to the page as {ok, path, error}.
        /// </summary>
        public void CallNotifyExportResult(bool ok, string path, string error)
        {
            var frame = GetMainFrame();
            if (frame == null) return;

            var data = new ExportResultDto
            {
                ok = ok,
                path = path,
                error = error,
            };

            var json = JsonHelp.ObjectToJson(data);
            if (string.IsNullOrEmpty(json))
                return;

            // 脚本内 printMapPage.notifyExportResult({ok, path, error})
            frame.ExecuteJavaScriptAsync("window.printMapPage.notifyExportResult(" + json + ")");
        }

        public void RevealExportFile(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath)) return;
            FileHelper.OpenFileLocByExploer(filePath);
        }

        /// <summary>
        /// 把地球控件挂载到预留的地球容器，隐藏场景叠加层并保存进入布局时的视角
        /// </summary>
        public void AttachGlobe(Control globe)
        {
            if (globe == null) return;

            globe.Dock = DockStyle.Fill;
            // The host stays hidden until EnterBrowse or a bake shows it.
            panelGlobeHost.Controls.Add(globe);
            panelGlobeHost.Visible = false;

            // Overlay state and the entry viewpoint are both recorded here and undone in
            // ExitMapLayout.
            HideSceneOverlays();
            BackupLayoutEnterViewpoint();
        }

        /// <summary>
        /// Page coordinates are multiplied by the screen DPI scale to get control pixels. Example:
        /// scale 1.5, loc 100,40 and size 600 by 400 give a frame at 150,60 of 900 by 600. Width
        /// and height never drop below 1.
        /// </summary>
        public void SetGlobeImgLocAndSize(string json)
        {
            if (string.IsNullOrEmpty(json)) return;

            var data = JsonHelp.JsonToObject<GlobeImgFrameDto>(json);
            if (data == null || data.loc == null || data.size == null) return;
            // Only a positive width replaces the stored paper width, so a message without
            // mapSizeMm keeps the previous scale basis.
            if (data.mapSizeMm != null && data.mapSizeMm.w > 0)
                _mapFrameWidthMm = data.mapSizeMm.w;

            float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            int x = (int)Math.Round(data.loc.x * scale);
            int y = (int)Math.Round(data.loc.y * scale);
            int w = Math.Max(1, (int)Math.Round(data.size.width * scale));
            int h = Math.Max(1, (int)Math.Round(data.size.height * scale));

            _browseFrameLoc = new Point(x, y);
            _browseFrameSize = new Size(w, h);

            // 截图中布局不能 move 容器，否则背景白边与 canvas 错位
            if (_bakeViewportPrepared)
                return;

            // Outside a bake the host follows the frame at once. When it is visible, it is also
            // brought to the front, re-laid-out and re-clipped to the canvas safe area.
            panelGlobeHost.Location = _browseFrameLoc;
            panelGlobeHost.Size = _browseFrameSize;

            if (panelGlobeHost.Visible)
            {
                panelGlobeHost.BringToFront();
                LayoutBakeViewport();
                ApplyGlobeHostRegion();
            }
        }

        /// <summary>画布内 safe 区（Client 宿主坐标）；改版式后由 JS 推送整页底图挖空</summary>
        public void SetCanvasSafeRect(string json)
        {
            // Uses the same DPI conversion as the frame. The clip is reapplied only if the host is
            // visible; EnterBrowse and PrepareBakeViewport apply it when they show the host.
            if (string.IsNullOrEmpty(json)) return;

            var data = JsonHelp.JsonToObject<CanvasSafeRectDto>(json);
            if (data == null || data.loc == null || data.size == null) return;

            float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            int x = (int)Math.Round(data.loc.x * scale);
            int y = (int)Math.Round(data.loc.y * scale);
            int w = Math.Max(1, (int)Math.Round(data.size.width * scale));
            int h = Math.Max(1, (int)Math.Round(data.size.height * scale));

            _canvasSafeRect = new Rectangle(x, y, w, h);
            _hasCanvasSafeRect = true;

            if (panelGlobeHost != null && panelGlobeHost.Visible)
                ApplyGlobeHostRegion();
        }

        /// <summary>
        /// Clips the host to the part that overlaps the canvas safe area, in host-local
        /// coordinates. Example: a host at 150,60 of 900 by 600 and a safe area at 200,100 of 700
        /// by 500 overlap at 200,100 of 700 by 500, which becomes a local region at 50,40. No
        /// overlap gives an empty region that hides the whole host. No safe area, or a hidden host,
        /// removes the region.
        /// </summary>
        private void ApplyGlobeHostRegion()
        {
            if (panelGlobeHost == null)
                return;

            if (!_hasCanvasSafeRect || !panelGlobeHost.Visible)
            {
                ClearGlobeHostRegion();
                return;
            }

            var hostRect = new Rectangle(panelGlobeHost.Location, panelGlobeHost.Size);
            if (hostRect.Width < 1 || hostRect.Height < 1)
            {
                ClearGlobeHostRegion();
                return;
            }

            var visible = Rectangle.Intersect(hostRect, _canvasSafeRect);
            // The previous region is held until the new one is set and is then disposed.
            var oldRegion = panelGlobeHost.Region;

            if (visible.Width < 1 || visible.Height < 1)
                panelGlobeHost.Region = new Region(Rectangle.Empty);
            else
            {
                var localRect = new Rectangle(
                    visible.X - hostRect.X,
                    visible.Y - hostRect.Y,
                    visible.Width,
                    visible.Height);
                panelGlobeHost.Region = new Region(localRect);
            }

            if (oldRegion != null)
                oldRegion.Dispose();
        }

        /// <summary>
        /// Removes any clip and disposes it; does nothing when no region is set.
        /// </summary>
        private void ClearGlobeHostRegion()
        {
            if (panelGlobeHost == null)
                return;

            var oldRegion = panelGlobeHost.Region;
            if (oldRegion == null)
                return;

            panelGlobeHost.Region = null;
            oldRegion.Dispose();
        }

        /// <summary>在地图预览与编辑画布之间切换。show=true：进预览；show=false：退预览并对比视角变化</summary>
        public void SetGlobeVisibility(bool show)
        {
            // Both directions are guarded by _isBrowsing, so repeated calls with the same value do
            // nothing.
            if (show)
                EnterBrowse();
            else
                ExitBrowse();
        }

        /// <summary>截图当前地球视图，把 PNG 落到 打印出图/GlobePicture 长期目录</summary>
        public void UpdateGlobeImg(int width, int height)
        {
            // Sizes below 1 are raised to 1. Example: a 800x600 bake is running when 1000x700 and
            // then 1200x900 arrive. Only 1200x900 is kept and started by FinishUpdateGlobeImg.
            if (Main == null || Main.GlobeControl == null || Main.GlobeControl.Scene == null)
            {
                CallNotifyBakeResult(false, "BakeFailed");
                return;
            }

            if (width < 1) width = 1;
            if (height < 1) height = 1;

            if (_updateGlobeImgRunning)
            {
                // 合并：整个任务执行期间只保留最后一次请求，前面的请求直接丢弃
                _hasPendingGlobeImg = true;
                _pendingGlobeImgWidth = width;
                _pendingGlobeImgHeight = height;
                return;
            }

            StartUpdateGlobeImg(width, height);
        }

        /// <summary>按取景框摆放地球容器后截图，完成后恢复原位；进度遮罩覆盖取景框</summary>
        private void StartUpdateGlobeImg(int width, int height)
        {
            // Places and reveals the globe host over the map frame. On a later UI turn it reads
            // the real client size and picks an integer supersampling factor k. It then renders at
            // client size times k on a background task, resizes to the request and finishes on the
            // UI thread. Failures notify BakeFailed and move on to any pending request.
            if (Main == null || Main.GlobeControl == null || Main.GlobeControl.Scene == null)
            {
                _updateGlobeImgRunning = false;
                CallNotifyBakeResult(false, "BakeFailed");
                return;
            }

            _updateGlobeImgRunning = true;
            _hasPendingGlobeImg = false;
            // Ties this bake to the current generation; the bump in ExitMapLayout orphans it.
            _activeGlobeImgGeneration = _globeImgGeneration;

            var folderPath = Path.Combine(ConfigPath.CurrentResourcesDirPath, "打印出图", "GlobePicture");
            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);
            // Every bake overwrites this one fixed file, and ApplyBakeProgressBackground reads it
            // back for the next overlay.
            var filePath = Path.Combine(folderPath, "globe.png");

            int winW;
            int winH;
            // A failed preparation still runs RestoreBakeViewport, because preparation may have
            // moved and shown the host before failing.
            if (!PrepareBakeViewport(out winW, out winH))
            {
                RestoreBakeViewport();
                _updateGlobeImgRunning = false;
                CallNotifyBakeResult(false, "BakeFailed");
                ContinuePendingGlobeImg();
                return;
            }

            int reqW = width;
            int reqH = height;
            int generation = _activeGlobeImgGeneration;
            var scene = Main.GlobeControl.Scene;

            // Queued through BeginInvokeTask when the main form exists, so the host move and
            // layout above are handled before the client size is measured.
            Action doUpdate = () =>
            {
                // A stale generation or a disposed control abandons the bake quietly, with no
                // failure notice and no pending request started.
                if (IsDisposed || generation != _globeImgGeneration)
                {
                    RestoreBakeViewport();
                    _updateGlobeImgRunning = false;
                    return;
                }

                if (Main == null || Main.GlobeControl == null || Main.GlobeControl.Scene == null)
                {
                    RestoreBakeViewport();
                    _updateGlobeImgRunning = false;
                    CallNotifyBakeResult(false, "BakeFailed");
                    ContinuePendingGlobeImg();
                    return;
                }

                //以控件实际 ClientSize 为准
                var live = GetBakeViewportClientSize();
                if (live.Width >= 1 && live.Height >= 1)
                {
                    winW = live.Width;
                    winH = live.Height;
                }

                if (winW < 1 || winH < 1)
                {
                    RestoreBakeViewport();
                    _updateGlobeImgRunning = false;
                    CallNotifyBakeResult(false, "BakeFailed");
                    ContinuePendingGlobeImg();
                    return;
                }

                // Example: client 900 by 600 and request 2480 by 1654 give ratio max(2.756, 2.757)
                // = 2.757 and floor 2. Since 2.757 exceeds 2.05, k becomes 3 and the render is
                // 2700 by 1800. A ratio of 2.03 keeps k at 2, and ratios below 1 give k = 1.
                double ratio = Math.Max(
                    (double)reqW / winW,
                    (double)reqH / winH);
                int k = (int)Math.Floor(ratio);
                if (ratio > k + 0.05)
                    k = k + 1;
                if (k < 1)
                    k = 1;

                int outW = winW * k;
                int outH = winH * k;

                var frameSize = _browseFrameSize;
                GarneVex.Core.VelviVio.Instance?.LogManager?.Logger?.Info(
                    "打印出图视口: BrowseFrame=" + frameSize.Width + "x" + frameSize.Height +
                    ", client=" + winW + "x" + winH +
                    ", k=" + k + ", ratio=" + ratio.ToString("0.###") +
                    ", out=" + outW + "x" + outH +
                    ", req=" + reqW + "x" + reqH +
                    ", browsing=" + _isBrowsing);

                // Removed and then added, so repeated bakes never stack duplicate handlers.
                scene.ImageOutputProgressEvent -= Scene_ImageOutputProgressEvent;
                scene.ImageOutputProgressEvent += Scene_ImageOutputProgressEvent;

                // Resets both the overlay bar and the page progress before rendering starts.
                CallUpdateImgBuildProgress(0);

                int capWinW = winW;
                int capWinH = winH;
                Task.Factory.StartNew(() =>
                {
                    bool success = false;
                    // MSAA is raised to 4 only for this render and restored in finally, even when
                    // rendering throws.
                    var prevMsaa = scene.MsaaSamples;
                    try
                    {
                        //抗锯齿
                        scene.MsaaSamples = 4;
                        // Tries the overload that writes the file first. When it reports false,
                        // the overload that returns an image is tried and its result saved as PNG.
                        var ok = scene.OutputImage(filePath, outW, outH, true, false);
                        if (!ok)
                        {
                            var img = scene.OutputImage(outW, outH, true, false);
                            if (img != null)
                            {
                                img.Save(filePath, System.Drawing.Imaging.ImageFormat.Png);
                                img.Dispose();
                                success = true;
                            }
                        }
                        else
                        {
                            success = true;
                        }

                        // The render is client size times k, so it is resized to the aspect-fitted
                        // request; a resize failure fails the whole bake.
                        if (success && !ScaleBakeImageToRequest(filePath, reqW, reqH, capWinW, capWinH))
                            success = false;
                    }
                    catch (Exception ex)
                    {
                        GarneVex.Core.VelviVio.Instance?.LogManager?.Logger?.Error(
                            "打印出图截图失败: " + ex.Message);
                        success = false;
                    }
                    finally
                    {
                        scene.MsaaSamples = prevMsaa;
                    }

                    string folderForUi = folderPath;
                    bool okUi = success;
                    RunOnUi(() =>
                    {
                        FinishUpdateGlobeImg(scene, okUi, folderForUi, generation);
                    });
                });
            };

            if (Main != null)
                Main.BeginInvokeTask(doUpdate);
            else
                doUpdate();
        }

        /// <summary>
        /// 按取景框摆放地球容器并显示进度遮罩
        /// </summary>
        /// <param name="winW"></param>
        /// <param name="winH"></param>
        /// <returns></returns>
        private bool PrepareBakeViewport(out int winW, out int winH)
        {
            // Returns false with zero sizes when there is no host, no usable frame, or no globe
            // client area even after two layout passes. On success the host is moved over the
            // frame and shown, _bakeViewportPrepared is set, and the progress overlay covers the
            // same bounds.
            winW = 0;
            winH = 0;
            if (panelGlobeHost == null)
                return false;

            _bakeViewportWasVisible = panelGlobeHost.Visible;

            //兜底：未收到 ImgLoc 时退回容器当前区域
            if (_browseFrameSize.Width < 1 || _browseFrameSize.Height < 1)
            {
                _browseFrameLoc = panelGlobeHost.Location;
                _browseFrameSize = panelGlobeHost.Size;
            }

            if (_browseFrameSize.Width < 1 || _browseFrameSize.Height < 1)
                return false;

            _bakeViewportPrepared = true;

            panelGlobeHost.Location = _browseFrameLoc;
            panelGlobeHost.Size = _browseFrameSize;
            panelGlobeHost.Visible = true;
            panelGlobeHost.BringToFront();
            ApplyGlobeHostRegion();
            LayoutBakeViewport();

            // Layout is repeated once when the first measurement is empty, giving the globe
            // control a second chance to take on the host size.
            var client = GetBakeViewportClientSize();
            if (client.Width < 1 || client.Height < 1)
            {
                LayoutBakeViewport();
                client = GetBakeViewportClientSize();
            }

            if (client.Width < 1 || client.Height < 1)
            {
                GarneVex.Core.VelviVio.Instance?.LogManager?.Logger?.Warn(
                    "打印出图视口无效: BrowseFrame=" + _browseFrameSize.Width + "x" + _browseFrameSize.Height);
                return false;
            }

            winW = client.Width;
            winH = client.Height;

            ShowBakeProgressOverlay();
            return true;
        }

        /// <summary>
        /// The overlay takes the host's bounds, starts at 0 percent, and uses the last globe
        /// snapshot, darkened, as its background.
        /// </summary>
        private void ShowBakeProgressOverlay()
        {
            if (panelBakeProgress == null || panelGlobeHost == null)
                return;

            panelBakeProgress.Bounds = panelGlobeHost.Bounds;
            _bakeProgressPct = 0;

            ApplyBakeProgressBackground();
            LayoutBakeProgressInner();
            ApplyBakeProgressFill();

            if (panelBakeProgressInner != null)
                panelBakeProgressInner.BringToFront();

            panelBakeProgress.Visible = true;
            panelBakeProgress.BringToFront();
        }

        private void HideBakeProgressOverlay()
        {
            if (panelBakeProgress == null)
                return;

            panelBakeProgress.Visible = false;
            ClearBakeProgressBackground();
        }

        /// <summary>
        /// Uses the previous bake's globe.png, darkened, as the overlay picture. The plain dim
        /// panel shows while the picture is prepared and stays shown when no usable picture
        /// results. Once a composed image is set, the dim panel is hidden because the darkening is
        /// already drawn into the image.
        /// </summary>
        private void ApplyBakeProgressBackground()
        {
            ClearBakeProgressBackground();

            if (pictureBakeProgressBg == null)
                return;

            if (panelBakeProgressDim != null)
                panelBakeProgressDim.Visible = true;

            var folderPath = Path.Combine(ConfigPath.CurrentResourcesDirPath, "打印出图", "GlobePicture");
            var filePath = Path.Combine(folderPath, "globe.png");

            Image source = ImgHelper.FromFile(filePath);
            if (source == null)
            {
                pictureBakeProgressBg.Visible = false;
                return;
            }

            Bitmap composed = null;
            try
            {
                // Drawing into a new 32-bit bitmap gives the picture its own pixels, so the source
                // can be disposed in finally.
                composed = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
                using (var g = Graphics.FromImage(composed))
                {
                    g.DrawImage(source, 0, 0, source.Width, source.Height);

                    //叠深蓝暗化层，避免白天截图使进度叠 UI 很刺眼
                    using (var dim = new SolidBrush(Color.FromArgb(184, 10, 18, 28)))
                    {
                        g.FillRectangle(dim, 0, 0, source.Width, source.Height);
                    }
                }
            }
            catch (Exception ex)
            {
                GarneVex.Core.VelviVio.Instance?.LogManager?.Logger?.Warn(
                    "打印出图进度底图合成失败: " + ex.Message);
                if (composed != null)
                {
                    composed.Dispose();
                    composed = null;
                }
            }
            finally
            {
                //成功/失败都要释放 GDI+ 源句柄
                source.Dispose();
            }

            if (composed == null)
            {
                pictureBakeProgressBg.Visible = false;
                return;
            }

            pictureBakeProgressBg.Image = composed;
            pictureBakeProgressBg.Visible = true;
            pictureBakeProgressBg.SendToBack();

            if (panelBakeProgressDim != null)
                panelBakeProgressDim.Visible = false;
        }

        /// <summary>
        /// Detaches the picture before disposing it, so the control never paints a disposed image.
        /// </summary>
        private void ClearBakeProgressBackground()
        {
            if (pictureBakeProgressBg == null)
                return;

            var old = pictureBakeProgressBg.Image;
            pictureBakeProgressBg.Image = null;
            if (old != null)
                old.Dispose();

            pictureBakeProgressBg.Visible = false;
        }

        /// <summary>
        /// Scales a 200 by 40 design block down to fit the overlay with 12 px margins on each side,
        /// never up. Example: an overlay of 1023 by 584 keeps factor 1, a 200 px bar and inner
        /// height 34, centred at 411,275. An overlay of 124 by 64 gives factor 0.5: bar 100, label
        /// 9, track 3, gap 5 and a 6 pt font.
        /// </summary>
        private void LayoutBakeProgressInner()
        {
            if (panelBakeProgress == null || panelBakeProgressInner == null)
                return;

            int maxW = Math.Max(1, panelBakeProgress.ClientSize.Width - 24);
            int maxH = Math.Max(1, panelBakeProgress.ClientSize.Height - 24);

            float factor = Math.Min(1f, Math.Min(maxW / 200f, maxH / 40f));
            int barW = Math.Max(1, (int)Math.Round(200f * factor));
            int labelH = Math.Max(1, (int)Math.Round(18f * factor));
            int trackH = Math.Max(1, (int)Math.Round(6f * factor));
            int gap = Math.Max(0, (int)Math.Round(10f * factor));

            int innerH = labelH + gap + trackH;
            panelBakeProgressInner.Size = new Size(barW, innerH);

            if (lblBakeProgress != null)
            {
                lblBakeProgress.Location = new Point(0, 0);
                lblBakeProgress.Size = new Size(barW, labelH);
                var fontSize = Math.Max(6f, 9f * factor);
                lblBakeProgress.Appearance.Font = new Font("Microsoft YaHei UI", fontSize, FontStyle.Bold);
            }

            if (panelBakeTrack != null)
            {
                panelBakeTrack.Location = new Point(0, labelH + gap);
                panelBakeTrack.Size = new Size(barW, trackH);
            }

            panelBakeProgressInner.Location = new Point(
                Math.Max(0, (panelBakeProgress.ClientSize.Width - barW) / 2),
                Math.Max(0, (panelBakeProgress.ClientSize.Height - innerH) / 2));
        }

        /// <summary>
        /// The fill width is the track width times the percentage, rounded and clamped to the
        /// track. Example: a 200 px track at 37 percent gives 74.
        /// </summary>
        private void ApplyBakeProgressFill()
        {
            if (panelBakeFill == null || panelBakeTrack == null)
                return;

            int trackW = panelBakeTrack.ClientSize.Width;
            int fillW = (int)Math.Round(trackW * (_bakeProgressPct / 100.0));
            if (fillW < 0) fillW = 0;
            if (fillW > trackW) fillW = trackW;
            panelBakeFill.Width = fillW;
        }

        /// <summary>
        /// Stores the clamped value even while the overlay is hidden, but redraws the fill only
        /// when the overlay is visible.
        /// </summary>
        private void SetBakeProgressPct(int progress)
        {
            if (progress < 0) progress = 0;
            if (progress > 100) progress = 100;
            _bakeProgressPct = progress;

            if (panelBakeProgress != null && panelBakeProgress.Visible)
            {
                ApplyBakeProgressFill();
            }
        }

        /// <summary>
        /// Update forces an immediate repaint, of the globe first and then the host.
        /// </summary>
        private void LayoutBakeViewport()
        {
            if (panelGlobeHost == null)
                return;

            // 先给容器布局，再让地球控件跟上 ClientSize，不刷新会看到白边
            panelGlobeHost.PerformLayout();

            var glControl = Main != null ? Main.GlobeControl : null;
            if (glControl != null)
            {
                glControl.PerformLayout();
                glControl.Update();
            }

            panelGlobeHost.Update();
        }

        /// <summary>
        /// Prefers the globe control's client size, then the host's, and returns Size.Empty when
        /// neither is at least 1 by 1.
        /// </summary>
        private Size GetBakeViewportClientSize()
        {
            var glControl = Main != null ? Main.GlobeControl : null;
            if (glControl != null && glControl.ClientSize.Width >= 1 && glControl.ClientSize.Height >= 1)
                return glControl.ClientSize;

            if (panelGlobeHost != null && panelGlobeHost.ClientSize.Width >= 1 && panelGlobeHost.ClientSize.Height >= 1)
                return panelGlobeHost.ClientSize;

            return Size.Empty;
        }

        /// <summary>
        /// 把截图缩放到请求尺寸，保持视口宽高比
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="reqW"></param>
        /// <param name="reqH"></param>
        /// <param name="winW"></param>
        /// <param name="winH"></param>
        /// <returns></returns>
        private bool ScaleBakeImageToRequest(string filePath, int reqW, int reqH, int winW, int winH)
        {
            // Fits the viewport aspect into the request: the height follows from the full
            // requested width, and if that is too tall, the height is capped and the width
            // recomputed. Example: request 2480 by 1654 with viewport 900 by 600 gives 2480 by
            // 1653. Viewport 600 by 900 gives height 3720, which is too tall, so the result is
            // 1103 by 1654. The file is read into memory first so it can be overwritten in place.
            if (string.IsNullOrEmpty(filePath) || reqW < 1 || reqH < 1)
                return false;
            if (!File.Exists(filePath))
                return false;

            try
            {
                // 与视口 winW:winH 等比，高度不超 reqH，避免宽度侧白边
                int scaledW = reqW;
                int scaledH = reqH;
                if (winW >= 1 && winH >= 1)
                {
                    scaledH = Math.Max(1, (int)Math.Round(reqW * (double)winH / winW));
                    if (scaledH > reqH)
                    {
                        scaledH = reqH;
                        scaledW = Math.Max(1, (int)Math.Round(reqH * (double)winW / winH));
                    }
                    else
                    {
                        scaledW = reqW;
                    }
                }

                byte[] raw = File.ReadAllBytes(filePath);
                using (var ms = new System.IO.MemoryStream(raw))
                using (var img = Image.FromStream(ms))
                {
                    // An image already at the target size is left untouched.
                    if (img.Width == scaledW && img.Height == scaledH)
                        return true;

                    using (var outBmp = new Bitmap(scaledW, scaledH, PixelFormat.Format32bppArgb))
                    {
                        using (var g = Graphics.FromImage(outBmp))
                        {
                            //高质量插值缩放
                            g.Clear(Color.Transparent);
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                            g.DrawImage(img, new Rectangle(0, 0, scaledW, scaledH));
                        }
                        outBmp.Save(filePath, ImageFormat.Png);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                GarneVex.Core.VelviVio.Instance?.LogManager?.Logger?.Error(
                    "打印出图缩放失败: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Undoes PrepareBakeViewport and does nothing unless a prepare is outstanding. It hides
        /// the overlay and returns the host to the latest frame bounds, which SetGlobeImgLocAndSize
        /// may have changed during the bake. When browsing, the host stays visible and is
        /// re-laid-out; otherwise it is hidden again if it was hidden before the bake.
        /// </summary>
        private void RestoreBakeViewport()
        {
            if (!_bakeViewportPrepared || panelGlobeHost == null)
                return;

            _bakeViewportPrepared = false;
            HideBakeProgressOverlay();

            if (_browseFrameSize.Width >= 1 && _browseFrameSize.Height >= 1)
            {
                panelGlobeHost.Location = _browseFrameLoc;
                panelGlobeHost.Size = _browseFrameSize;
            }

            //UpdateGlobeImg 通常在进入预览后调用；不要一截图完就隐藏，否则会出现空白地球再贴底图
            if (_isBrowsing)
            {
                panelGlobeHost.Visible = true;
                panelGlobeHost.BringToFront();
                ApplyGlobeHostRegion();
                panelGlobeHost.PerformLayout();

                var gl = Main != null ? Main.GlobeControl : null;
                if (gl != null)
                {
                    gl.PerformLayout();
                    gl.Update();
                }
            }
            else if (!_bakeViewportWasVisible)
            {
                panelGlobeHost.Visible = false;
                ClearGlobeHostRegion();
            }
        }

        /// <summary>
        /// Always detaches the progress handler and restores the viewport. For the current
        /// generation, success reports 100 percent, the image folder and map info, and failure
        /// reports BakeFailed; then any pending request starts. Stale results are dropped without
        /// reporting or continuing.
        /// </summary>
        private void FinishUpdateGlobeImg(Scene scene, bool success, string folderPath, int generation)
        {
            if (scene != null)
                scene.ImageOutputProgressEvent -= Scene_ImageOutputProgressEvent;

            bool isCurrent = !IsDisposed && generation == _globeImgGeneration;

            if (isCurrent)
            {
                if (success)
                {
                    CallUpdateImgBuildProgress(100);
                    CallSetGlobeImg(folderPath);
                    PushMapInfo();
                }
                else
                {
                    CallNotifyBakeResult(false, "BakeFailed");
                }
            }

            RestoreBakeViewport();

            // 视口恢复到预览态后再推送一次地图信息
            if (isCurrent && success && _isBrowsing)
                PushMapInfo();
            // Cleared before ContinuePendingGlobeImg, so the next StartUpdateGlobeImg is not
            // treated as overlapping.
            _updateGlobeImgRunning = false;

            if (isCurrent)
            {
                ContinuePendingGlobeImg();
            }
        }

        /// <summary>
        /// Clears the pending flag before starting, so the bake it starts can queue a fresh request
        /// of its own.
        /// </summary>
        private void ContinuePendingGlobeImg()
        {
            // 重布局连发场景：只取最后一次，避免堆积在调度队列里
            if (!_hasPendingGlobeImg)
                return;

            var w = _pendingGlobeImgWidth;
            var h = _pendingGlobeImgHeight;
            _hasPendingGlobeImg = false;
            StartUpdateGlobeImg(w, h);
        }

        /// <summary>
        /// Same script shape as NotifyLayoutSaveResult without the layout; errorCode is JSON-quoted
        /// or the literal null.
        /// </summary>
        private void CallNotifyBakeResult(bool ok, string errorCode)
        {
            var frame = GetMainFrame();
            if (frame == null) return;

            var code = string.IsNullOrEmpty(errorCode)
                ? "null"
                : JsonHelp.ObjectToJson(errorCode);
            var script =
                "window.printMapPage&&window.printMapPage.notifyBakeResult&&"
                + "window.printMapPage.notifyBakeResult({ok:" + (ok ? "true" : "false")
                + ",errorCode:" + code + "})";
            frame.ExecuteJavaScriptAsync(script);
        }

        /// <summary>
        /// Clamps to 0–100 and updates the native overlay first, then the page's progress function.
        /// The overlay still updates when the page frame is unavailable.
        /// </summary>
        public void CallUpdateImgBuildProgress(int progress)
        {
            if (progress < 0) progress = 0;
            if (progress > 100) progress = 100;
            SetBakeProgressPct(progress);

            var frame = GetMainFrame();
            if (frame == null) return;
            frame.ExecuteJavaScriptAsync("window.updateImgBuildProgress(" + progress + ")");
        }

        /// <summary>
        /// Passes the GlobePicture folder as a JSON string; the file name itself is not sent.
        /// </summary>
        public void CallSetGlobeImg(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath)) return;

            var frame = GetMainFrame();
            if (frame == null) return;

            var dataJson = JsonHelp.ObjectToJson(folderPath);
            frame.ExecuteJavaScriptAsync("window.setGlobeImg(" + dataJson + ")");
        }

        /// <summary>
        /// Raised while the background render runs. Converts the 0–1 ratio to a percent, so 0.374
        /// becomes 37. It captures the active generation so progress from an orphaned bake is
        /// dropped on the UI thread.
        /// </summary>
        private void Scene_ImageOutputProgressEvent(ProgressEventArgs e)
        {
            if (e == null) return;
            int pct = (int)Math.Round(e.Ratio * 100.0);
            int generation = _activeGlobeImgGeneration;
            RunOnUi(() =>
            {
                if (IsDisposed || generation != _globeImgGeneration)
                    return;
                CallUpdateImgBuildProgress(pct);
            });
        }

        /// <summary>
        /// 后台任务里通知JS用, 统一把回调切回 UI 线程
        /// </summary>
        /// <param name="action"></param>
        private void RunOnUi(Action action)
        {
            // Without a main form, the action runs immediately on the calling thread.
            if (action == null)
                return;

            if (Main != null)
                Main.BeginInvokeTask(action);
            else
                action();
        }

        /// <summary>
        /// 拿 CefSharp 主 frame
        /// </summary>
        private IFrame GetMainFrame()
        {
            // Null before the browser exists, after disposal, or before the underlying browser is
            // created. Every page call here checks this first, so early calls are dropped
            // silently.
            if (Browser == null) return null;
            var bh = Browser.GetBrowser();
            return bh == null ? null : bh.MainFrame;
        }

        /// <summary>
        /// 进入地图预览
        /// </summary>
        private void EnterBrowse()
        {
            // Guarded so a repeated show does not subscribe the viewpoint handler twice. Records
            // the entry viewpoint, shows and clips the host, and focuses the globe for input. It
            // then pushes map info and starts the throttle window.
            if (_isBrowsing) return;
            _isBrowsing = true;

            BackupBrowseEnterViewpoint();

            panelGlobeHost.Visible = true;
            panelGlobeHost.BringToFront();
            ApplyGlobeHostRegion();

            if (Main != null && Main.GlobeControl != null)
                Main.GlobeControl.Focus();

            if (Main != null && Main.GlobeControl != null && Main.GlobeControl.GlobeManipulator != null)
                Main.GlobeControl.GlobeManipulator.ViewpointChangedEvent +=
                    new ViewpointChangedEventHandler(GlobeManipulator_ViewpointChangedEvent);

            PushMapInfo();
            _lastMapInfoPushTick = Environment.TickCount;
        }

        /// <summary>
        /// 退出地图预览，并通知页面视角是否变化
        /// </summary>
        private void ExitBrowse()
        {
            // The change check runs before the host is hidden and compares the live camera with
            // the one recorded in EnterBrowse. Map info is pushed one last time, and exitView3D
            // tells the page whether the view moved.
            if (!_isBrowsing) return;
            _isBrowsing = false;

            if (Main != null && Main.GlobeControl != null && Main.GlobeControl.GlobeManipulator != null)
                Main.GlobeControl.GlobeManipulator.ViewpointChangedEvent -=
                    new ViewpointChangedEventHandler(GlobeManipulator_ViewpointChangedEvent);

            bool cameraChanged = HasBrowseCameraChanged();
            PushMapInfo();

            panelGlobeHost.Visible = false;
            ClearGlobeHostRegion();
            CallExitView3D(cameraChanged);
        }

        /// <summary>
        /// Example: a push at tick 1000 drops an event at 1300 and lets one through at 1600.
        /// Dropped events are not replayed, so the final view reaches the page through a later
        /// event or the push in ExitBrowse.
        /// </summary>
        private void GlobeManipulator_ViewpointChangedEvent(ViewpointChangedEventArgs e)
        {
            if (!_isBrowsing) return;

            //节流：500ms 内只推送一次
            int now = Environment.TickCount;
            if (_lastMapInfoPushTick != 0 && now - _lastMapInfoPushTick < 500)
                return;
            _lastMapInfoPushTick = now;

            Action push = new Action(PushMapInfo);
            if (Main != null)
                Main.BeginInvokeTask(push);
            else
                push();
        }

        private void BackupLayoutEnterViewpoint()
        {
            _layoutEnterVp = CloneCurrentViewpoint();
        }

        private void BackupBrowseEnterViewpoint()
        {
            _browseEnterVp = CloneCurrentViewpoint();
        }

        /// <summary>
        /// Does nothing if no entry viewpoint was recorded.
        /// </summary>
        private void RestoreLayoutEnterViewpoint()
        {
            if (_layoutEnterVp == null || Main == null || Main.GlobeControl == null)
                return;

            Main.GlobeControl.SetViewPoint(_layoutEnterVp, 0.001);
        }

        /// <summary>
        /// Copies the current values into a new Viewpoint rather than keeping the manipulator's
        /// instance; returns null when there is no globe or viewpoint.
        /// </summary>
        private Viewpoint CloneCurrentViewpoint()
        {
            if (Main == null || Main.GlobeControl == null || Main.GlobeControl.GlobeManipulator == null)
                return null;

            var current = Main.GlobeControl.GlobeManipulator.Viewpoint;
            if (current == null)
                return null;

            var focal = current.FocalPoint;
            return new Viewpoint(
                current.Name ?? string.Empty,
                new GeoPoint(focal.Longitude, focal.Latitude, focal.Height),
                current.Heading,
                current.Pitch,
                current.Range);
        }

        /// <summary>
        /// Tolerances are 0.01 for heading and pitch, 0.1 for range and focal height, and 1e-6 for
        /// longitude and latitude. Example: a heading drift of 0.005 alone counts as unchanged,
        /// while a latitude move of 0.00001 counts as a change. Missing data also counts as
        /// unchanged.
        /// </summary>
        private bool HasBrowseCameraChanged()
        {
            if (_browseEnterVp == null)
                return false;

            Viewpoint current = null;
            if (Main != null && Main.GlobeControl != null && Main.GlobeControl.GlobeManipulator != null)
                current = Main.GlobeControl.GlobeManipulator.Viewpoint;
            if (current == null)
                return false;

            var before = _browseEnterVp.FocalPoint;
            var after = current.FocalPoint;

            if (Math.Abs(_browseEnterVp.Heading - current.Heading) > 0.01) return true;
            if (Math.Abs(_browseEnterVp.Pitch - current.Pitch) > 0.01) return true;
            if (Math.Abs(_browseEnterVp.Range - current.Range) > 0.1) return true;
            if (Math.Abs(before.Longitude - after.Longitude) > 1e-06) return true;
            if (Math.Abs(before.Latitude - after.Latitude) > 1e-06) return true;
            if (Math.Abs(before.Height - after.Height) > 0.1) return true;
            return false;
        }

        /// <summary>
        /// 向页面推送比例尺、指北角度与视角信息
        /// </summary>
        private void PushMapInfo()
        {
            // Sends nothing when the frame, globe or viewpoint is missing.
            var frame = GetMainFrame();
            if (frame == null) return;

            if (Main == null || Main.GlobeControl == null || Main.GlobeControl.GlobeManipulator == null)
                return;

            var vp = Main.GlobeControl.GlobeManipulator.Viewpoint;
            if (vp == null) return;

            var focal = vp.FocalPoint;
            var camera = Main.GlobeControl.GlobeManipulator.CameraPosition;

            var info = new MapInfoDto
            {
                scale = GetMapScaleDenom(),
                northDeg = vp.Heading,
                heading = vp.Heading,
                pitch = vp.Pitch,
                lon = focal.Longitude,
                lat = focal.Latitude,
                alt = focal.Height,
                range = vp.Range,
                altitude = camera.Height
            };

            var json = JsonHelp.ObjectToJson(info);
            if (string.IsNullOrEmpty(json))
                return;

            frame.ExecuteJavaScriptAsync("window.setMapInfo(" + json + ")");
        }

        /// <summary>
        /// 计算比例尺分母：有图框毫米宽度时按图框换算，否则按 96dpi 屏幕换算
        /// </summary>
        private int GetMapScaleDenom()
        {
            // Returns 0 when no scene or positive resolution is available. With a paper width, the
            // denominator is Resolution times the host width in pixels, divided by the paper width
            // in metres: Resolution 2, a 900 px host and a 180 mm frame give 2 × 900 ÷ 0.18 =
            // 10000. Without a paper width it assumes 96 pixels per 0.0254 m inch, so Resolution 2
            // gives 7559.
            if (Main == null || Main.GlobeControl == null || Main.GlobeControl.Scene == null)
                return 0;

            double resolution = Main.GlobeControl.Scene.Resolution;
            // The negated comparison also rejects NaN.
            if (!(resolution > 0d))
                return 0;

            int hostWidth = panelGlobeHost != null ? panelGlobeHost.Width : 0;
            if (_mapFrameWidthMm > 0d && hostWidth > 0)
                return (int)Math.Round(resolution * hostWidth / (_mapFrameWidthMm / 1000d));

            return (int)Math.Round(resolution * 96d / 0.0254);
        }

        private void CallExitView3D(bool cameraChanged)
        {
            var frame = GetMainFrame();
            if (frame == null) return;

            var changed = cameraChanged ? "true" : "false";
            frame.ExecuteJavaScriptAsync("window.exitView3D(" + changed + ")");
        }

        /// <summary>
        /// 隐藏场景叠加层（指北针、比例尺、状态栏等）并关闭拾取，记录原状态
        /// </summary>
        private void HideSceneOverlays()
        {
            // Records each overlay and picking setting before switching it off, clears current
            // selections and highlights, and runs three floating-tool actions with false. Guarded
            // by _overlayStateSaved, so only the first call records state.
            if (_overlayStateSaved) return;
            if (Main == null || Main.GlobeControl == null) return;

            var globe = Main.GlobeControl;
            _restoreCompass = globe.Compass.Show;
            _restoreScale = globe.Scale.Show;
            _restoreStatusBar = globe.StatusBar.Show;
            _restoreSceneImage = globe.SceneImage != null && globe.SceneImage.Show;
            _restoreAllowPicking = globe.AllowPicking;
            _restoreTriggerFeatureMouseClick = globe.IsTriggerFeatureMouseClick;
            _restoreTriggerPickHighlight = globe.IsTriggerPickHighlight;

            globe.Compass.Show = false;
            globe.Scale.Show = false;
            globe.StatusBar.Show = false;
            if (globe.SceneImage != null)
                globe.SetSceneImageVisible(false);
            globe.AllowPicking = false;
            globe.IsTriggerFeatureMouseClick = false;
            globe.IsTriggerPickHighlight = false;
            globe.ClearBoxSelection();
            globe.ClearFeatureHighLight();

            var app = VelviVio.Instance;
            // RestoreSceneOverlays runs these same three action names with true, so the two lists
            // must stay in step.
            app.RunAction(null, "GarneVex.BasePlugin.CtrlActions.OnPlaceNameSearchCtrlAction", false);
            app.RunAction(null, "GarneVex.BasePlugin.CtrlActions.OnViewFloatToolbarCtrlAction", false);
            app.RunAction(null, "GarneVex.BasePlugin.CtrlActions.OnlineMap.OnOpenOnlineMapFloatingToolbarCtrlAction", false);

            _overlayStateSaved = true;
        }

        /// <summary>
        /// 还原场景叠加层与拾取状态
        /// </summary>
        private void RestoreSceneOverlays()
        {
            // Writes back the recorded settings and reruns the same actions with true. Without a
            // globe it only clears the flag, so a later hide records fresh state.
            if (!_overlayStateSaved) return;
            if (Main == null || Main.GlobeControl == null)
            {
                _overlayStateSaved = false;
                return;
            }

            var globe = Main.GlobeControl;
            globe.Compass.Show = _restoreCompass;
            globe.Scale.Show = _restoreScale;
            globe.StatusBar.Show = _restoreStatusBar;
            if (globe.SceneImage != null)
                globe.SetSceneImageVisible(_restoreSceneImage);
            globe.AllowPicking = _restoreAllowPicking;
            globe.IsTriggerFeatureMouseClick = _restoreTriggerFeatureMouseClick;
            globe.IsTriggerPickHighlight = _restoreTriggerPickHighlight;

            var app = VelviVio.Instance;
            app.RunAction(null, "GarneVex.BasePlugin.CtrlActions.OnPlaceNameSearchCtrlAction", true);
            app.RunAction(null, "GarneVex.BasePlugin.CtrlActions.OnViewFloatToolbarCtrlAction", true);
            app.RunAction(null, "GarneVex.BasePlugin.CtrlActions.OnlineMap.OnOpenOnlineMapFloatingToolbarCtrlAction", true);

            _overlayStateSaved = false;
        }

        /// <summary>
        /// 通知页面关闭打印出图
        /// </summary>
        public void ClosePrintLayout()
        {
            // Only runs the page's closePrintLayout; nothing native is torn down here.
            var frame = GetMainFrame();
            if (frame == null) return;
            frame.ExecuteJavaScriptAsync(
                "window.printMapPage&&window.printMapPage.closePrintLayout&&window.printMapPage.closePrintLayout()");
        }

        /// <summary>
        /// 保存/关闭后退出打印出图
        /// </summary>
        public void ExitMapLayout()
        {
            // Leaves layout mode, and does nothing unless the main form is in MapLayout mode.
            // Pending bakes and saves are invalidated first, so no callback reports after
            // teardown. Next come the viewport, subscriptions and temp files, then the camera and
            // overlays. Finally the main form switches back with repainting suppressed, and this
            // control is removed on a later message-loop turn.
            var main = Main;
            if (main == null) return;
            if (main.MainFormType != MainFormType.MapLayout)
                return;

            _isBrowsing = false;
            _hasPendingGlobeImg = false;
            //同样让进行中的截图回调失效
            _globeImgGeneration++;
            //排队的存储写盘也丢弃：不能在内核销毁后再弹「保存成功」
            _hasPendingSaveLayout = false;
            _pendingSavePayload = null;
            RestoreBakeViewport();

            //取消订阅
            main.GlobeControl.GlobeManipulator.ViewpointChangedEvent -=
                new ViewpointChangedEventHandler(GlobeManipulator_ViewpointChangedEvent);

            main.GlobeControl.Scene.ImageOutputProgressEvent -= Scene_ImageOutputProgressEvent;
            ClearExportTempFolder();
            PrintLayoutStore.ClearPageMediaFolder();

            //还原3D视角
            RestoreLayoutEnterViewpoint();

            RestoreSceneOverlays();

            //退出
            Form mainForm = main as Form;
            bool suppressRedraw = false;

            // Redraw is turned off only when the form has a handle. The finally block turns it
            // back on and repaints even if the mode switch throws.
            if (mainForm != null && mainForm.IsHandleCreated)
            {
                SendMessage(mainForm.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
                suppressRedraw = true;
            }

            try
            {
                //退出布局
                main.MainFormType = MainFormType.Default;
                if (main.TreeDockPanel != null)
                    main.TreeDockPanel.BarShow();
                main.ShowRibbonPage();
            }
            finally
            {
                if (suppressRedraw)
                {
                    SendMessage(mainForm.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
                    mainForm.Refresh();
                    mainForm.Activate();
                    mainForm.BringToFront();
                }
            }

            // 不在 JS 回调的同步栈里移除并释放布局控件，延后到下一次消息循环
            var layoutToDispose = main.GetMapLayoutControl();
            // The control is captured before posting, so the deferred removal targets the layout
            // control that was active at exit.
            main.BeginInvokeTask(new Action(() =>
            {
                if (layoutToDispose == null || layoutToDispose.IsDisposed)
                    return;
                // 布局控件已被替换时不再移除
                if (main.GetMapLayoutControl() != layoutToDispose)
                    return;
                main.ExitMapLayoutControl();
            }));
        }
        #endregion

        #region 【组件设计】
        /// <summary>
        /// Releases only the designer container; the browser, temp files and subscriptions are
        /// handled in the Disposed handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The host and overlay share the same initial bounds. The overlay is added first, so it
        /// sits above the host in z-order. The fill bar starts at zero width, docked left inside
        /// the track.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelGlobeHost = new DevExpress.XtraEditors.PanelControl();
            this.panelBakeProgress = new DevExpress.XtraEditors.PanelControl();
            this.pictureBakeProgressBg = new DevExpress.XtraEditors.PictureEdit();
            this.panelBakeProgressDim = new DevExpress.XtraEditors.PanelControl();
            this.panelBakeProgressInner = new DevExpress.XtraEditors.PanelControl();
            this.lblBakeProgress = new DevExpress.XtraEditors.LabelControl();
            this.panelBakeTrack = new DevExpress.XtraEditors.PanelControl();
            this.panelBakeFill = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelGlobeHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBakeProgress)).BeginInit();
            this.panelBakeProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBakeProgressBg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBakeProgressDim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBakeProgressInner)).BeginInit();
            this.panelBakeProgressInner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBakeTrack)).BeginInit();
            this.panelBakeTrack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBakeFill)).BeginInit();
            this.SuspendLayout();
            //
            // panelGlobeHost
            //
            this.panelGlobeHost.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGlobeHost.Location = new System.Drawing.Point(12, 48);
            this.panelGlobeHost.Name = "panelGlobeHost";
            this.panelGlobeHost.Size = new System.Drawing.Size(1023, 584);
            this.panelGlobeHost.TabIndex = 0;
            this.panelGlobeHost.Visible = false;
            //
            // panelBakeProgress
            //
            this.panelBakeProgress.Appearance.BackColor = System.Drawing.Color.FromArgb(10, 18, 28);
            this.panelBakeProgress.Appearance.Options.UseBackColor = true;
            this.panelBakeProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBakeProgress.Controls.Add(this.panelBakeProgressInner);
            this.panelBakeProgress.Controls.Add(this.panelBakeProgressDim);
            this.panelBakeProgress.Controls.Add(this.pictureBakeProgressBg);
            this.panelBakeProgress.Location = new System.Drawing.Point(12, 48);
            this.panelBakeProgress.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelBakeProgress.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelBakeProgress.Name = "panelBakeProgress";
            this.panelBakeProgress.Size = new System.Drawing.Size(1023, 584);
            this.panelBakeProgress.TabIndex = 1;
            this.panelBakeProgress.Visible = false;
            //
            // pictureBakeProgressBg
            //
            this.pictureBakeProgressBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBakeProgressBg.Location = new System.Drawing.Point(0, 0);
            this.pictureBakeProgressBg.Name = "pictureBakeProgressBg";
            this.pictureBakeProgressBg.Properties.AllowFocused = false;
            this.pictureBakeProgressBg.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureBakeProgressBg.Properties.ReadOnly = true;
            this.pictureBakeProgressBg.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Never;
            this.pictureBakeProgressBg.Properties.ShowMenu = false;
            this.pictureBakeProgressBg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureBakeProgressBg.Size = new System.Drawing.Size(1023, 584);
            this.pictureBakeProgressBg.TabIndex = 0;
            //
            // panelBakeProgressDim
            //
            this.panelBakeProgressDim.Appearance.BackColor = System.Drawing.Color.FromArgb(184, 10, 18, 28);
            this.panelBakeProgressDim.Appearance.Options.UseBackColor = true;
            this.panelBakeProgressDim.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBakeProgressDim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBakeProgressDim.Location = new System.Drawing.Point(0, 0);
            this.panelBakeProgressDim.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelBakeProgressDim.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelBakeProgressDim.Name = "panelBakeProgressDim";
            this.panelBakeProgressDim.Size = new System.Drawing.Size(1023, 584);
            this.panelBakeProgressDim.TabIndex = 1;
            //
            // panelBakeProgressInner
            //
            this.panelBakeProgressInner.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelBakeProgressInner.Appearance.Options.UseBackColor = true;
            this.panelBakeProgressInner.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBakeProgressInner.Controls.Add(this.lblBakeProgress);
            this.panelBakeProgressInner.Controls.Add(this.panelBakeTrack);
            this.panelBakeProgressInner.Location = new System.Drawing.Point(411, 267);
            this.panelBakeProgressInner.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelBakeProgressInner.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelBakeProgressInner.Name = "panelBakeProgressInner";
            this.panelBakeProgressInner.Size = new System.Drawing.Size(200, 40);
            this.panelBakeProgressInner.TabIndex = 2;
            //
            // lblBakeProgress
            //
            this.lblBakeProgress.Appearance.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblBakeProgress.Appearance.ForeColor = System.Drawing.Color.FromArgb(242, 245, 248);
            this.lblBakeProgress.Appearance.Options.UseFont = true;
            this.lblBakeProgress.Appearance.Options.UseForeColor = true;
            this.lblBakeProgress.Appearance.Options.UseTextOptions = true;
            this.lblBakeProgress.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblBakeProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblBakeProgress.Location = new System.Drawing.Point(0, 0);
            this.lblBakeProgress.Name = "lblBakeProgress";
            this.lblBakeProgress.Size = new System.Drawing.Size(200, 18);
            this.lblBakeProgress.TabIndex = 0;
            this.lblBakeProgress.Text = "正在生成地图…";
            //
            // panelBakeTrack
            //
            this.panelBakeTrack.Appearance.BackColor = System.Drawing.Color.FromArgb(51, 255, 255, 255);
            this.panelBakeTrack.Appearance.Options.UseBackColor = true;
            this.panelBakeTrack.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBakeTrack.Controls.Add(this.panelBakeFill);
            this.panelBakeTrack.Location = new System.Drawing.Point(0, 28);
            this.panelBakeTrack.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelBakeTrack.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelBakeTrack.Name = "panelBakeTrack";
            this.panelBakeTrack.Size = new System.Drawing.Size(200, 6);
            this.panelBakeTrack.TabIndex = 1;
            //
            // panelBakeFill
            //
            this.panelBakeFill.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 173, 78);
            this.panelBakeFill.Appearance.Options.UseBackColor = true;
            this.panelBakeFill.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBakeFill.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelBakeFill.Location = new System.Drawing.Point(0, 0);
            this.panelBakeFill.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelBakeFill.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelBakeFill.Name = "panelBakeFill";
            this.panelBakeFill.Size = new System.Drawing.Size(0, 6);
            this.panelBakeFill.TabIndex = 0;
            //
            // MapLayoutControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBakeProgress);
            this.Controls.Add(this.panelGlobeHost);
            this.Name = "MapLayoutControl";
            this.Size = new System.Drawing.Size(960, 640);
            ((System.ComponentModel.ISupportInitialize)(this.panelGlobeHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBakeFill)).EndInit();
            this.panelBakeTrack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBakeTrack)).EndInit();
            this.panelBakeProgressInner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBakeProgressInner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBakeProgressDim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBakeProgressBg.Properties)).EndInit();
            this.panelBakeProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBakeProgress)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
