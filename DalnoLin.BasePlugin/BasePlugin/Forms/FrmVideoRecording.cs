/*
 * Records a globe fly-through animation to an MP4 file. On load the dialog fills in a default
 * output path, two resolution choices and four frame-rate choices, and shows or hides a VIP panel
 * depending on an authority entry. OK jumps to the first viewpoint, plays a new animation page and
 * starts recording. AnimationPlayEvent then drives the progress bar until play reaches 100%, when
 * recording is stopped on a background task and GenVideoProgressEvent reports encoding progress.
 * At 100% encoding the saved camera state is restored, the file is revealed and the form closes;
 * closing or cancelling while the globe reports recording asks for confirmation first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Controls;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    public class FrmVideoRecording : XtraFormBase
    {
        private GSOGlobeControl globeconrol;
        private IFormMain _mainForm;

        private FlyAniListItem _flyAniListItem;

        /// <summary>
        /// Phase text shown in front of the percentage by progressBarControl_CustomDisplayText; set
        /// by the play and encoding handlers.
        /// </summary>
        private string optetx = "";
        /// <summary>
        /// Camera state captured at construction, before recording moves the camera; restored after
        /// a successful encode or a confirmed cancel.
        /// </summary>
        private GSOCameraState currentState;
        public FrmVideoRecording(IFormMain mainForm, FlyAniListItem flyAniListItem)
        {
            InitializeComponent();
            globeconrol = mainForm.GlobeControl;
            _flyAniListItem = flyAniListItem;
            _mainForm = mainForm;
            FormClosing += FrmVideoRecording_FormClosing;
            FormClosed += FrmVideoRecording_FormClosed;
            currentState = globeconrol.Globe.CameraState;
        }

        /// <summary>
        /// Undoes event subscriptions and the full-screen mode that
        /// CmbResolution_SelectedIndexChanged may have switched on, re-enabling the full-screen
        /// form it disabled.
        /// </summary>
        private void FrmVideoRecording_FormClosed(object sender, FormClosedEventArgs e)
        {
            globeconrol.AnimationPlayEvent -= Globeconrol_AnimationPlayEvent;
            globeconrol.GenVideoProgressEvent -= Globeconrol_GenVideoProgressEvent;

            if (_mainForm.MainFormType == MainFormType.FullScreen)
            {
                _mainForm.MainFormType = MainFormType.Default;
                _mainForm.FormFullScreen.Enabled = true;
            }
        }

        private void FrmOutputHighPic_Load(object sender, EventArgs e)
        {
            progressBarControl.Visible = false;
            progressBarControl.Properties.Maximum = 100;
            var aniName = _flyAniListItem.Name;
            // A 14-character name is cut to its first 10 characters plus "...", so only the title
            // is shortened; the file name keeps the full name.
            if (aniName.Length > 10)
            {
                aniName = aniName.Substring(0, 10) + "...";
            }
            Text = "高清录制-" + aniName;
            // Default file is the workspace path's directory plus the animation name, a
            // yyyyMMddHHmmss timestamp and ".mp4".
            textEditImagePath.Text = textEditImagePath.Text = Path.Combine(
                Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath), _flyAniListItem.Name + DateTime.Now.ToString("yyyyMMddHHmmss") + ".mp4");
            SetTextLast();

            InitResolutionCmb();
            InitFrameRateCmb();

         
            // Called once with nulls to apply the current authority state now; the subscription
            // below covers later changes and is removed in FrmOutputHighPic_FormClosing.
            MainForm_AfterLoginOrRegisterLicEvent(null, null);
            GarneVex.Instance.MainForm.Authority.LoginStateChanged += MainForm_AfterLoginOrRegisterLicEvent;
            // Removed when play reaches 100% or in FormClosed.
            globeconrol.AnimationPlayEvent += Globeconrol_AnimationPlayEvent;
        }

        /// <summary>
        /// The VIP panel is shown only when the "VideoRecordingAuth" entry is true and its method
        /// returns a Control, which then fills the panel; in every other case the panel is hidden
        /// and the form shrinks.
        /// </summary>
        private void MainForm_AfterLoginOrRegisterLicEvent(object sender, EventArgs e)
        {
            var fd = GarneVex.Instance.MainForm.Authority.FindByKey("VideoRecordingAuth");
            if (fd.GetValueAsBool().Equals(true))
            {
                if (!(fd?.ExcuteMethodByMethodName("GetVipUserControl") is Control ctr))
                {
                    ResizeThis();
                    return;
                }

                panelControlVip.Visible = true;
                ctr.Dock = DockStyle.Fill;
                panelControlVip.Controls.Add(ctr);
            }
            else
            {
                ResizeThis();
            }
        }

        /// <summary>
        /// Hides the panel and takes its height off the form, e.g. the designer's 36-pixel panel
        /// shortens the form by 36 pixels.
        /// </summary>
        private void ResizeThis()
        {
            panelControlVip.Visible = false;
            Size = new System.Drawing.Size(Size.Width, Size.Height - panelControlVip.Height);
        }

        /// <summary>
        /// The path box is read-only and narrower than most paths, so the caret is moved to the end
        /// to keep the file name visible.
        /// </summary>
        private void SetTextLast()
        {
            textEditImagePath.SelectionStart = textEditImagePath.Text.Length;
            textEditImagePath.SelectionLength = 0;
            textEditImagePath.ScrollToCaret();
        }

        private void InitFrameRateCmb()
        {
            var list = new List<FrameRate>()
            {
                new FrameRate(){Value = 25 }, new FrameRate(){Value = 30 }, new FrameRate(){Value = 50}, new FrameRate(){Value = 60 }
            };
            foreach (var item in list)
            {
                cmbFrameRate.Properties.Items.Add(item);
            }

            // Index 1 selects 30 fps as the default.
            cmbFrameRate.SelectedIndex = 1;
        }

        /// <summary>
        /// "当前窗口" takes the globe control's current pixel size and "全屏" the primary screen bounds;
        /// the handler compares the name "全屏", so the two strings must match.
        /// </summary>
        private void InitResolutionCmb()
        {
            System.Windows.Forms.Screen primaryScreen = System.Windows.Forms.Screen.PrimaryScreen;
            var list = new List<Resolution>()
            {
                new Resolution(){ Name="当前窗口", W=globeconrol.Width, H=globeconrol.Height },
                new Resolution(){ Name="全屏", W=primaryScreen.Bounds.Width, H=primaryScreen.Bounds.Height },
            };

            foreach (var item in list)
            {
                cmbResolution.Properties.Items.Add(item);
            }
            // Subscribed before SelectedIndex is set so selecting index 0 fills txtW/txtH straight
            // away.
            cmbResolution.SelectedIndexChanged += CmbResolution_SelectedIndexChanged;
            cmbResolution.SelectedIndex = 0;
        }

        /// <summary>
        /// Full screen switches the main form to full-screen mode, makes its full-screen form this
        /// dialog's owner so the dialog stays above it, and disables that form; any other choice
        /// returns to default mode.
        /// </summary>
        private void CmbResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            var resolution = cmbResolution.SelectedItem as Resolution;
            txtH.Text = resolution.H.ToString();
            txtW.Text = resolution.W.ToString();
            if (resolution.Name == "全屏")
            {
                _mainForm.MainFormType = MainFormType.FullScreen;
                Owner = _mainForm.FormFullScreen;
                _mainForm.FormFullScreen.Enabled = false;
                BringToFront();
            }
            else
            {
                _mainForm.MainFormType = MainFormType.Default;
                if (_mainForm.FormFullScreen != null) _mainForm.FormFullScreen.Enabled = true;
                BringToFront();
            }
        }

        private void buttonImagePath_Click(object sender, EventArgs e)
        {
            var selectFilePath = textEditImagePath.Text;
            var dlg = new SaveFileDialog();
            dlg.InitialDirectory = Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath);
            dlg.Filter = "视频(*.MP4)|*.MP4";
            // Proposes the current file name, or a bare timestamp if the box holds no file name.
            dlg.FileName = string.IsNullOrWhiteSpace(Path.GetFileName(selectFilePath)) ? DateTime.Now.ToString("yyyyMMddHHmmss") : Path.GetFileName(selectFilePath);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textEditImagePath.Text = dlg.FileName;
                SetTextLast();
            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            var path = textEditImagePath.Text;
            if (string.IsNullOrWhiteSpace(path))
            {
                XtraMessageBox.Show("请选择出图路径!");
                return;
            }

            progressBarControl.Visible = true;
            progressBarControl.EditValue = 0;
            // Inputs stay disabled until RecordVideoOver runs on failure or cancel; on success the
            // form simply closes.
            SetControlEnable(false);
            Cursor = Cursors.WaitCursor;
            var frameRate = cmbFrameRate.SelectedItem as FrameRate;
            var resolution = cmbResolution.SelectedItem as Resolution;
            try
            {
                
                // With no viewpoints this passes null to JumpToCameraState.
                globeconrol.Globe.JumpToCameraState(_flyAniListItem.ViewPoints.FirstOrDefault()?.PointCameraState);
                var aniPage = Classes.Animation.CreateAnimationOut(_flyAniListItem.ViewPoints,1);
                // Existing pages are cleared so the recorded play contains only this animation.
                globeconrol.Globe.AnimationPages.RemoveAll();
                animation = globeconrol.Globe.AnimationPages.Add(aniPage);
                animation.Play();

                // Bitrate is 2.5 bits per pixel per... of the frame size, e.g. 1920 x 1080 gives
                // 5,184,000.
                double bitrate = resolution.W * resolution.H * 2.5;
                globeconrol.Globe.StartRecordVideo(path, resolution.W, resolution.H, frameRate.Value, (int)bitrate, true, false);
            }
            catch (Exception ex)
            {
                // Any failure while starting stops the animation and re-enables the inputs before
                // the message is shown.
                RecordVideoOver();
                XtraMessageBox.Show(ex.Message, "提示");
            }
           
        }

        /// <summary>
        /// Page being played; stopped when play completes or on cancel, and cleared by
        /// RecordVideoOver.
        /// </summary>
        private GSOAnimationPage animation;
        private void Globeconrol_AnimationPlayEvent(object sender, AnimationPlayEventArgs e)
        {
            optetx = "录制中";
            // PlayPercent is a 0–1 fraction, e.g. 0.42 shows as 42.
            progressBarControl.EditValue = e.PlayPercent * 100.0;
            // The finish branch runs only when the event reports exactly 1.0.
            if (e.PlayPercent == 1.0)
            {
                if (globeconrol.Globe.IsVideoRecording())
                {
                    try
                    {
                        animation?.Stop();
                    }
                    catch(Exception ex)
                    {
                        GarneVex.Instance.LogManager.Logger.Error(ex);
                    }
                    // Unsubscribing makes the finish branch run once; the bar is reset for the
                    // encoding phase and the encoding handler is attached before stopping so no
                    // progress report is missed.
                    globeconrol.AnimationPlayEvent -= Globeconrol_AnimationPlayEvent;
                    progressBarControl.EditValue = 0;
                    globeconrol.GenVideoProgressEvent += Globeconrol_GenVideoProgressEvent;
                    // StopRecordVideo runs on the thread pool to keep the UI thread free; the task
                    // is kept so the completion handler can wait for it.
                    recordStop = Task.Run(() =>
                    {
                        globeconrol.Globe.StopRecordVideo();
                    });
                }
            }
        }

        private Task recordStop;

        /// <summary>
        /// Encoding progress may arrive off the UI thread, so all control updates are marshalled
        /// through BeginInvoke.
        /// </summary>
        private void Globeconrol_GenVideoProgressEvent(object sender, GenVideoProgressEventArgs e)
        {
            optetx = "视频生成中";
            this.BeginInvoke(new MethodInvoker(() => 
            {
                progressBarControl.EditValue = e.Percent * 100.0;
                // On 1.0 the handler detaches itself, restores the camera, reports success and
                // reveals the file.
                if (e.Percent == 1.0)
                {
                    globeconrol.GenVideoProgressEvent -= Globeconrol_GenVideoProgressEvent;
                    globeconrol.Globe.JumpToCameraState(currentState);
                    progressBarControl.EditValue = 100;
                    XtraMessageBox.Show(this, "录制成功！", "nordelia", MessageBoxButtons.OK);
                    ShowFileInExplorer(textEditImagePath.Text);
                    // Blocks the UI thread until StopRecordVideo has returned, so the form closes
                    // only after recording has fully stopped.
                    recordStop.Wait();
                    Close();
                }
            }));

        }

        /// <summary>
        /// Shared cleanup for failure and cancel: stops the animation with errors only logged,
        /// drops it and re-enables the inputs; the progress bar stays visible.
        /// </summary>
        private void RecordVideoOver()
        {
            try
            {
                animation?.Stop();
            }
            catch(Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
            animation = null;
            SetControlEnable(true);
            Cursor = Cursors.Default;
        }

        private void SetControlEnable(bool flag)
        {
            simpleButtonOK.Enabled = flag;
            cmbFrameRate.Enabled = flag;
            cmbResolution.Enabled = flag;
            buttonImagePath.Enabled = flag;
        }

        /// <summary>
        /// While the globe reports recording, Yes ("取消") cancels recording and restores the camera;
        /// any other answer sets e.Cancel and keeps the form open.
        /// </summary>
        private void FrmVideoRecording_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (globeconrol.Globe.IsVideoRecording())
            {
                XtraMessageBoxArgs args = MessageArgs.GetYesCancel(this, "nordelia", "当前高清视频正在生成中，是否取消？", MessageBoxIcon.None, "取消", "继续");
                var result = XtraMessageBox.Show(args);
                if (result == DialogResult.Yes)
                {
                    RecordVideoOver();
                    // CancelRecordVideo is called only if the globe still reports recording after
                    // the animation is stopped.
                    if (globeconrol.Globe.IsVideoRecording())
                        globeconrol.Globe.CancelRecordVideo();
                    globeconrol.Globe.JumpToCameraState(currentState);
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Closes at once when idle; while recording it asks the same question as FormClosing, and
        /// on Yes cancels before Close, so FormClosing then finds no recording and does not prompt
        /// again.
        /// </summary>
        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            if (!globeconrol.Globe.IsVideoRecording())
            {
                Close();
            }
            else
            {
                XtraMessageBoxArgs args = MessageArgs.GetYesCancel(this, "nordelia", "当前高清视频正在生成中，是否取消？", MessageBoxIcon.None, "取消", "继续");
                var result = XtraMessageBox.Show(args);
                if (result == DialogResult.Yes)
                {
                    RecordVideoOver();
                    if (globeconrol.Globe.IsVideoRecording())
                        globeconrol.Globe.CancelRecordVideo();
                    globeconrol.Globe.JumpToCameraState(currentState);
                    Close();
                }
            }
        }

        /// <summary>
        /// Polls once a second for the file and deletes it as soon as it exists; gives up after 61
        /// checks, about 60 seconds.
        /// </summary>
        private async Task DeleteVideoFile(string path)
        {
            var count = 0;
            while (true)
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                    break;
                }
                count++;
                if (count > 60)
                {
                    break;
                }
                await Task.Delay(1000);
            }
        }

        /// <summary>
        /// Opens Explorer with the file selected when it exists, otherwise opens its directory;
        /// start failures are only logged.
        /// </summary>
        private void ShowFileInExplorer(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    Process.Start("explorer.exe", "/select,\"" + filePath + "\"");
                    return;
                }
                Process.Start("explorer.exe", Path.GetDirectoryName(filePath) ?? "");
            }
            catch(Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Removes the authority subscription added in FrmOutputHighPic_Load.
        /// </summary>
        private void FrmOutputHighPic_FormClosing(object sender, FormClosingEventArgs e)
        {
            GarneVex.Instance.MainForm.Authority.LoginStateChanged -= MainForm_AfterLoginOrRegisterLicEvent;
        }

        /// <summary>
        /// ToString makes the combo box show the bare number.
        /// </summary>
        private class FrameRate
        {
            public int Value { get; set; }

            public override string ToString()
            {
                return Value.ToString();
            }
        }
        /// <summary>
        /// The combo box shows Name; W and H are pixel sizes passed to StartRecordVideo.
        /// </summary>
        private class Resolution
        {
            public string Name { get; set; }
            public int W { get; set; }
            public int H { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// The value 42.5 with phase text "录制中" displays as "录制中 42.50%"; values that don't parse
        /// keep the default text.
        /// </summary>
        private void progressBarControl_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (double.TryParse(e.Value?.ToString(), out var val))
                e.DisplayText = optetx + " " + val.ToString("0.00") + "%";
        }

        void jp()
        {
            globeconrol.Globe.StopRecordVideo();
        }

        private System.ComponentModel.IContainer components = null;

        private LabelControl label3;
        private TextEdit textEditImagePath;
        private SimpleButton buttonImagePath;
        private ProgressBarControl progressBarControl;
        private LabelControl labelControl5;
        private PanelControl panelControlVip;
        private ComboBoxEdit cmbFrameRate;
        private SimpleButton simpleButtonCancel;
        private SimpleButton simpleButtonOK;
        private ComboBoxEdit cmbResolution;
        private LabelControl labelControl2;
        private TextEdit txtW;
        private TextEdit txtH;
        private LabelControl labelControl3;
        private LabelControl labelControl4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the path box is read-only and txtW/txtH are disabled, so the path
        /// changes only through the save dialog and the size only through cmbResolution; a second
        /// FormClosing handler is wired here beside the one added in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new LabelControl();
            this.textEditImagePath = new TextEdit();
            this.buttonImagePath = new SimpleButton();
            this.progressBarControl = new ProgressBarControl();
            this.labelControl5 = new LabelControl();
            this.panelControlVip = new PanelControl();
            this.cmbFrameRate = new ComboBoxEdit();
            this.simpleButtonCancel = new SimpleButton();
            this.simpleButtonOK = new SimpleButton();
            this.cmbResolution = new ComboBoxEdit();
            this.labelControl2 = new LabelControl();
            this.txtW = new TextEdit();
            this.txtH = new TextEdit();
            this.labelControl3 = new LabelControl();
            this.labelControl4 = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFrameRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbResolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtH.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 3;
            this.label3.Text = "输出路径：";
            // 
            // textEditImagePath
            // 
            this.textEditImagePath.Location = new System.Drawing.Point(76, 90);
            this.textEditImagePath.Name = "textEditImagePath";
            this.textEditImagePath.Properties.ReadOnly = true;
            this.textEditImagePath.Size = new System.Drawing.Size(246, 20);
            this.textEditImagePath.TabIndex = 500;
            // 
            // buttonImagePath
            // 
            this.buttonImagePath.Location = new System.Drawing.Point(335, 90);
            this.buttonImagePath.Name = "buttonImagePath";
            this.buttonImagePath.Size = new System.Drawing.Size(56, 24);
            this.buttonImagePath.TabIndex = 5;
            this.buttonImagePath.Text = "浏览";
            this.buttonImagePath.Click += new System.EventHandler(this.buttonImagePath_Click);
            // 
            // progressBarControl
            // 
            this.progressBarControl.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.progressBarControl.Location = new System.Drawing.Point(19, 169);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.PercentView = false;
            this.progressBarControl.Properties.ShowTitle = true;
            this.progressBarControl.Properties.Step = 1;
            this.progressBarControl.Size = new System.Drawing.Size(236, 18);
            this.progressBarControl.TabIndex = 14;
            this.progressBarControl.CustomDisplayText += new CustomDisplayTextEventHandler(this.progressBarControl_CustomDisplayText);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(33, 56);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(36, 14);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "帧率：";
            // 
            // panelControlVip
            // 
            this.panelControlVip.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.panelControlVip.BorderStyle = BorderStyles.NoBorder;
            this.panelControlVip.Location = new System.Drawing.Point(6, 122);
            this.panelControlVip.Name = "panelControlVip";
            this.panelControlVip.Size = new System.Drawing.Size(394, 36);
            this.panelControlVip.TabIndex = 44;
            // 
            // cmbFrameRate
            // 
            this.cmbFrameRate.Location = new System.Drawing.Point(76, 53);
            this.cmbFrameRate.Name = "cmbFrameRate";
            this.cmbFrameRate.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.cmbFrameRate.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cmbFrameRate.Size = new System.Drawing.Size(184, 20);
            this.cmbFrameRate.TabIndex = 2;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(335, 167);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonCancel.TabIndex = 41;
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButtonOK.Location = new System.Drawing.Point(273, 167);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonOK.TabIndex = 40;
            this.simpleButtonOK.Text = "确定";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // cmbResolution
            // 
            this.cmbResolution.Location = new System.Drawing.Point(76, 13);
            this.cmbResolution.Name = "cmbResolution";
            this.cmbResolution.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.cmbResolution.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cmbResolution.Size = new System.Drawing.Size(184, 20);
            this.cmbResolution.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(21, 16);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 46;
            this.labelControl2.Text = "分辨率：";
            // 
            // txtW
            // 
            this.txtW.Enabled = false;
            this.txtW.Location = new System.Drawing.Point(273, 13);
            this.txtW.Name = "txtW";
            this.txtW.Size = new System.Drawing.Size(48, 20);
            this.txtW.TabIndex = 48;
            // 
            // txtH
            // 
            this.txtH.Enabled = false;
            this.txtH.Location = new System.Drawing.Point(343, 13);
            this.txtH.Name = "txtH";
            this.txtH.Size = new System.Drawing.Size(48, 20);
            this.txtH.TabIndex = 49;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(328, 15);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(8, 16);
            this.labelControl3.TabIndex = 50;
            this.labelControl3.Text = "X";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(279, 57);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(108, 13);
            this.labelControl4.TabIndex = 51;
            this.labelControl4.Text = "选择30帧以上更流畅";
            // 
            // FrmVideoRecording
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(403, 200);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtH);
            this.Controls.Add(this.txtW);
            this.Controls.Add(this.cmbResolution);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.progressBarControl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbFrameRate);
            this.Controls.Add(this.textEditImagePath);
            this.Controls.Add(this.buttonImagePath);
            this.Controls.Add(this.panelControlVip);
            this.Controls.Add(this.labelControl5);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmVideoRecording";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "高清录制";
            this.FormClosing += new FormClosingEventHandler(this.FrmOutputHighPic_FormClosing);
            this.Load += new System.EventHandler(this.FrmOutputHighPic_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFrameRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbResolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtH.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
