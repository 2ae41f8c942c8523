/*
 * Keeps the in-memory list of fly lines and their viewpoints and applies edits requested by id.
 * Each change is mirrored in two places: the JSON file at lineSavePath, which is rewritten in
 * full, and the embedded web page, which is updated through JavaScript calls on webBrowser's main
 * frame. Playback builds a page with Animation, clears the globe's animation pages, then adds and
 * plays the new one; it keeps that page in currentPage, and isPlay tracks whether it is running. A
 * keyboard stop, reaching the end or an explicit stop tells the offscreen browser through
 * setPlaybackEnd(). Most globe work is wrapped in mainForm.BeginInvoleTask.
 */
using CefSharp.WinForms;
using CefSharp;
using GeoScene.Globe;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using CefSharp.OffScreen;
using DevExpress.XtraEditors;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Classes
{
    public class FlyAniHandleCefCallback
    {
        private IFormMain mainForm;
        public CefSharp.WinForms.ChromiumWebBrowser webBrowser;
        public CefSharp.OffScreen.ChromiumWebBrowser offBrowser;
        public GSOAnimationPage currentPage;
        /// <summary>
        /// The caller's list instance is kept rather than copied, so edits made here are visible to
        /// whoever passed it in.
        /// </summary>
        private List<FlyAniListItem> flyAniLists = new List<FlyAniListItem>();
        /// <summary>
        /// Path of the JSON file; its folder is also the base for relative paths and for snapshot
        /// images.
        /// </summary>
        private string lineSavePath = string.Empty;
        /// <summary>
        /// Delay in seconds given to new viewpoints; it stays 3 until setDefaultFlyDelayTime
        /// changes it, and Animation turns it into frames at 60 per second.
        /// </summary>
        private double defalutDelayTime = 3;
        /// <summary>
        /// Set true when a page starts or resumes and false on pause, stop or a line that is too
        /// short; the key handler acts only while it is true.
        /// </summary>
        public bool isPlay = false;

        public Action closeAction;
        /// <summary>
        /// Hooks the key-up handler on the main form and the play-progress handler on the globe
        /// control; the -= before each += keeps a single subscription per handler for this
        /// instance.
        /// </summary>
        public FlyAniHandleCefCallback(List<FlyAniListItem> list, IFormMain form, string path)
        {
            this.flyAniLists = list;
            this.mainForm = form;
            this.lineSavePath = path;
            ((GarneVex.Instance.MainForm as System.Windows.Forms.Form)).KeyUp -= new System.Windows.Forms.KeyEventHandler(this.GlobeControl_KeyUp);
            (GarneVex.Instance.MainForm.GlobeControl as GSOGlobeControl).AnimationPlayEvent -= new AnimationPlayEventHandler(this.GlobeControl_AnimationPlayEvent);
            (GarneVex.Instance.MainForm.GlobeControl as GSOGlobeControl).AnimationPlayEvent += new AnimationPlayEventHandler(this.GlobeControl_AnimationPlayEvent);
            ((GarneVex.Instance.MainForm as System.Windows.Forms.Form)).KeyUp += new System.Windows.Forms.KeyEventHandler(this.GlobeControl_KeyUp);
        }

        private void GlobeControl_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Exceptions, such as Stop being called with no current page, are logged instead
                // of reaching the form.
                if (!isPlay) return;
                Keys k = e.KeyData;
                // The arrow keys and Page Up/Page Down (Prior/Next) end playback and tell the
                // offscreen page it has finished; other keys do nothing.
                if (k == Keys.Up || k == Keys.Left || k == Keys.Down || k == Keys.Right || k == Keys.Next || k == Keys.Prior)
                {
                    currentPage.Stop();
                    offBrowser?.GetMainFrame().ExecuteJavaScriptAsync("setPlaybackEnd()");
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        private void GlobeControl_AnimationPlayEvent(object sender, AnimationPlayEventArgs e)
        {
            // Only an exact value of 1 counts as the end and triggers setPlaybackEnd().
            if (e.PlayPercent == 1)
            {
                offBrowser?.GetMainFrame().ExecuteJavaScriptAsync("setPlaybackEnd()");
            }
        }

        public void createNewFlyLine(int insertIndex = -1)
        {
            mainForm?.BeginInvoleTask(() =>
            {
                // Ids are 32 hex digits without hyphens. The name suffix is the line count plus
                // one, so with two lines the new one gets 3, and names can repeat after deletions.
                var line = new FlyAniListItem() { Id = Guid.NewGuid().ToString("N"), Name = "漫游路径" + (this.flyAniLists.Count + 1), ViewPoints = new List<ViewPointsItem>() };
                // Every new line starts with one viewpoint at the current globe camera and the
                // current default delay.
                var newPoint = new ViewPointsItem()
                {
                    Id = Guid.NewGuid().ToString("N"),
                    Name = "视点1",
                    PointCameraState = ((GSOGlobeControl)mainForm.GlobeControl).Globe.CameraState,
                    FlyDelayTime = defalutDelayTime,
                };
                line.ViewPoints.Add(newPoint);

                string lineJson = JsonHelp.ObjectToJson(line);
                // The JSON sits inside single quotes in the script text, so the page receives it
                // as a string argument; the page is told before the list changes and the file is
                // written.
                this.ExecuteJavaScriptAsync("setAddParentRoam('" + lineJson + "')");
                this.flyAniLists.Add(line);
                SaveLinelist();
            });
        }

        public void setDefaultFlyDelayTime(double delayTime)
        {
            // Affects only viewpoints created afterwards; existing ones keep their own delay.
            this.defalutDelayTime = delayTime;
        }

        public void renameLine(string lineId, string name)
        {
            var curLine = GetItemByLineId(lineId);
            if (curLine != null)
            {
                curLine.Name = name;
            }
            // Saves even when no line matched the id.
            SaveLinelist();
        }

        public void videoRecording(string lineId)
        {
            // Runs the check and the dialog inside BeginInvoleTask; an unknown lineId does
            // nothing.
            mainForm?.BeginInvoleTask(() =>
            {
                var curLine = GetItemByLineId(lineId);
                if (curLine != null)
                {
                    if (curLine.ViewPoints.Count < 2)
                    {
                        GarneVex.Instance.MainForm.Output("录制需要大于两个视点，请继续添加视点", InfoType.Error);
                        return;
                    }

                    // Stops and drops the current page, so currentPage is null while the recording
                    // dialog is open.
                    StopAni();

                    FrmVideoRecording frm = new FrmVideoRecording(mainForm, curLine);

                    frm.FrmShowDialog(mainForm as System.Windows.Forms.Form, DalnoLin.Controls.FormBase.EnumLocation.Centre);
                }
            });
        }

        public void deleteLine(string lineId)
        {
            var curLine = GetItemByLineId(lineId);
            if (curLine != null)
            {
                this.flyAniLists.Remove(curLine);
            }
            // The whole list is sent to the page again instead of one entry being removed there.
            this.RefreshTree();
            SaveLinelist();
            mainForm?.BeginInvoleTask(() =>
            {
                // Any current page is stopped and all globe animation pages are removed, whichever
                // line was playing.
                if (currentPage != null)
                {
                    currentPage.Stop();
                    ((GSOGlobeControl)mainForm.GlobeControl).Globe.AnimationPages.RemoveAll();
                    currentPage = null;
                    isPlay = false;
                }
            });
        }

        public void addNewViewPoint(string lineId, int insertIndex = -1)
        {
            mainForm.BeginInvoleTask(() =>
            {
                var curLine = GetItemByLineId(lineId);
                if (curLine != null)
                {
                    System.Diagnostics.Debug.WriteLine("视点" + (curLine.ViewPoints.Count + 1) + "   " + ((GSOGlobeControl)mainForm.GlobeControl).Globe.CameraState.Altitude + "   " + ((GSOGlobeControl)mainForm.GlobeControl).Globe.CameraState.Distance);
                    // The name uses the count before insertion, so inserting in the middle or
                    // adding after deletions can repeat a name.
                    ViewPointsItem viewPointsItem = new ViewPointsItem() { Id = Guid.NewGuid().ToString("N"), Name = "视点" + (curLine.ViewPoints.Count + 1), PointCameraState = ((GSOGlobeControl)mainForm.GlobeControl).Globe.CameraState, FlyDelayTime = defalutDelayTime };
                    // -1, or an index past the last point, appends; otherwise the point goes after
                    // the given index. With three points, 1 inserts at index 2, 2 appends at index
                    // 3, and 7 also appends at index 3.
                    if (insertIndex == -1 || insertIndex > curLine.ViewPoints.Count - 1)
                    {
                        curLine.ViewPoints.Add(viewPointsItem);
                        insertIndex = curLine.ViewPoints.Count - 1;
                    }
                    else
                    {
                        insertIndex = insertIndex + 1;
                        curLine.ViewPoints.Insert(insertIndex, viewPointsItem);
                    }
                    string contentJson = JsonHelp.ObjectToJson(viewPointsItem);
                    // The page is told the final index, after the append or the shift has been
                    // applied.
                    this.ExecuteJavaScriptAsync($"setAddChildView('{contentJson}','{lineId}','{insertIndex}')");
                    SaveLinelist();
                }
            });
        }

        public void updateViewCamera(string pointId, string lineId)
        {
            var curPos = GetPointByLineId(lineId, pointId);
            if (curPos != null)
            {
                // Captures the globe camera right away, outside BeginInvoleTask; only the success
                // message goes through it.
                curPos.PointCameraState = ((GSOGlobeControl)mainForm.GlobeControl).Globe.CameraState;
                mainForm?.BeginInvoleTask(() =>
                {
                    GarneVex.Instance.MainForm.Output("更新视点成功", InfoType.Info);
                });
            }
            // Saved even when the point was not found.
            SaveLinelist();
        }

        public void renameViewPoint(string pointId, string lineId, string name)
        {
            var curPos = GetPointByLineId(lineId, pointId);
            if (curPos != null)
            {
                curPos.Name = name;
            }
            SaveLinelist();
        }

        public void lastToCurView(string pointId, string lineId)
        {
            // Errors from the lookups here are swallowed without logging.
            try
            {
                var item = GetPointByLineId(lineId, pointId);
                if (item != null)
                {
                    var curline = GetItemByLineId(lineId);
                    int ind = curline.ViewPoints.IndexOf(item);
                    // The last point has no next one, so nothing plays.
                    if (curline.ViewPoints.Count - 1 <= ind) return;
                    // The pre-increment moves ind to the following point.
                    var nextViewItem = curline.ViewPoints[++ind];
                    var lastCamerastate = item.PointCameraState;
                    mainForm?.BeginInvoleTask(() =>
                    {

                        if (currentPage != null && currentPage.IsPlaying)
                        {
                            currentPage.Pause();
                        }
                        ((GSOGlobeControl)mainForm.GlobeControl).Globe.JumpToCameraState(lastCamerastate);

                        // The camera has just jumped to this point, so the single move, timed by
                        // this point's delay, starts from its view.
                        var aniPage = Animation.CreateAnimationOut(item, nextViewItem);
                        // Globe pages are cleared only when a page is already tracked here.
                        if (currentPage != null)
                        {
                            ((GSOGlobeControl)mainForm.GlobeControl).Globe.AnimationPages.RemoveAll();
                        }
                        currentPage = ((GSOGlobeControl)mainForm.GlobeControl).Globe.AnimationPages.Add(aniPage);
                        currentPage.Play();
                        isPlay = true;
                    });
                }

            }
            catch
            {
            }
        }

        public void deleteViewPoint(string pointId, string lineId)
        {
            var curPos = GetPointByLineId(lineId, pointId);
            var curLine = GetItemByLineId(lineId);
            if (curPos != null)
            {
                // curLine is used only when the point was found, which means the line exists.
                curLine.ViewPoints.Remove(curPos);
            }
            // Sends the whole list again instead of removing one entry in the page.
            this.RefreshTree();
            SaveLinelist();
        }

        /// <summary>
        /// Adjusts DevExpress message box buttons as the box is shown: each SimpleButton is widened
        /// to 50 pixels times the screen scale, and the OK and Cancel buttons get fixed captions
        /// chosen by the DialogResult name; other buttons keep their text.
        /// </summary>
        private void Args_Showing(object sender, DevExpress.XtraEditors.XtraMessageShowingArgs e)
        {
            foreach (Control control in e.Form.Controls)
            {
                SimpleButton sBtn = control as SimpleButton;
                if (sBtn != null)
                {
                    sBtn.Width = (int)(50f * WinFormCommonHelper.GetComputerScreenScale());
                    switch (sBtn.DialogResult.ToString())
                    {
                        case "OK":
                            sBtn.Text = "确定";
                            break;
                        case "Cancel":
                            sBtn.Text = "取消";
                            break;
                    }
                }
            }
        }

        public void setCurFlyDelayTime(string pointId, string lineId, double delayTime)
        {
            var item = GetPointByLineId(lineId, pointId);
            if (item != null)
            {
                // This delay sets the length of the move that leaves this point when the line is
                // played with flyBrowsing or playFlyAnimation.
                item.FlyDelayTime = delayTime;
            }
            SaveLinelist();
        }

        public void flytoCurViewPoint(string pointId, string lineId)
        {
            var item = GetPointByLineId(lineId, pointId);
            if (item != null)
            {
                // Moves the globe to the stored view without building an animation page, so
                // currentPage and isPlay are not touched.
                mainForm?.BeginInvoleTask(() =>
                {
                    ((GSOGlobeControl)mainForm.GlobeControl).Globe.FlyToCameraState(item.PointCameraState);
                });
            }
        }
        /// <summary>
        /// 漫游
        /// </summary>
        /// <param name="lineId"></param>
        public void flyBrowsing(string lineId)
        {
            mainForm?.BeginInvoleTask(() =>
            {
                try
                {
                    // A running page is paused before the line is checked, so a rejected line
                    // still leaves playback paused.
                    if (currentPage != null && currentPage.IsPlaying)
                    {
                        currentPage.Pause();
                    }
                    var curLine = GetItemByLineId(lineId);
                    if (curLine != null)
                    {
                        if (curLine.ViewPoints.Count < 2)
                        {
                            GarneVex.Instance.MainForm.Output("飞行漫游需要大于两个视点，请继续添加视点", InfoType.Error);
                            isPlay = false;
                            return;
                        }

                        // A 1-second hold on the first point is prepended, so playback opens on
                        // that view before it moves.
                        var aniPage = Animation.CreateAnimationOut(curLine.ViewPoints, 1);
                        if (currentPage != null)
                        {
                            ((GSOGlobeControl)mainForm.GlobeControl).Globe.AnimationPages.RemoveAll();
                        }
                        currentPage = ((GSOGlobeControl)mainForm.GlobeControl).Globe.AnimationPages.Add(aniPage);
                        currentPage.Play();
                        isPlay = true;
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
            });
        }

        public void playFlyAnimation(string lineId)
        {
            // Takes the same steps as flyBrowsing.
            mainForm?.BeginInvoleTask(() =>
            {
                try
                {
                    if (currentPage != null && currentPage.IsPlaying)
                    {
                        currentPage.Pause();
                    }
                    var curLine = GetItemByLineId(lineId);
                    if (curLine != null)
                    {
                        if (curLine.ViewPoints.Count < 2)
                        {
                            GarneVex.Instance.MainForm.Output("飞行漫游需要大于两个视点，请继续添加视点", InfoType.Error);
                            isPlay = false;
                            return;
                        }

                        var aniPage = Animation.CreateAnimationOut(curLine.ViewPoints, 1);
                        if (currentPage != null)
                        {
                            ((GSOGlobeControl)mainForm.GlobeControl).Globe.AnimationPages.RemoveAll();
                        }
                        currentPage = ((GSOGlobeControl)mainForm.GlobeControl).Globe.AnimationPages.Add(aniPage);
                        currentPage.Play();
                        isPlay = true;
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
            });
        }

        public void pauseFlyAnimation(string lineId)
        {
            mainForm?.BeginInvoleTask(() =>
            {
                try
                {
                    // isPlay changes only when something was actually playing; lineId is not used.
                    if (currentPage != null && currentPage.IsPlaying)
                    {
                        currentPage.Pause();
                        isPlay = false;
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
            });
        }

        public void replayFlyAnimation(string lineId)
        {
            mainForm?.BeginInvoleTask(() =>
            {
                try
                {
                    // Acts on whatever page is current; lineId is not used.
                    if (currentPage != null)
                    {
                        currentPage.RePlay();
                        isPlay = true;
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
            });

        }
        public void playonFlyAnimation(string lineId)
        {
            mainForm?.BeginInvoleTask(() =>
            {
                try
                {
                    if (currentPage != null)
                    {
                        // Calls Play on the existing page without rebuilding it, so edits made to
                        // the line after the page was built are not included.
                        currentPage.Play();
                        isPlay = true;
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
            });
        }

        public void stopPlayFlyAnimation()
        {
            mainForm?.BeginInvoleTask(() =>
            {
                try
                {
                    if (currentPage != null)
                    {
                        // Unlike StopAni, this keeps the page in currentPage, where
                        // replayFlyAnimation and playonFlyAnimation can still reach it, and it
                        // notifies the offscreen page.
                        currentPage.Stop();
                        isPlay = false;
                        offBrowser?.GetMainFrame().ExecuteJavaScriptAsync("setPlaybackEnd()");
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
            });
        }

        public void closeFlyListPage()
        {
            // Does nothing when no close action has been assigned.
            if (closeAction != null)
            {
                closeAction?.Invoke();
            }
        }


        private void SaveLinelist()
        {
            // Writes the entire list on each call, not just the edited line.
            JsonHelp.Writejson(flyAniLists, lineSavePath);
        }

        public void ExecuteJavaScriptAsync(string executeStr)
        {
            // Targets the on-screen browser, so webBrowser must be set before any edit that
            // updates the page.
            this.webBrowser.GetBrowser().MainFrame.ExecuteJavaScriptAsync(executeStr);
        }

        public string GetRealtivePathToLineFile(string filePath)
        {
            // The path is made relative to the folder that holds the line file.
            return PathWrap.GetRelativePath(Path.GetDirectoryName(lineSavePath), filePath);
        }

        public FlyAniListItem GetItemByLineId(string lineId)
        {
            // Returns the first line whose Id matches, compared case-sensitively, or null when
            // none matches.
            var curLine = this.flyAniLists.Where(a => a.Id.Equals(lineId))?.FirstOrDefault();
            return curLine;
        }

        public ViewPointsItem GetPointByLineId(string lineId, string pntId)
        {
            var curLine = this.flyAniLists.Where(a => a.Id.Equals(lineId))?.FirstOrDefault();
            if (curLine != null)
            {
                // The point is searched only within the given line, so the same point id under
                // another line is not found.
                var curPoint = curLine.ViewPoints.Where(a => a.Id.Equals(pntId))?.FirstOrDefault();
                return curPoint;
            }
            else
                return null;
        }

        public string SaveCurCameraStateImg(string lineId, string pointid = "")
        {
            // Renders a 960x540 image of the current view and tries once more if the first attempt
            // returns null.
            var bmp = ((GSOGlobeControl)mainForm.GlobeControl).Globe.OutputHighPicToImage2(960, 540);
            if (bmp == null)
            {
                bmp = ((GSOGlobeControl)mainForm.GlobeControl).Globe.OutputHighPicToImage2(960, 540);
            }
            // Without a point id, the file is named after the line.
            string pontId = (string.IsNullOrEmpty(pointid) ? lineId : pointid);
            // The image goes in a subfolder named after the line, next to the JSON file; this
            // method does not create that folder.
            string output = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.lineSavePath), lineId, pontId + ".jpg");
            // An existing file is deleted first, so the new snapshot replaces it.
            if (File.Exists(output))
            {
                File.Delete(output);
            }
            bmp.Save(output);
            return output;
        }

        public void showDevTool()
        {
            mainForm?.BeginInvoleTask(() =>
            {
                webBrowser?.ShowDevTools();
                offBrowser?.ShowDevTools();
            });
        }

        public void RefreshTree()
        {
            string lineJson = JsonHelp.ObjectToJson(flyAniLists);
            // The JSON text is serialized a second time to make it a quoted, escaped JavaScript
            // string literal, so the page receives the list as a string.
            this.ExecuteJavaScriptAsync("setRoamList(" + JsonConvert.SerializeObject(lineJson) + ")");
        }

        public void StopAni()
        {
            try
            {
                // Errors from Stop are logged, and the finally block clears currentPage either
                // way; isPlay and the globe's page list are left as they are.
                currentPage?.Stop();
            }
            catch (Exception e)
            {
                GarneVex.Instance.LogManager.Logger.Error(e);
            }
            finally
            {
                currentPage = null;
            }
        }
    }
}
