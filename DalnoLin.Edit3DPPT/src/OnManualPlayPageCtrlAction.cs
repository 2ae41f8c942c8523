/*
 * Starts manual playback of the presentation pages and steps through them from the keyboard. Run
 * resets to the first page, full-screens the main window and hooks the form's key and wheel
 * events, then applies that page's layer visibility, flies the camera to it and points the
 * presentation web view at the page's route. KeyUp moves one page back or forward, keeps count and
 * PagesManagerControl.CurrentIndex equal and inside the page list, and repeats the visibility, URL
 * and camera steps. Escape in KeyDown ends playback and unhooks the handlers, as ExitEvent also
 * does.
 */
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using DalnoLin.Core;
using GeoScene.Data;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DalnoLin.Frame.Entity.Control.HudQuickBar;

namespace DalnoLin.Edit3DPPT
{
    class OnManualPlayPageCtrlAction : _CtrlAction
    {
        /// <summary>
        /// count is the page being shown and is kept equal to PagesManagerControl.CurrentIndex;
        /// recordIndex is only reset in Run.
        /// </summary>
        int count = 0, recordIndex = 0;
        GSOHudImgWebView HudWebView = null;
        /// <summary>
        /// 当前路由
        /// </summary>
        string currentRoute = string.Empty;
        /// <summary>
        /// 当前工作空间路径
        /// </summary>
        string curWorkPath = string.Empty;
        /// <summary>
        /// 当前项目应用路径
        /// </summary>
        string strAppPath = string.Empty;

        public override void Run(params object[] data)
        {
            //关闭BIM属性面板
            GarneVex.Instance.RunLockAction(null, "DalnoLin.Feature.CtrlActions.OnCloseBIMModelPropertiesFormCtrlAction");

            //切换回播放页面重新播放
            _Edit3DPPTPlugin.actionIndex = 0;
            // Keyboard roaming on the globe is turned off for playback; the arrow and page keys
            // are handled by KeyUp instead.
            Globe.Globe.KeyBoradRoamingEnable = false;
            curWorkPath = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;
            string strAppPath = string.Empty;//当前项目应用路径
            // The presentation folder sits beside the workspace file under its base name, e.g.
            // "d:\proj\a.ws" gives "d:\proj\a". '#' becomes "%23" so it is not read as the start
            // of the URL fragment.
            string ppiPath = Path.Combine(Path.GetDirectoryName(curWorkPath), Path.GetFileNameWithoutExtension(curWorkPath)).Replace("#", "%23");

            recordIndex = 0;
            count = 0;
            
            // Playback always starts at page 0, whatever page is selected in the manager.
            PagesManagerControl.CurrentIndex = 0;
            (GarneVex.Instance.MainForm.ToolButton as _HudQuickBarControl).itemVisible = false;
            (Main as Form).KeyPreview = true;//窗口的键盘事件就会绑定。
            (Main as Form).KeyUp -= KeyUp;
            (Main as Form).KeyUp += KeyUp;
            (Main as Form).KeyDown -= KeyDown;
            (Main as Form).KeyDown += KeyDown;
            (Main as Form).MouseWheel += SceneControl_MouseWheel;
            // Key handlers are removed before being added, so running again does not attach KeyUp
            // or KeyDown twice.
            LayerVisibleManager.RefreshLayerVisible(Globe, count,curWorkPath);
            PagesManagerControl.flyToPage(PagesManagerControl.pageList[count]);

            lastCameraState = PagesManagerControl.pageList[count].CameraState;
            // The route is the segment after the first '/', e.g. PageRoute "/page3" splits into ""
            // and "page3", giving "page3". A route with no '/' throws here.
            currentRoute = Regex.Split(PagesManagerControl.pageList[count].PageRoute, "/", RegexOptions.None)[1];
            // Milliseconds since 1970, measured from local time, go into the t query value, so
            // each navigation builds a different URL even for the same route. The route itself
            // goes after '#'.
            TimeSpan timeSpan = DateTime.Now - new DateTime(1970, 1, 1);
            string url = $"file:///{ppiPath}/ppt/index.html?t={Convert.ToInt64(timeSpan.TotalMilliseconds)}#/{currentRoute}";
            PPTWebViewHelper.setPPTUrl(url);
            ToolBarHelper.setVisible(true);
            Main.SetFullScreen();
            Globe.Focus();
            Globe.ParentForm.Focus();
            // Records a running event with code 5010 at playback start; page steps use 5011 and
            // Escape uses 5012.
            GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5010, true);
        }
        

        /// <summary>
        /// 转场之前状态
        /// </summary>
        GSOCameraState lastCameraState;


        /// <summary>
        /// Moves focus back to the globe control on each wheel event over the main form.
        /// </summary>
        private void SceneControl_MouseWheel(object sender, MouseEventArgs e)
        {
            Main.GlobeControl.Focus();
        }

        private void KeyDown(Object sender, KeyEventArgs e)
        {
            // A key already handled by another subscriber is ignored.
            if (e.Handled)
            {
                return;
            }
            // Escape closes the BIM properties form, runs the fly-line action with true, detaches
            // all three handlers and selects the current page in the manager.
            if (e.KeyCode == Keys.Escape)
            {
                GarneVex.Instance.RunLockAction(null, "DalnoLin.Feature.CtrlActions.OnCloseBIMModelPropertiesFormCtrlAction");
                ToolBarHelper.isOpenBIMProperties = false;
                GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnPPTPlayFlyLineCtrlAction", true);
                (Main as Form).KeyDown -= KeyDown;
                (Main as Form).KeyUp -= KeyUp;
                (Main as Form).MouseWheel -= SceneControl_MouseWheel;
                GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5012, true);
                });
                PagesManagerControl.managerControl.SetSelectIndex(count);
            }
            // Every key down that reaches this point is marked handled, not only Escape.
            e.Handled = true;
        }

        private void KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }
            int operation = 0;//0上一步，1是下一步
            // The presentation path is rebuilt from the workspace path on each key, the same way
            // Run builds it.
            string ppiPath = Path.Combine(Path.GetDirectoryName(curWorkPath), Path.GetFileNameWithoutExtension(curWorkPath)).Replace("#", "%23");
            Keys keyvalue = e.KeyData;
            try
            {
                bool pageChanged = false;
                switch (keyvalue)
                {
                    // The two switches are kept apart so the previous and next keys each go
                    // through their own bounds check. A key outside both leaves pageChanged false, and
                    // the method returns.
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.PageUp:
                        {
                            // The index is moved first and undone if it leaves the range. At page
                            // 0 both values go back to 0 and nothing else happens, while the
                            // finally block still marks the key handled.
                            count = PagesManagerControl.CurrentIndex = PagesManagerControl.CurrentIndex - 1;
                            if (count < 0)
                            {
                                count = 0;
                                PagesManagerControl.CurrentIndex = 0;
                                return;
                            }
                            pageChanged = true;
                            operation = 0;
                            break;
                        }
                }
                switch (keyvalue)
                {
                    case Keys.Right:
                    case Keys.Down:
                    case Keys.PageDown:
                        {
                            // Past the last page the index is stepped back, e.g. with 5 pages and
                            // CurrentIndex 4, Right gives 5, which is clamped back to count 4 and
                            // CurrentIndex 4.
                            count = PagesManagerControl.CurrentIndex = PagesManagerControl.CurrentIndex + 1;
                            if (count >= PagesManagerControl.pageList.Count)
                            {
                                count = PagesManagerControl.pageList.Count - 1;
                                PagesManagerControl.CurrentIndex--;
                                return;
                            }
                            pageChanged = true;
                            operation = 1;
                            break;
                        }
                }
                if (!pageChanged)
                    return;
                // On a real change the page's layers are refreshed, the web view gets the new
                // route's URL, and then the camera flies to the page.
                LayerVisibleManager.RefreshLayerVisible(Globe, count, GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath);
                currentRoute = Regex.Split(PagesManagerControl.pageList[count].PageRoute, "/", RegexOptions.None)[1];
                TimeSpan timeSpan = DateTime.Now - new DateTime(1970, 1, 1);
                string url = $"file:///{ppiPath}/ppt/index.html?t={Convert.ToInt64(timeSpan.TotalMilliseconds)}#/{currentRoute}";

                Debug.Print("ppl键盘动作:" + url);
                PPTWebViewHelper.setPPTUrl(url);
            
                PageInfo pageInfo = PagesManagerControl.pageList[count];
                PagesManagerControl.flyToPage(pageInfo);

                // operation goes into the 5011 record as "0" for back and "1" for forward.
                GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    var dic = new Dictionary<string, string>();
                    dic.Add("operation", operation.ToString());
                    GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5011, true, dic);
                });
            }
            catch (Exception ex)
            {
                // Errors are logged, and the key is still marked handled.
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
            finally
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Detaches the same three handlers as Escape does, without running any of its actions.
        /// </summary>
        public void ExitEvent()
        {
            (Main as Form).KeyUp -= KeyUp;
            (Main as Form).KeyDown -= KeyDown;
            (Main as Form).MouseWheel -= SceneControl_MouseWheel;
        }
    }
}
