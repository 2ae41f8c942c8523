/*
 * Runs continuous full-screen playback of the presentation pages. Run takes
 * PagesManagerControl.CurrentIndex as the start and attaches key and mouse-wheel handlers to the
 * main form. It then sets layer visibility, flies to the page, loads the page's route in the PPT
 * web view and enters full screen. KeyUp moves one page back or forward and repeats those per-page
 * steps, while Escape in KeyDown detaches the handlers and reselects the played page. ExitEvent
 * detaches the same handlers for callers outside this class.
 */
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Edit3DPPT.Classes;
using DalnoLin.Frame.Entity.Control.HudQuickBar;
using System.Text.RegularExpressions;
using DalnoLin.Core;

namespace DalnoLin.Edit3DPPT
{
    class OnKeepPlayPageCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Index of the page being played, kept equal to PagesManagerControl.CurrentIndex after
        /// each step.
        /// </summary>
        int count = 0;
        int recordIndex = 0;
        GSOHudImgWebView HudWebView = null;

        private string currentRoute = string.Empty;
        private string curWorkPath = string.Empty;
        private string strAppPath = string.Empty;
        /// <summary>
        /// Gives focus back to the globe control when the mouse wheel turns over the form.
        /// </summary>
        private void SceneControl_MouseWheel(object sender, MouseEventArgs e)
        {
            Main.GlobeControl.Focus();
        }


        /// <summary>
        /// Escape detaches all three form handlers, records event 5012, closes BIM properties, runs
        /// the fly-line action and selects the played page in the manager. Every key not already
        /// handled leaves here marked handled, whether it is Escape or not.
        /// </summary>
        private void KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
                return;
            if (e.KeyCode == Keys.Escape)
            {

                (Main as Form).KeyUp -= KeyUp;
                (Main as Form).KeyDown -= KeyDown;
                (Main as Form).MouseWheel -= SceneControl_MouseWheel;
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5012, true, null);
                GarneVex.Instance.RunLockAction(null, "DalnoLin.Feature.CtrlActions.OnCloseBIMModelPropertiesFormCtrlAction", null);
                ToolBarHelper.isOpenBIMProperties = false;
                GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnPPTPlayFlyLineCtrlAction", true);

                PagesManagerControl.managerControl.SetSelectIndex(count);//选择当前播放定位到的页面
            }

            e.Handled = true; //跳出按钮点击事件
        }

        private void KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Handled)
                return;
            int operation = 0;
            Keys k = e.KeyData;
            try
            {

                bool canExecute = false;
                switch (k)
                {
                    // Previous page. At index 0 the step gives -1, so both indexes are set back to
                    // 0 and the method returns without reloading.
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.PageUp:
                        count = PagesManagerControl.CurrentIndex = PagesManagerControl.CurrentIndex - 1;
                        if (count < 0)
                        {
                            count = 0;
                            PagesManagerControl.CurrentIndex = 0;
                            return;
                        }
                        else
                        {
                            canExecute = true;
                            operation = 0;
                        }
                        break;
                    // Next page. With 5 pages at index 4 the step gives 5, which is not below the
                    // count, so count becomes 4, CurrentIndex is decremented back to 4 and nothing
                    // is reloaded.
                    case Keys.Right:
                    case Keys.Down:
                    case Keys.PageDown:
                        count = PagesManagerControl.CurrentIndex = PagesManagerControl.CurrentIndex + 1;
                        if (count >= PagesManagerControl.pageList.Count)
                        {
                            count = PagesManagerControl.pageList.Count - 1;
                            PagesManagerControl.CurrentIndex -= 1;
                            return;
                        }
                        else
                        {
                            canExecute = true;
                            operation = 1;
                        }
                        break;
                }
                // Any other key leaves canExecute false and returns here, and the finally block
                // still marks the key handled.
                if (canExecute == false) return;
                LayerVisibleManager.RefreshLayerVisible(Globe as GSOGlobeControl, count, GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath);

                // Element 1 of the route split on "/" is used, so "/p2" splits into "" and "p2". A
                // route with no "/" throws here, and the catch logs the exception.
                currentRoute = Regex.Split(PagesManagerControl.pageList[count].PageRoute, "/")[1];

                // The pages folder sits beside the workspace file and is named after it without
                // its extension. "#" is encoded as %23 so that it is not read as the start of the
                // fragment, which carries the route.
                string strPagesPath = Path.Combine(Path.GetDirectoryName(curWorkPath), Path.GetFileNameWithoutExtension(curWorkPath)).Replace("#", "%23");
                // The t query value is the count of milliseconds since the Unix epoch, computed
                // from local time, so each URL string differs from the one before.
                TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                string strUrl = @"file:///" + strPagesPath + @"/ppt/index.html?t=" + Convert.ToInt64(ts.TotalMilliseconds).ToString() + @"#/" + currentRoute;
                PPTWebViewHelper.setPPTUrl(strUrl);

                var tt = Globe.Globe.CameraState;
                var page = PagesManagerControl.pageList[count];
                PagesManagerControl.flyToPage(page);

                // Event 5011 records the step direction: operation 0 means back and 1 means
                // forward.
                GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    Dictionary<string, string> dicString = new Dictionary<string, string>();
                    dicString.Add("operation", operation.ToString());
                    GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5011, true, dicString);
                });

            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
            finally
            {
                //结束按键事件的传递
                e.Handled = true;
            }
        }


        /// <summary>
        /// Precondition: pageList must be non-empty and CurrentIndex must be in range, because the
        /// page is indexed with no guard or try block.
        /// </summary>
        public override void Run(params object[] data)
        {
            //关闭BIM属性界面
            GarneVex.Instance.RunLockAction(null, "DalnoLin.Feature.CtrlActions.OnCloseBIMModelPropertiesFormCtrlAction", null);


            // Keyboard roaming stays off during playback. OnExitPPTPlayFullScreenCtrlAction and
            // the Escape branch in OnEditPPTPagesCtrlAction set it back to true.
            Globe.Globe.KeyBoradRoamingEnable = false;

            _Edit3DPPTPlugin.actionIndex = 1;
            curWorkPath = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;
            string strRootPath = string.Empty;

            // count and recordIndex both start at the current page. KeyPreview then lets the
            // form's key events fire before those of the focused control, and each key handler is
            // removed before it is added so that repeated runs keep one subscription.
            count = PagesManagerControl.CurrentIndex;
            recordIndex = PagesManagerControl.CurrentIndex;
            (GarneVex.Instance.MainForm.ToolButton as _HudQuickBarControl).itemVisible = false;
            (Main as Form).KeyPreview = true;
            (Main as Form).KeyDown -= KeyDown;
            (Main as Form).KeyDown += KeyDown;
            (Main as Form).KeyUp -= KeyUp;
            (Main as Form).KeyUp += KeyUp;
            (Main as Form).MouseWheel += SceneControl_MouseWheel;

            // Same per-page steps as in KeyUp: layer visibility, the flight to the page, and then
            // the web page URL.
            LayerVisibleManager.RefreshLayerVisible(Globe as GSOGlobeControl, count, curWorkPath);
            PagesManagerControl.flyToPage(PagesManagerControl.pageList[count]);
            //地址修正
            string strPagesPath = Path.Combine(Path.GetDirectoryName(curWorkPath), Path.GetFileNameWithoutExtension(curWorkPath)).Replace("#", "%23");
            currentRoute = Regex.Split(PagesManagerControl.pageList[count].PageRoute, "/")[1];

            TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            string strUrl = @"file:///" + strPagesPath + @"/ppt/index.html?t=" + Convert.ToInt64(ts.TotalMilliseconds).ToString() + @"#/" + currentRoute;
            PPTWebViewHelper.setPPTUrl(strUrl);

            ToolBarHelper.setVisible(true);
            Main.SetFullScreen();


            // Focus goes to the globe first and then to its parent form.
            Globe.Focus();
            Globe.ParentForm.Focus();

            GarneVex.Instance.BuriedMgr?.AddProgramRunningDataToSQL(5010, true, null);
        }
        /// <summary>
        /// Detaches the form handlers that Run attached, and OnExitPPTPlayFullScreenCtrlAction
        /// calls it.
        /// </summary>
        public void ExitEvent()
        {
            (Main as Form).KeyUp -= KeyUp;
            (Main as Form).KeyDown -= KeyDown;
            (Main as Form).MouseWheel -= SceneControl_MouseWheel;
        }

    }
}
