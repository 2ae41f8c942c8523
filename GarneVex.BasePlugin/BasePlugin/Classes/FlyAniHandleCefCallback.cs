/*
 * Connects a Chromium-hosted route list page to the 3D globe scene so that camera fly-through
 * routes can be built, edited, saved and played. The public commands change the shared
 * `flyAniLists`, push each change to `webBrowser` as escaped JSON passed to page functions, and
 * write the whole list to `lineSavePath` through `SaveLinelist`. Playback builds a
 * `KeyframeFlightPath` with `Animation.CreateAnimation`, keeps it in `currentPage` and hands it to
 * the globe manipulator. `isPlay` tracks the flight state, and `offBrowser` is told
 * `setPlaybackEnd()` when playback ends. Most scene and UI work is queued through
 * `mainForm.BeginInvokeTask`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Controls;
using DalnoLin.Data;
using GarneVex.BasePlugin.Forms;
using GarneVex.BasePlugin.Forms.View;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Classes;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.MouseAction;
using CefSharp;
using CefSharp.WinForms;
using Newtonsoft.Json;
using System.Drawing;
using System.Windows.Forms;
using MessageBox = DevExpress.XtraEditors.XtraMessageBox;

namespace GarneVex.BasePlugin.Classes
{
    public class FlyAniHandleCefCallback
    {
        IFormMain mainForm;
        /// <summary>
        /// Target of every `SaveLinelist` write; its directory is also the base for
        /// `GetRealtivePathToLineFile` and the parent of the per-route snapshot folders.
        /// </summary>
        string lineSavePath = string.Empty;
        /// <summary>
        /// `ExecuteJavaScriptAsync` uses this without a null check, so it must be assigned before
        /// any command that adds, deletes, renames in the tree or refreshes.
        /// </summary>
        public ChromiumWebBrowser webBrowser;
        /// <summary>
        /// Only ever sent `setPlaybackEnd()`, always through `?.`, so it may be left unassigned.
        /// </summary>
        public CefSharp.OffScreen.ChromiumWebBrowser offBrowser;
        /// <summary>
        /// Flight currently loaded into the manipulator; pause, replay, resume and stop do nothing
        /// while it is null.
        /// </summary>
        public KeyframeFlightPath currentPage;
        /// <summary>
        /// Holds the same list object the constructor receives, so the caller sees every add and
        /// remove made here.
        /// </summary>
        public List<FlyAniListItem> flyAniLists = new List<FlyAniListItem>();
        public Action closeAction;
        /// <summary>
        /// Delay given to each newly created viewpoint; changing it through
        /// `setDefaultFlyDelayTime` leaves existing points unchanged.
        /// </summary>
        double defalutDelayTime = 3;
        /// <summary>
        /// True from `StartFlight` until completion, pause, stop, `StopAni` or a navigation key
        /// clears it.
        /// </summary>
        public bool isPlay = false;
        /// <summary>
        /// Subscribes to the main form's `KeyUp`; call `UnregisterGlobeEvent` when finished, or the
        /// form's event keeps this instance alive and still reacting to keys.
        /// </summary>
        public FlyAniHandleCefCallback(List<FlyAniListItem> list, IFormMain form, string path)
        {
            this.flyAniLists = list;
            this.mainForm = form;
            this.lineSavePath = path;
            (VelviVio.Instance.MainForm as Form).KeyUp -= GlobeControl_KeyUp;
            (VelviVio.Instance.MainForm as Form).KeyUp += GlobeControl_KeyUp;
        }

        private void FlightPath_FlightCompletedEvent(FlightCompletedEventArgs e)
        {
            isPlay = false;
            offBrowser?.GetMainFrame().ExecuteJavaScriptAsync("setPlaybackEnd()");
        }

        private void GlobeControl_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Keys are ignored unless a flight is playing.
                if (!isPlay)
                    return;
                // `KeyData` includes modifiers, so Shift+Up or Ctrl+Left match no case and leave
                // playback untouched.
                switch (e.KeyData)
                {
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.PageUp:
                    case Keys.PageDown:                        
                        // Only the flag and the page state are reset here; the manipulator's
                        // flight is not stopped.
                        offBrowser?.GetMainFrame().ExecuteJavaScriptAsync("setPlaybackEnd()");                       
                        isPlay = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// 创建漫游路线
        /// </summary>
        public void createNewFlyLine( int insertIndex = -1)
        {
            mainForm?.BeginInvokeTask(() =>
            {
                // The name suffix counts only viewpoint-type routes: with two viewpoint routes and
                // one along-line route, the new name ends in 3.
                var flyanilistItem = new FlyAniListItem()
                {
                    Id = Guid.NewGuid().ToString("N"),
                    Name = "飞行路径" + (flyAniLists.Where(a => a.FlyType == EnumFlyType.FlyViewPoint)?.ToList().Count + 1),
                    ViewPoints = new List<ViewPointsItem>()
                };
                // The first viewpoint captures the globe's current camera, so a new route starts
                // at the present view.
                var point1 = new ViewPointsItem()
                {
                    Id = Guid.NewGuid().ToString("N"),
                    Name = "视点1",
                    PointCameraState = ViewPointEx.ToGSOCameraState(((SceneControl)mainForm.GlobeControl).GlobeManipulator.Viewpoint),
                    FlyDelayTime = this.defalutDelayTime,
                };
                flyanilistItem.ViewPoints.Add(point1);
                var json = JsonHelp.ObjectToJson(flyanilistItem);
                // The page is updated before the route is added to the list and saved.
                ExecuteJavaScriptAsync("setAddParentRoam('" + EscapeJsString(json) + "')");
                flyAniLists.Add(flyanilistItem);
                SaveLinelist();
            });
        }

        public void setDefaultFlyDelayTime(double delayTime)
        {
            this.defalutDelayTime = delayTime;
        }

        /// <summary>
        /// 重命名漫游线路
        /// </summary>
        /// <param name="lineId"></param>
        /// <param name="name"></param>
        public void renameLine(string lineId, string name)
        {
            // An unknown id still rewrites the file with the list unchanged.
            var item = GetItemByLineId(lineId);
            if (item != null)
            {
                item.Name = name;
            }
            SaveLinelist();
        }

        public void videoRecording(string lineId)
        {
            mainForm?.BeginInvokeTask(() =>
            {
                var item = GetItemByLineId(lineId);
                if (item != null)
                {
                    // Routes with fewer than two viewpoints are rejected with a warning, and no
                    // dialog opens.
                    if(item.ViewPoints.Count<2)
                    {
                        VelviVio.Instance.MainForm.Output("录制需要大于两个视点，请继续添加视点", InfoType.Warn);
                        return;
                    }
                    // Stops any running flight and clears `currentPage` before the recording
                    // dialog takes over the scene.
                    StopAni();
                    Forms.FrmVideoRecording frm = new Forms.FrmVideoRecording(mainForm, item);
                    frm.FrmShowDialog(mainForm as Form, EnumLocation.Center);
                }
            });
        }

        /// <summary>
        /// 删除漫游路线
        /// </summary>
        /// <param name="lineId"></param>
        public void deleteLine(string lineId)
        {
            var item = GetItemByLineId(lineId);
            if (item != null)
            {
                flyAniLists.Remove(item);
            }
            // The page gets the whole list again instead of an incremental removal.
            RefreshTree();
            SaveLinelist();
            mainForm?.BeginInvokeTask(() =>
            {
                // Any loaded flight is stopped, whichever route it came from.
                if (currentPage != null)
                {
                    ((SceneControl)mainForm.GlobeControl).GlobeManipulator.StopFlight();
                    currentPage = null;
                    isPlay = false;
                }
            });
        }

        public void selectLineToFly()
        {
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5113,true,null);
            });
            // Selecting and drawing both end in `SelectOrDrawLineEnd`, which opens the parameter
            // dialog for the chosen polyline.
            this.mainForm.GlobeControl.SetAction(EnumMouseAction.SelectObject, SelectOrDrawLineEnd);
        }

        public void drawLineToFly()
        {
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5113, true, null);
            });
            ((SceneControl)mainForm.GlobeControl).PolylineEditor.Style = new TxPolyLineStyle();
            this.mainForm.GlobeControl.SetAction(EnumMouseAction.DrawPolyline, SelectOrDrawLineEnd);
        }

        private void SelectOrDrawLineEnd(MouseActionEventArgs args)
        {
            mainForm?.BeginInvokeTask(() =>
            {
                try
                {
                    // A click that picked nothing is ignored, and the mouse action stays active.
                    if (args.Feature == null)
                    {
                        return;
                    }
                    // In select mode, features that are not polylines are skipped. In draw mode
                    // every feature passes this check, and only the cast below filters it.
                    if (((SceneControl)mainForm.GlobeControl).Action == SceneControl.ActionType.SelectAction && args.Feature.Geometry.Type != GeometryType.Polyline)
                    {
                        return;
                    }

                    // The cursor is reset before the polyline cast, so it resets even when the
                    // geometry turns out not to be a polyline.
                    this.mainForm.GlobeControl.SetDefaultCur();
                    var line = args.Feature.Geometry as DalnoLin.Data.PolylineGeometry;
                    if (line != null)
                    {


                        FormFlyAlongLineParams frm = new FormFlyAlongLineParams(line);
                        frm.FormClosed += FormFlyAlongLineParams_FormClosed;
                        frm.FrmShow(mainForm.GlobeControl, EnumLocation.Center);
                    }
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
        }

        private void FormFlyAlongLineParams_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormFlyAlongLineParams form = sender as FormFlyAlongLineParams;
            // Only an OK result with a built route is kept; cancelling discards the drawn line.
            if (form.DialogResult == System.Windows.Forms.DialogResult.OK && form.flyAniListItem != null)
            {
                // Along-line routes are numbered separately from viewpoint routes: with one
                // existing along-line route, the new one gets suffix 2.
                form.flyAniListItem.Name = "沿线飞行路径" + (flyAniLists.Where(a=>a.FlyType == EnumFlyType.FlyAlongLine)?.ToList().Count + 1);
                string json = JsonHelp.ObjectToJson(form.flyAniListItem);
                ExecuteJavaScriptAsync("setAddParentRoam('" + EscapeJsString(json) + "')");
                flyAniLists.Add(form.flyAniListItem);
                SaveLinelist();
                mainForm.Output("飞行路径创建成功！", InfoType.Info);
            }
        }

        /// <summary>
        /// Adds a ready-made route to the page and the list without renaming it or calling
        /// `SaveLinelist`, so the caller must persist it.
        /// </summary>
        public void AddAlongLinePath(FlyAniListItem flyAniListItem)
        {
            string json = JsonHelp.ObjectToJson(flyAniListItem);
            ExecuteJavaScriptAsync("setAddParentRoam('" + EscapeJsString(json) + "')");
            flyAniLists.Add(flyAniListItem);
        }

        public void updateFlyParams(string id)
        {
            mainForm?.BeginInvokeTask(() =>
            {
                // The dialog is opened on the existing route object.
                var item = flyAniLists.Where(a => a.Id.Equals(id))?.FirstOrDefault();
                if (item != null)
                {
                    FormFlyAlongLineParams frm = new FormFlyAlongLineParams(item);
                    frm.FormClosed += FormFlyAlongLineParams_FormClosed2;
                    frm.FrmShow(mainForm.GlobeControl, EnumLocation.Center);
                }
            });
        }

        /// <summary>
        /// Writes the route list to disk after the parameter dialog closes with OK.
        /// </summary>
        private void FormFlyAlongLineParams_FormClosed2(object sender, FormClosedEventArgs e)
        {
            FormFlyAlongLineParams form = sender as FormFlyAlongLineParams;
            if (form.DialogResult == System.Windows.Forms.DialogResult.OK && form.flyAniListItem != null)
            {
                var item = flyAniLists.Where(a => a.Id.Equals(form.flyAniListItem))?.FirstOrDefault();
                item = form.flyAniListItem;
                SaveLinelist();
            }
        }

        /// <summary>
        /// 在漫游线路下增加视点
        /// </summary>
        /// <param name="lineId"></param>
        /// <param name="insertIndex"></param>
        public void addNewViewPoint(string lineId, int insertIndex = -1)
        {
            mainForm.BeginInvokeTask(() =>
            {
                var item = GetItemByLineId(lineId);
                if (item != null)
                {
                    var point = new ViewPointsItem()
                    {
                        Id = Guid.NewGuid().ToString("N"),
                        Name = "视点" + (item.ViewPoints.Count + 1),   
                        PointCameraState = ViewPointEx.ToGSOCameraState(((SceneControl)mainForm.GlobeControl).GlobeManipulator.Viewpoint),
                        FlyDelayTime = this.defalutDelayTime,
                    };
                    // -1, or any index past the end, appends the point. Otherwise the point goes
                    // right after the given index. With three points, index 1 becomes 2 and the
                    // point lands between the old second and third points, while index 5 appends
                    // it at index 3.
                    if (insertIndex == -1 || insertIndex > item.ViewPoints.Count - 1)
                    {
                        item.ViewPoints.Add(point);
                        insertIndex = item.ViewPoints.Count - 1;
                    }
                    else
                    {
                        insertIndex++;
                        item.ViewPoints.Insert(insertIndex, point);
                    }
                    string json = JsonHelp.ObjectToJson(point);
                    // The final index is sent so that the page places the point at the same
                    // position as the list.
                    ExecuteJavaScriptAsync(string.Format("setAddChildView('{0}','{1}','{2}')", EscapeJsString(json), lineId, insertIndex));
                    SaveLinelist();
                }
            });
        }

        /// <summary>
        /// 根据线路ID更新视点的相机状态
        /// </summary>
        /// <param name="pointId"></param>
        /// <param name="lineId"></param>
        public void updateViewCamera(string pointId, string lineId)
        {
            // The camera is read on the calling thread; only the success message is queued to the
            // form.
            var item = GetPointByLineId(lineId, pointId);
            if (item != null)
            {
                item.PointCameraState = ViewPointEx.ToGSOCameraState(((SceneControl)mainForm.GlobeControl).GlobeManipulator.Viewpoint);
                mainForm?.BeginInvokeTask(() =>
                {
                    VelviVio.Instance.MainForm.Output("更新视点成功", InfoType.Success);
                });

            }
            // Saves even when the point or route was not found.
            SaveLinelist();
        }

        /// <summary>
        /// 更改视点名称
        /// </summary>
        /// <param name="pointId"></param>
        /// <param name="lineId"></param>
        /// <param name="name"></param>
        public void renameViewPoint(string pointId, string lineId, string name)
        {
            var item = GetPointByLineId(lineId, pointId);
            if (item != null)
            {
                item.Name = name;
            }
            SaveLinelist();
        }

        /// <summary>
        /// 播放从该视点到下一个视点的动画
        /// </summary>
        /// <param name="pointId"></param>
        /// <param name="lineId"></param>
        public void lastToCurView(string pointId, string lineId)
        {
            try
            {
                // Previews the single segment from this viewpoint to the next one.
                var item = GetPointByLineId(lineId, pointId);
                if (item != null)
                {
                    var upItem = GetItemByLineId(lineId);
                    var index = upItem.ViewPoints.IndexOf(item);
                    // The last viewpoint has no next one, so nothing plays.
                    if (upItem.ViewPoints.Count - 1 <= index)
                        return;
                    var nextItem = upItem.ViewPoints[++index];
                    var camera = item.PointCameraState;
                    mainForm?.BeginInvokeTask(() =>
                    {
                        // Any flight already running is paused before it is replaced.
                        if (currentPage != null && isPlay)
                        {
                            ((SceneControl)mainForm.GlobeControl).GlobeManipulator.PauseFlight();
                            isPlay = false;
                        }
                        // Builds a two-point animation from the selected point and its successor,
                        // captured when the method was called.
                        currentPage = Animation.CreateAnimation(new List<ViewPointsItem>() { item, nextItem }, 0);
                        currentPage.FlightCompletedEvent += CurrentPage_FlightCompletedEvent;
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.FlightPath = currentPage;
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.StartFlight();
                        isPlay = true;
                    });

                }
            }
            catch { }
        }

        public void deleteViewPoint(string pointId, string lineId)
        {
            var item = GetPointByLineId(lineId, pointId);
            var lineItem = GetItemByLineId(lineId);
            if (item != null)
            {
                // `item` is non-null only when the route exists, so `lineItem` is safe to use
                // here.
                lineItem.ViewPoints.Remove(item);
            }

            // The tree is rebuilt from the full list, which renumbers positions on the page.
            RefreshTree();
            SaveLinelist();
        }
        private void Args_Showing(object sender, DevExpress.XtraEditors.XtraMessageShowingArgs e)
        {
            foreach (var item in e.Form.Controls)
            {
                if (item is DevExpress.XtraEditors.SimpleButton btn)
                {
                    // The button width scales with the display: a scale of 1.5 gives 75 pixels.
                    btn.Width = (int)(50 * WinFormCommonHelper.GetComputerScreenScale());
                    // Buttons are matched on the name of their `DialogResult` and relabelled with
                    // Chinese captions; buttons with other results keep their text.
                    switch (btn.DialogResult.ToString())
                    {
                        case "OK":
                            btn.Text = "确定";
                            break;
                        case "Cancel":
                            btn.Text = "取消";
                            break;
                    };
                }
            }
        }

        public void setCurFlyDelayTime(string pointId, string lineId, double delayTime)
        {
            var item = GetPointByLineId(lineId, pointId);
            if (item != null)
            {
                // An unknown point changes nothing, but the list is still saved.
                item.FlyDelayTime = delayTime;
            }
            SaveLinelist();
        }

        public void flytoCurViewPoint(string pointId, string lineId)
        {
            var item = GetPointByLineId(lineId, pointId);
            if (item != null)
            {
                // A one-off camera move that does not touch `currentPage` or `isPlay`.
                mainForm?.BeginInvokeTask(() =>
                {                    
                    ((SceneControl)mainForm.GlobeControl).GlobeManipulator.FlyTo(item.PointCameraState.ToViewpoint());
                });
            }
        }

        public void flyBrowsing(string lineId)
        {
            mainForm?.BeginInvokeTask(() =>
            {
                try
                {
                    // A running flight is paused before it is replaced by the full-route
                    // animation.
                    if (currentPage != null && isPlay)
                    {
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.PauseFlight();
                        isPlay = false;
                    }
                    var item = GetItemByLineId(lineId);
                    if (item != null)
                    {
                        if (item.ViewPoints.Count < 2)
                        {
                            VelviVio.Instance.MainForm.Output("视点飞行需要大于两个视点，请继续添加视点", InfoType.Warn);
                            isPlay = false;
                            return;
                        }
                        // Plays every viewpoint of the route in list order.
                        currentPage = Animation.CreateAnimation(item.ViewPoints, 1);
                        // Each new flight path gets its own completion subscription, which resets
                        // the flag and notifies the off-screen page.
                        currentPage.FlightCompletedEvent += CurrentPage_FlightCompletedEvent;
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.FlightPath = currentPage;
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.StartFlight();
                        isPlay = true;
                    }
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
        }

        public void playFlyAnimation(string lineId)
        {
            mainForm?.BeginInvokeTask(() =>
            {
                try
                {
                    // Same sequence as `flyBrowsing`: pause the current flight, require at least
                    // two points, then build and start the full-route animation.
                    if (currentPage != null && isPlay)
                    {
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.PauseFlight();
                        isPlay = false;
                    }
                    var item = GetItemByLineId(lineId);
                    if (item != null)
                    {
                        if (item.ViewPoints.Count < 2)
                        {
                            VelviVio.Instance.MainForm.Output("视点飞行需要大于两个视点，请继续添加视点", InfoType.Warn);
                            isPlay = false;
                            return;
                        }
                        currentPage = Animation.CreateAnimation(item.ViewPoints, 1);
                        currentPage.FlightCompletedEvent += CurrentPage_FlightCompletedEvent;
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.FlightPath = currentPage;
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.StartFlight();
                        isPlay = true;
                    }
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
        }

        /// <summary>
        /// Completion leaves `currentPage` set, so replay and resume can start it again.
        /// </summary>
        private void CurrentPage_FlightCompletedEvent(FlightCompletedEventArgs e)
        {
            isPlay = false;
            offBrowser?.GetMainFrame().ExecuteJavaScriptAsync("setPlaybackEnd()");
        }

        /// <summary>
        /// `lineId` is not used; the command acts on whatever flight is loaded. `currentPage` is
        /// kept so that playback can resume.
        /// </summary>
        public void pauseFlyAnimation(string lineId)
        {
            mainForm?.BeginInvokeTask(() =>
            {
                try
                {
                    if (currentPage != null && isPlay)
                    {
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.PauseFlight();
                        isPlay = false;
                    }
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
        }
        /// <summary>
        /// Calls `StartFlight` on the loaded path whatever its state; `lineId` is not used.
        /// </summary>
        public void replayFlyAnimation(string lineId)
        {
            mainForm?.BeginInvokeTask(() =>
            {
                try
                {
                    if (currentPage != null)
                    {
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.StartFlight();
                        isPlay = true;
                    }
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
        }
        /// <summary>
        /// Same body as `replayFlyAnimation`.
        /// </summary>
        public void playonFlyAnimation(string lineId)
        {
            mainForm?.BeginInvokeTask(() =>
            {
                try
                {
                    if (currentPage != null)
                    {
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.StartFlight();
                        isPlay = true;
                    }
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
        }
        /// <summary>
        /// Unlike `StopAni`, this keeps `currentPage`, so replay still has a path afterwards.
        /// </summary>
        public void stopPlayFlyAnimation()
        {
            mainForm?.BeginInvokeTask(() =>
            {
                try
                {
                    if (currentPage != null)
                    {
                        ((SceneControl)mainForm.GlobeControl).GlobeManipulator.StopFlight();
                        isPlay = false;
                        offBrowser?.GetMainFrame().ExecuteJavaScriptAsync("setPlaybackEnd()");
                    }
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            });
        }


        public void closeFlyListPage()
        {
            this.closeAction?.Invoke();
        }

        /// <summary>
        /// Each change rewrites the whole list to the file at once.
        /// </summary>
        private void SaveLinelist()
        {
            JsonHelp.Writejson(flyAniLists, this.lineSavePath);
        }

        /// <summary>
        /// Calls are queued to the page without waiting for a result.
        /// </summary>
        public void ExecuteJavaScriptAsync(string executeStr)
        {
            webBrowser.GetBrowser().MainFrame.ExecuteJavaScriptAsync(executeStr);
        }

        /// <summary>
        /// Makes JSON safe inside a single-quoted JavaScript literal. Backslashes are doubled first
        /// so that the backslashes added later are not doubled again: `it's` becomes `it\'s`, and
        /// `a\b` becomes `a\\b`. Null and empty strings come back unchanged.
        /// </summary>
        private static string EscapeJsString(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        public string GetRealtivePathToLineFile(string filePath)
        {
            // The path is made relative to the folder holding the route file.
            return PathWrap.GetRelativePath(System.IO.Path.GetDirectoryName(this.lineSavePath), filePath);
        }

        public FlyAniListItem GetItemByLineId(string lineId)
        {
            // Returns the first route with that id, or null. Every route must have a non-null
            // `Id`, or `Equals` throws.
            var findResult = flyAniLists.Where(a => a.Id.Equals(lineId))?.FirstOrDefault();
            return findResult;
        }

        public ViewPointsItem GetPointByLineId(string lineId, string pntId)
        {
            // Returns null when either the route or the point id has no match.
            var item = flyAniLists.Where(a => a.Id.Equals(lineId))?.FirstOrDefault();
            if (item != null)
            {
                var point = item.ViewPoints.Where(a => a.Id.Equals(pntId))?.FirstOrDefault();
                return point;
            }
            return null;
        }

        public string SaveCurCameraStateImg(string lineId, string pointid = "")
        {

            // A 960×540 snapshot is taken, with one retry when the first capture returns null; if
            // both return null, `Save` throws.
            Image img = ((SceneControl)mainForm.GlobeControl).Scene.OutputImage(960, 540, false, false);
            if (img == null)
            {
                img = ((SceneControl)mainForm.GlobeControl).Scene.OutputImage(960, 540, false, false);
            }
            var imgName = string.IsNullOrEmpty(pointid) ? lineId : pointid;
            // The image goes to `<route file folder>/<lineId>/<pointid or lineId>.jpg`. That
            // folder is not created here, so it must already exist.
            var path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.lineSavePath), lineId, imgName + ".jpg");
            if (System.IO.File.Exists(path))
            {
                // Any older snapshot with the same name is deleted first.
                System.IO.File.Delete(path);
            }

            img.Save(path);

            return path;
        }
        public void showDevTool()
        {
            mainForm?.BeginInvokeTask(() =>
            {
                // Both browsers are optional here, unlike in `ExecuteJavaScriptAsync`.
                webBrowser?.ShowDevTools();
                offBrowser?.ShowDevTools();

            });
        }

        public void RefreshTree()
        {
            string json = JsonHelp.ObjectToJson(flyAniLists);
            // Replaces the page's whole tree with the current list.
            ExecuteJavaScriptAsync("setRoamList('" + EscapeJsString(json) + "')");
        }

        /// <summary>
        /// 关闭动画
        /// </summary>
        public void StopAni()
        {
            // `currentPage` is cleared in `finally`, even when `StopFlight` throws, so replay and
            // resume do nothing until a new play command.
            try
            {
                ((SceneControl)mainForm.GlobeControl).GlobeManipulator.StopFlight();
                isPlay = false;
              
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
            finally
            {
                currentPage = null;
            }
        }

        /// <summary>
        /// 注销地球控件事件
        /// </summary>
        public void UnregisterGlobeEvent()
        {
            (VelviVio.Instance.MainForm as Form).KeyUp -= GlobeControl_KeyUp;
        }
    }
}
