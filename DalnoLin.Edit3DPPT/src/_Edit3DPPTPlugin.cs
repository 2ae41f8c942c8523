/*
 * Hooks the presentation editor into the host application's lifecycle. Init subscribes to
 * main-form events, and once the form has loaded, the plugin subscribes to the workspace manager's
 * open and save events. Before a project opens, the page manager is cleared. After it opens, the
 * page data is reloaded for the new work path and the page manager is rebuilt. After a save, layer
 * paths are rebased onto the new folder, the page data is written and scene statistics are
 * recorded. Closing the form while a page is being edited prompts the user to save through the
 * embedded browser first.
 */
using CefSharp;
using CefSharp.WinForms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.Core.Entity.EventArgs;
using DalnoLin.Core.WorkSpace;
using DalnoLin.Edit3DPPT.Classes;
using DalnoLin.Edit3DPPT.UserControl;
using DalnoLin.Edit3DPPT.UserControls;
using DalnoLin.Frame;
using DalnoLin.Frame.Entity.Control.HudQuickBar;

namespace DalnoLin.Edit3DPPT
{
    public class _Edit3DPPTPlugin : _Plugin
    {
        public static int actionIndex = 0;
        public static bool openNewProject = false;

        /// <summary>
        /// 新计时器
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// Gates the close prompt. True means that closing while editing asks first; it is cleared
        /// after the user chooses to save so that the next close attempt passes, and it is set back
        /// to true once the form has closed.
        /// </summary>
        private bool isNeedCloing = true;

        #region 实例和方法
        IFormMain Main => GarneVex.Instance.MainForm;
        GeoScene.Globe.GSOGlobeControl Globe => GarneVex.Instance.MainForm.GlobeControl;

        /// <summary>
        /// 插件初始化入口
        /// </summary>
        public override void Init()
        {
            // The workspace manager events are subscribed later, in Main_FormLoaded, not here.
            this.Main.FormLoaded += Main_FormLoaded;
            this.Main.BeforeFormClosing += Main_BeforeFormClosing;
            this.Main.AfterFormClosing += Main_AfterFormClosing;

            this.Main.Authority.LoginStateChanged += Main_AfterLoginOrRegisterLicEvent;
        }

        private void Main_AfterFormClosing(object sender, EventArgs e)
        {
            isNeedCloing = true;
        }

        private void Main_BeforeFormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing happens unless a page is being edited, and the prompt is skipped on the
            // attempt that follows a save-and-exit choice.
            if (PPTEditiorControl.IsEditing && isNeedCloing)
            {
                var wo = MessageArgs.GetMessageBox(Main as Form,
                                    Main.ApplicationCaption, "您正在编辑汇报页面，是否确定关闭软件？",
                                    MessageBoxIcon.Exclamation,
                                    new MessageButton[]
                                    {
                                        new MessageButton { Caption = " 保存并退出 ", DialogResult = DialogResult.Yes },
                                        new MessageButton { Caption = "取消", DialogResult = DialogResult.Cancel }
                                    });
                DialogResult warningResult = XtraMessageBox.Show(wo);
                if (warningResult == DialogResult.Yes)
                {
                    var browser = PPTEditiorControl.GetBrowser();
                    if (browser != null)
                    {
                        // globalSave() runs in the editor page, and the wait blocks this handler
                        // until the script evaluation finishes, so saving completes before the
                        // close is decided.
                        var task = browser.GetBrowser().MainFrame.EvaluateScriptAsync("globalSave()");
                        task.Wait();

                    }
                    isNeedCloing = false;
                }
                else
                {
                    isNeedCloing = true;
                }
                // This close attempt is cancelled whichever button was chosen; after a save,
                // isNeedCloing is false, so the next close request is not intercepted.
                e.Cancel = true;
            }

        }
               
        /// <summary>
        /// 保存工程操作
        /// </summary>
        private void SaveProject()
        {
            // With no real work path yet, the user picks a .tpz file; cancelling that dialog saves
            // nothing, but CloseHistory still runs.
            if (String.IsNullOrEmpty(Main?.WorkSpaceMgr?.RealWorkPath))
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "工程文件(*.tpz)|*.tpz";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Main?.WorkSpaceMgr?.Save(saveFileDialog.FileName);
                }
            }
            else
            {
                Main?.WorkSpaceMgr?.Save();                
            }
            DalnoLin.Frame.WorkSpace.Instance.CloseHistory();
        }

        private void Main_AfterLoginOrRegisterLicEvent(object sender, EventArgs e)
        {
            var dockbar = Main.DockBarManager[typeof(PagesManagerControl)];
            if (dockbar != null)
            {
            }
        }
        /// <summary>
        /// 触发方式：主动或预览成功之后
        /// 作用：设置当前工作路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkSpaceMgr_AfterSaveProject(object sender, WorkSpaceEventArgs e)
        {
            // Both old values are captured before CurWorkPath is reassigned, because the rebasing
            // below needs the old folder next to the new CurWorkPathDir; layer names are rebased
            // only when the save changed the path.
            string old_workpath = PageDataHandle.CurWorkPath;
            string old_workpathdir = PageDataHandle.CurWorkPathDir;
            PageDataHandle.CurWorkPath = Main.WorkSpaceMgr.RealWorkPath;
            //将绝对路径转化为相对路径
            if (!old_workpath.Equals(PageDataHandle.CurWorkPath))
            {
                foreach (PageInfo tempPage in PageDataHandle.PageAttrInfosList)
                {
                    foreach (LayerInfo tempLayer in tempPage.Layers)
                    {
                        //处理收藏夹数据 将收藏夹绝对路径转化为相对路径
                        if (tempLayer.LayerName.Contains("Favorites.kml"))
                        {
                            // The favorites layer name is replaced by the name of the current
                            // favorites layer handle before it is resolved.
                            tempLayer.LayerName = ((GlobeLayer)GarneVex.Instance.MainForm.WorkSpaceMgr.GlobeLayersConfig.Favorites).LayerHandle.Name;
                        }
                        // Each name is resolved against the old folder. Names that land inside it
                        // are left unchanged, while anything outside is rewritten relative to the
                        // new folder so that it still points at the same file.
                        string old_layername = PathWrap.GetFullPathName(old_workpathdir, tempLayer.LayerName);
                        if (old_layername.Contains(old_workpathdir))
                        {
                            continue;
                        }
                        else
                        {
                            tempLayer.LayerName = PathWrap.GetRelativePath(PageDataHandle.CurWorkPathDir, PathWrap.GetFullPathName(old_workpathdir, tempLayer.LayerName));
                        }
                    }
                }
            }

            // The folder must exist before the page files are written into it.
            if (!Directory.Exists(PageDataHandle.CurWorkPathDir))
            {
                Directory.CreateDirectory(PageDataHandle.CurWorkPathDir);
            }
            // A project saved under a new path gets the presentation template in its folder too, as an opened one does.
            PageDataHandle.CheckPagenowVersion();
            // Both page stores are written only after the paths above have been rebased, so the
            // saved files carry the new relative paths.
            PageDataHandle.SavePageAttrInfos();
            PageDataHandle.SavePageInfos();

            //创建获取场景统计里数据,埋点保存数据到数据库里
            GarneVex.Instance.BuriedMgr.CatchBuriedException(GetSceneInfo);
        }

        /// <summary>
        /// Counts the globe layers by file extension into five groups and records the counts, the
        /// project ID and the page count as one runtime statistics entry.
        /// </summary>
        private void GetSceneInfo()
        {
            // Terrains are counted from the terrain collection, not from layer extensions.
            int m_terrainNum = Globe.Globe.Terrains.Count;
            int m_imgNum = 0;
            int m_sceneNum = 0;
            int m_modelsNum = 0;
            int m_dataNum = 0;
            for (int i = 0; i < Globe.Globe.Layers.Count; i++)
            {
                var layer = Globe.Globe.Layers[i];
                var ext = Path.GetExtension(layer.Name);
                // Matching is exact and case-sensitive, and unlisted extensions are not counted.
                // For layers a.tif, b.KML, c.lrp and d.osgb, the counts come out as one image,
                // zero scene, one model and zero data.
                switch (ext)
                {
                    case ".lrp":
                        {
                            m_modelsNum++;
                        }
                        break;
                    case ".kml":
                    case ".lcad":
                    case ".kmz":
                        {
                            m_sceneNum++;
                        }
                        break;
                    case ".tif":
                    case ".ltp":
                    case ".lrc":
                    case ".mbtiles":
                        {
                            m_imgNum++;
                        }
                        break;
                    case ".json":
                        {
                            m_dataNum++;
                        }
                        break;
                }
            }
            // The entries carry layerType 0 to 4 in the order image, terrain, scene, model, data.
            var array = new JArray();
            var token = new JObject();
            token["layerType"] = 0;
            token["Num"] = m_imgNum;
            //影像加倾斜摄影影像图层
            array.Add(token);

            token = new JObject();
            token["layerType"] = 1;
            token["Num"] = m_terrainNum;
            //地形图层
            array.Add(token);

            token = new JObject();
            token["layerType"] = 2;
            token["Num"] = m_sceneNum;
            //标绘场景图层
            array.Add(token);

            token = new JObject();
            token["layerType"] = 3;
            token["Num"] = m_modelsNum;
            //自定义三维模型图层
            array.Add(token);

            token = new JObject();
            token["layerType"] = 4;
            token["Num"] = m_dataNum;
            //轻量化数据集图层
            array.Add(token);


            // pagesCount is null when the page list has not been created, because the
            // null-conditional stops before Count.
            Dictionary<string, string> p = new Dictionary<string, string>()
            {
                {"projectId",Main.WorkSpaceMgr.WorkSpaceConfig.ProjectID },
                { "pagesCount",PagesManagerControl.pageList?.Count.ToString()},
            };
            JObject jsonStr = StringHelper.DictionaryToJsonStr(p);
            jsonStr["sceneInfo"] = array;
            GarneVex.Instance.BuriedMgr.AddProgramRuntimeDataToSQL(5002, jsonStr);

        }

        /// <summary>
        /// 触发方式：主动或预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkSpaceMgr_AfterOpenProject(object sender, EventArgs e)
        {
            // The opened project's WorkPath becomes the page data root, whereas the save handler
            // uses RealWorkPath.
            PageDataHandle.CurWorkPath = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;

            // Page data for the new path is prepared in this order: template version check, page
            // infos, then the page collection; only after that are the resource layer paths
            // refreshed.
            PageDataHandle.CheckPagenowVersion();
            PageDataHandle.InitPageInfos();
            //初始化迭代器，防止出现迭代器报错的情况
            PageDataHandle.InitPageCollection();

            PageDataHandle.CheckVersionAndRefreshResourceLayerPath();

            //刷新专题图表
            var dockbar = Main.DockBarManager[typeof(PagesManagerControl)];
            // Without a page manager dockbar, the page data is still loaded but no panel is
            // refreshed.
            if (dockbar != null)
            {
                (Main as Form).BeginInvoke(new Action(() =>
                {
                    (Main.RibbonManager as IControl).itemEnable = false;
                }));

                // isBarVisible mirrors the dockbar's visibility before Init runs.
                if ((dockbar as _Dockbar).Visibility == DockVisibility.Visible)
                {
                    (dockbar.Control as PagesManagerControl).isBarVisible = true;
                }
                else
                {
                    (dockbar.Control as PagesManagerControl).isBarVisible = false;
                }
                (dockbar.Control as PagesManagerControl)?.Init();
                // If a checked header button is captioned textList, SetPageListControl(1) is
                // applied after Init.
                for (int i = 0; i < dockbar.HeaderButtons.Count; i++)
                {
                    if (dockbar.HeaderButtons[i].IsChecked && dockbar.HeaderButtons[i].Caption.Equals("textList"))
                        (dockbar.Control as PagesManagerControl)?.SetPageListControl(1);
                }

                (Main as Form).BeginInvoke(new Action(() =>
                {
                    (Main.RibbonManager as IControl).itemEnable = true;
                }));

                if ((dockbar as _Dockbar).Visibility == DockVisibility.Visible)
                {
                    // When the panel is visible and no pages are loaded, a 500 ms timer opens the
                    // new-page view; each such project open creates a fresh timer in the field.
                    if (PagesManagerControl.pageList.Count == 0)
                    {
                        //此处延时一点打开，解决页面关闭的情况
                        timer = new System.Timers.Timer(500);//实例化Timer类，设置间隔时间为500毫秒；   
                        timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);//到达时间的时候执行事件；   
                        timer.Start();//启动定时器
                    }
                }
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, and
        /// stopping it here makes each timer load the new-page view only once.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            PPTWebViewHelper.setPPTUrl(PluginResourceFilePaths.NewPageAddHtmlPath);
            timer.Stop();
        }

        /// <summary>
        /// 触发方式：主动或预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            // Hides the page attribute panel, clears the page manager and resets its isInit flag
            // before the new project loads, so the following AfterOpenProject handler calls Init
            // on fresh data.
            var attributeDockbar = Main.DockBarManager[typeof(Control_PageAttribute)];
            if (attributeDockbar != null)
            {
                attributeDockbar.BarHide();
            }
            var dockbar = Main.DockBarManager[typeof(PagesManagerControl)];
            if (dockbar != null)
            {
                (dockbar.Control as PagesManagerControl).ClearData();
                (dockbar.Control as PagesManagerControl).isInit = false;
            }
        }

        /// <summary>
        /// Subscribes to the workspace manager events once the form has loaded, then hides the
        /// presentation toolbar and web view so that the application starts outside presentation
        /// mode.
        /// </summary>
        private void Main_FormLoaded(object sender, EventArgs e)
        {
            this.Main.WorkSpaceMgr.AfterOpenProject += WorkSpaceMgr_AfterOpenProject;
            this.Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
            this.Main.WorkSpaceMgr.AfterOpenProjectDataLoaded += WorkSpaceMgr_AfterOpenProjectDataLoaded;
            this.Main.WorkSpaceMgr.AfterSaveProject += WorkSpaceMgr_AfterSaveProject;

            ToolBarHelper.setVisible(false);


            PPTWebViewHelper.setVisible(false);
        }

        /// <summary>
        /// Shift+Esc leaves the presentation view and full screen. Plain Esc restores keyboard
        /// roaming and the quick bar before leaving full screen. F5 and Shift+F5 step or loop
        /// through pages only while the page manager panel is visible. Any exception is swallowed.
        /// </summary>
        private void _Edit3DPPTPlugin_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape && e.Shift)
                {// PPT汇报界面下“Esc”键     
                    ToolBarHelper.setVisible(false);
                    PPTWebViewHelper.setVisible(false);
                    Main.ExitFillScreen();
                }

                if (e.KeyCode == Keys.Escape && !e.Shift)
                {// 退出全屏      
                    this.Globe.Globe.KeyBoradRoamingEnable = true;
                    // The quick bar is shown again only when it is a _HudQuickBarControl that has
                    // child controls.
                    var c = ((GarneVex.Instance.MainForm.ToolButton as _HudQuickBarControl)?.childControls);
                    if (c != null)
                    {
                        (GarneVex.Instance.MainForm.ToolButton as _HudQuickBarControl)?.setVisible(true);
                    }

                    ToolBarHelper.setVisible(false);
                    Main.ExitFillScreen();
                }
                if (e.KeyCode == Keys.F5 && !e.Shift && (Main.DockBarManager[typeof(PagesManagerControl)] as _Dockbar)?.Visibility == DockVisibility.Visible)
                {// 下一页轮播
                    OnManualPlayPageCtrlAction action = new OnManualPlayPageCtrlAction();
                    action.Run();
                }
                else if (e.KeyCode == Keys.F5 && e.Shift && (Main.DockBarManager[typeof(PagesManagerControl)] as _Dockbar)?.Visibility == DockVisibility.Visible)
                {//循环播放
                    OnKeepPlayPageCtrlAction keepPlayAction = new OnKeepPlayPageCtrlAction();
                    keepPlayAction.Run();
                }
            }
            catch
            {

            }
        }

        private void WorkSpaceMgr_AfterOpenProjectDataLoaded(object sender, EventArgs e)
        {
            var dockbar = Main.DockBarManager[typeof(PagesManagerControl)];
            if (dockbar != null)
            {
            }
        }

        /// <summary>
        /// Replaces the shared static page list with the list read from the config node.
        /// </summary>
        private void GetPPTPageInfosCallBack(XmlConfigNode obj)
        {
            PagesManagerControl.pageList = obj.GetConfig<List<PageInfo>>();
        }

        /// <summary>
        /// Returns the result of AuthorityHelper.PluginAuth as this plugin's verification.
        /// </summary>
        public override bool Verification()
        {
            return AuthorityHelper.PluginAuth();
        }
        #endregion
    }
}
