/*
 * Records a keyframe fly-through of the globe scene into an MP4 file. On load the dialog fills in
 * a default output path, the resolution and frame rate choices, and an optional VIP panel that
 * depends on an authority flag. OK moves the camera to the first viewpoint, starts a flight path
 * and video recording, and shows flight progress on the bar. When the flight completes, recording
 * stops and encoding progress is tracked until its ratio reaches 1; the dialog then reports
 * success, shows the file and closes. Closing mid-run offers to cancel, which stops the flight,
 * cancels recording and restores the camera saved at construction. The isVideo, animation and
 * optetx fields carry this state between the event handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Controls;
using GarneVex.BasePlugin.Classes;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Scene;
using MessageArgs = GarneVex.Controls.MessageArgs;

namespace GarneVex.BasePlugin.Forms
{
    /// <summary>
    /// 高清录制窗口
    /// </summary>
    public partial class FrmVideoRecording : XtraFormBase
    {
        //地球
        TxSceneControl globeconrol;
        /// <summary>
        /// Main window used to switch between full-screen and default modes and to reach the
        /// full-screen window that owns this dialog.
        /// </summary>
        IFormMain _mainForm;
        FlyAniListItem _flyAniListItem;
        /// <summary>
        /// Camera viewpoint captured in the constructor, before any recording moves the camera; it
        /// is flown back to after success or cancel.
        /// </summary>
        DalnoLin.Data.Viewpoint currentState;
        /// <summary>
        /// Flight path built on OK; RecordVideoOver unhooks its events and resets it to null.
        /// </summary>
        DalnoLin.Data.KeyframeFlightPath animation;
        //是否录制成视频
        bool isVideo = false;

        /// <summary>
        /// Prefix for the progress bar text: set to "录制中" during the flight and to "视频生成中" during
        /// encoding, then read by progressBarControl_CustomDisplayText.
        /// </summary>
        string optetx = "";


        /// <summary>
        /// Designer handlers are wired inside InitializeComponent, so they are registered before
        /// the closing handlers added below.
        /// </summary>
        public FrmVideoRecording(IFormMain mainForm, FlyAniListItem flyAniListItem)
        {
            InitializeComponent();

            globeconrol = mainForm.GlobeControl;
            _flyAniListItem = flyAniListItem;
            _mainForm = mainForm;
            this.FormClosing += FrmVideoRecording_FormClosing;
            this.FormClosed += FrmVideoRecording_FormClosed;
            currentState = globeconrol.GlobeManipulator.Viewpoint;
        }

        

        /// <summary>
        /// The "全屏" resolution switches the main window to full screen and disables it, so on close
        /// it is returned to default mode and re-enabled.
        /// </summary>
        private void FrmVideoRecording_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_mainForm.MainFormType == MainFormType.FullScreen)
            {
                _mainForm.MainFormType = MainFormType.Default;
                _mainForm.FormFullScreen.Enabled = true;
            }
        }

        /// <summary>
        /// Title example: a 23-character name keeps its first 10 characters plus "...". The default
        /// file goes in the workspace directory as the item name followed by a 14-digit
        /// yyyyMMddHHmmss stamp and ".mp4".
        /// </summary>
        private void FrmOutputHighPic_Load(object sender, EventArgs e)
        {
            progressBarControl.Visible = false;
            progressBarControl.Properties.Maximum = 100;
            string shortname=_flyAniListItem.Name;
            if(shortname.Length > 10)
            {
                shortname=shortname.Substring(0,10)+"...";
            }
            this.Text = "高清录制-" + shortname;
            textEditImagePath.Text = Path.Combine(Path.GetDirectoryName(VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath), 
                _flyAniListItem.Name + DateTime.Now.ToString("yyyyMMddHHmmss") + ".mp4");
            SetTextLast();
            // Selecting index 0 in here fires the resolution handler, which fills the size boxes
            // and puts the main window in default mode.
            InitResolutionCmb();
            InitFrameRateCmb();
            // Applied once now for the current login state, then again on each change;
            // FrmOutputHighPic_FormClosing removes the subscription.
            MainForm_AfterLoginOrRegisterLicEvent(null, null);
            VelviVio.Instance.MainForm.Authority.LoginStateChanged += MainForm_AfterLoginOrRegisterLicEvent;


        }

        /// <summary>
        /// When the "VideoRecordingAuth" entry is true and returns a control from
        /// "GetVipUserControl", that control fills the VIP panel. In every other case the panel is
        /// hidden and the form shrinks.
        /// </summary>
        private void MainForm_AfterLoginOrRegisterLicEvent(object sender, EventArgs e)
        {
            IFuncitionDic fd = VelviVio.Instance.MainForm.Authority.FindByKey("VideoRecordingAuth");
            if (fd.GetValueAsBool().Equals(true))
            {
                Control control = fd?.ExcuteMethodByMethodName("GetVipUserControl") as Control;
                if (control == null)
                {
                    ResizeThis();
                    return;
                }
                this.panelControlVip.Visible = true;
                control.Dock = DockStyle.Fill;
                this.panelControlVip.Controls.Add(control);
            }
            else
            {
                ResizeThis();
            }
        }
        /// <summary>
        /// Shrinks the form by the panel's 36-pixel height; the buttons and progress bar are
        /// anchored to the bottom, so they move up with it.
        /// </summary>
        private void ResizeThis()
        {
            this.panelControlVip.Visible = false;
            this.Size = new Size(this.Size.Width, this.Size.Height - this.panelControlVip.Height);
        }
        /// <summary>
        /// Puts the caret at the end of the read-only path box so the file name, not the start of
        /// the directory, stays visible.
        /// </summary>
        private void SetTextLast()
        {
            textEditImagePath.SelectionStart = this.textEditImagePath.Text.Length;
            textEditImagePath.SelectionLength = 0;
            // 确保光标在可见区域
            textEditImagePath.ScrollToCaret();
        }
        /// <summary>
        /// Index 1 makes 30 fps the default; FrameRate.ToString supplies the number shown in the
        /// list.
        /// </summary>
        private void InitFrameRateCmb()
        {
            List<FrameRate> frameRates = new List<FrameRate>
            {
                new FrameRate{Value = 25},
                new FrameRate{Value = 30},
                new FrameRate{Value = 50},
                new FrameRate{Value = 60}
            };
            foreach (FrameRate frame in frameRates)
            {
                cmbFrameRate.Properties.Items.Add(frame);
            }
            cmbFrameRate.SelectedIndex = 1;
        }
        /// <summary>
        /// "当前窗口" uses the globe control's size at load time and "全屏" the primary screen bounds.
        /// The handler is attached before SelectedIndex is set so that it runs for the default.
        /// </summary>
        private void InitResolutionCmb()
        {
            // 默认是主显示器
            Screen primaryScreen = Screen.PrimaryScreen;
            List<Resolution> resolutions = new List<Resolution>
            {
                new Resolution{Name="当前窗口", W =globeconrol.Width, H = globeconrol.Height},
                new Resolution{Name="全屏", W = primaryScreen.Bounds.Width, H = primaryScreen.Bounds.Height},
            };
            foreach (Resolution re in resolutions)
            {
                cmbResolution.Properties.Items.Add(re);
            }
            cmbResolution.SelectedIndexChanged += CmbResolution_SelectedIndexChanged;
            cmbResolution.SelectedIndex = 0;
        }

        /// <summary>
        /// Copies W and H into the disabled display boxes. For "全屏" the full-screen window becomes
        /// this dialog's owner and is disabled so the dialog stays on top and gets input; any other
        /// choice restores default mode.
        /// </summary>
        private void CmbResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            Resolution resolution = cmbResolution.SelectedItem as Resolution;
            txtH.Text = resolution.H.ToString();
            txtW.Text = resolution.W.ToString();
            if (resolution.Name == "全屏")
            {
                _mainForm.MainFormType = MainFormType.FullScreen;
                this.Owner = _mainForm.FormFullScreen;
                _mainForm.FormFullScreen.Enabled = false;
                this.BringToFront();
            }
            else
            {
                _mainForm.MainFormType = MainFormType.Default;
                if(_mainForm.FormFullScreen!=null)
                _mainForm.FormFullScreen.Enabled = true;
                this.BringToFront();
            }
        }

        /// <summary>
        /// The file name starts as the current one, or a timestamp when the box holds none; the
        /// path changes only when the dialog returns OK.
        /// </summary>
        private void buttonImagePath_Click(object sender, EventArgs e)
        {
            string path = textEditImagePath.Text;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Path.GetDirectoryName(VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath);
            saveFileDialog.Filter = "视频(*.MP4)|*.MP4";
            saveFileDialog.FileName = string.IsNullOrWhiteSpace(Path.GetFileName(path)) ? DateTime.Now.ToString("yyyyMMddHHmmss") : Path.GetFileName(path);
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                textEditImagePath.Text = saveFileDialog.FileName;
                SetTextLast();
            }


        }

        /// <summary>
        /// Order matters: camera jump, flight path assignment, event hooks, flight start, then
        /// recording. isVideo turns true only after StartRecordingVideo returns. Any exception
        /// re-enables the controls through RecordVideoOver and shows its message.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            string path = textEditImagePath.Text;
            if (string.IsNullOrWhiteSpace(path))
            {
                CoreTool.ShowMessage("请选择出图路径!");
                return;
            }
            progressBarControl.Visible = true;
            progressBarControl.EditValue = 0;

            SetControlEnable(false);
            this.Cursor = Cursors.WaitCursor;
            FrameRate fr = cmbFrameRate.SelectedItem as FrameRate;
            Resolution resolution = cmbResolution.SelectedItem as Resolution;
            try
            {

                //定位到开始点
                var v = _flyAniListItem.ViewPoints.FirstOrDefault()?.PointCameraState?.ToViewpoint();

                // A duration of 0 places the camera at the first keyframe immediately, so
                // recording starts from it.
                globeconrol.GlobeManipulator.FlyTo(v, 0);
                //控制器开始飞行
                animation = Animation.CreateAnimation(_flyAniListItem.ViewPoints, 1);

                globeconrol.GlobeManipulator.FlightPath = animation;
                animation.FlightCompletedEvent += FlightPath_FlightCompletedEvent;
                animation.FlightProgressEvent += Animation_FlightProgressEvent;
                globeconrol.GlobeManipulator.StartFlight();

                //计算码率
                double bitRate = resolution.W * resolution.H * 2.5;

                // Bit rate is pixels × 2.5; for example 1920 × 1080 × 2.5 = 5,184,000, which is
                // truncated to an int.
                globeconrol.Scene.StartRecordingVideo(path, fr.Value, (int)bitRate, true, false);
                isVideo = true;
            }
            catch (Exception ex)
            {
                RecordVideoOver();
                CoreTool.ShowMessage(ex.Message);
                return;
            }
        }

        /// <summary>
        /// BeginInvoke moves the bar update onto the UI thread; Ratio is multiplied by 100 for the
        /// 0–100 bar.
        /// </summary>
        private void Animation_FlightProgressEvent(DalnoLin.Data.ProgressEventArgs e)
        {
            optetx = "录制中";
            BeginInvoke(new MethodInvoker(() => 
            {
                progressBarControl.EditValue = e.Ratio * 100;
            }));
        }

        /// <summary>
        /// Ends the flight phase and starts the encoding phase. Removing the handler before adding
        /// it keeps a single VideoMakeProgressEvent subscription, whose progress this form then
        /// reports.
        /// </summary>
        private void FlightPath_FlightCompletedEvent(DalnoLin.Data.FlightCompletedEventArgs e)
        {
            if (animation != null)
            {
                animation.FlightProgressEvent -= Animation_FlightProgressEvent;
                animation.FlightCompletedEvent -= FlightPath_FlightCompletedEvent;
            }
            BeginInvoke(new MethodInvoker(() => { progressBarControl.EditValue = 100; }));
            globeconrol.Scene.VideoMakeProgressEvent -= Scene_VideoMakeProgressEvent;
            globeconrol.Scene.VideoMakeProgressEvent += Scene_VideoMakeProgressEvent;
            globeconrol.GlobeManipulator.StopFlight();
            globeconrol.Scene.StopRecordingVideo();
        }

        /// <summary>
        /// Clearing isVideo first means later ratio-1 events are ignored and the Close below skips
        /// the cancel prompt in FrmVideoRecording_FormClosing.
        /// </summary>
        private void Scene_VideoMakeProgressEvent(DalnoLin.Data.ProgressEventArgs e)
        {
            optetx = "视频生成中";

            BeginInvoke(new MethodInvoker(() =>
            {
                progressBarControl.EditValue = e.Ratio * 100;
                if (e.Ratio>=1 )
                {
                    if (isVideo)
                    {
                        isVideo = false;
                        globeconrol.Scene.VideoMakeProgressEvent -= Scene_VideoMakeProgressEvent;
                        globeconrol.GlobeManipulator.FlyTo(currentState, 0);
                        progressBarControl.EditValue = 100;

                        XtraMessageBox.Show(this, "录制成功！", "提示", MessageBoxButtons.OK);

                        //打开视频
                        ShowFileInExplorer(textEditImagePath.Text);
                        this.Close();

                    }
                }
            }));
        }

        /// <summary>
        /// Undoes the UI side of a run. A StopFlight failure is logged so the controls are still
        /// re-enabled; recording itself is left to the caller.
        /// </summary>
        private void RecordVideoOver()
        {
            if (animation != null)
            {
                animation.FlightProgressEvent -= Animation_FlightProgressEvent;
                animation.FlightCompletedEvent -= FlightPath_FlightCompletedEvent;
            }
            try
            {
                globeconrol.GlobeManipulator.StopFlight();
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
            animation = null;
            SetControlEnable(true);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Cancel and the read-only path box are not toggled, so Cancel stays usable during a run.
        /// </summary>
        private void SetControlEnable(bool flag)
        {
            simpleButtonOK.Enabled = flag;
            cmbFrameRate.Enabled = flag;
            cmbResolution.Enabled = flag;
            buttonImagePath.Enabled = flag;
        }


        /// <summary>
        /// Only prompts while a run is active. The Yes result unhooks encoding progress, stops the
        /// flight, cancels recording and restores the saved camera; any other answer keeps the form
        /// open.
        /// </summary>
        private void FrmVideoRecording_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isVideo)
            {
                XtraMessageBoxArgs xma = MessageArgs.GetYesCancel(this, "提示", "当前高清视频正在生成中，是否取消？", MessageBoxIcon.None, "取消", "继续");
                DialogResult dialogResult = XtraMessageBox.Show(xma);
                if (dialogResult == DialogResult.Yes)
                {
                    globeconrol.Scene.VideoMakeProgressEvent -= Scene_VideoMakeProgressEvent;
                    RecordVideoOver();
                    globeconrol.Scene.CancelRecordingVideo();
                    globeconrol.GlobeManipulator.FlyTo(currentState, 0);
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Polls once a second for the file to appear and deletes it when it does. Misses are
        /// counted: the 61st miss gives count 61 &gt; 60 and stops, after 60 one-second waits.
        /// </summary>
        private async Task DeleteVideoFile(string path)
        {
            int count = 0;
            while (true)
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                    break;
                }
                else
                {
                    count++;
                    if (count > 60)
                    {
                        break;
                    }
                    await Task.Delay(1000);
                }
            }
        }

        /// <summary>
        /// "/select," opens Explorer with the file highlighted; without the file, only its
        /// directory is opened. Failures are logged, not shown.
        /// </summary>
        private void ShowFileInExplorer(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    // 使用explorer.exe的/select参数打开并选中文件
                    System.Diagnostics.Process.Start("explorer.exe", $"/select,\"{filePath}\"");
                }
                else
                {
                    // 如果文件不存在，只打开所在目录
                    System.Diagnostics.Process.Start("explorer.exe", Path.GetDirectoryName(filePath) ?? "");
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Removes the login-state subscription added in FrmOutputHighPic_Load.
        /// </summary>
        private void FrmOutputHighPic_FormClosing(object sender, FormClosingEventArgs e)
        {
            VelviVio.Instance.MainForm.Authority.LoginStateChanged -= MainForm_AfterLoginOrRegisterLicEvent;
        }

        /// <summary>
        /// Example: EditValue 42.5 with optetx "录制中" shows "录制中 42.50%". Values that do not parse
        /// as double keep the default text.
        /// </summary>
        private void progressBarControl_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
           if(double.TryParse(e.Value?.ToString(), out double v))
                e.DisplayText = $"{optetx} {v:0.00}%";
        }

        /// <summary>
        /// Combo item; ToString gives the text shown in the frame rate list.
        /// </summary>
        class FrameRate
        {
            public int Value { get; set; }
            public override string ToString()
            {
                return Value.ToString();
            }
        }
        /// <summary>
        /// Combo item; Name is both the displayed text and the key
        /// CmbResolution_SelectedIndexChanged compares against "全屏".
        /// </summary>
        class Resolution
        {
            public string Name { get; set; }
            public int W { get; set; }
            public int H { get; set; }
            public override string ToString()
            {
                return Name;
            }
        }

    }
}
