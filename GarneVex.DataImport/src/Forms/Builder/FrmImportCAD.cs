/*
 * Converts a chosen DWG or DXF drawing into a .lcad file in the same folder, then offers to load
 * the output into the 3D globe. A radio group picks the coordinate source: index 0 uses an
 * embedded coordinate-system panel and index 1 uses a quick-registration panel driven by control
 * points. On OK the chosen settings are saved as a .cfg file beside the drawing, and a later load
 * of the same drawing reads that file back. The conversion then runs on a worker task, and its
 * progress, error and success events are marshalled back to the UI thread. The isEscapeUIThread
 * flag is false from the OK click until the run succeeds, fails or the form closes, and the
 * closing prompt depends on it.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Threading;
using System;
using System.IO;
using System.Collections.Generic;
using GarneVex.PluginCommon.UserControl.CoordinateControl;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using DalnoLin.DataProcessingBuilder.Class.TxDataProcessing;
using GarneVex.CommonTools.Xml;
using GarneVex.DataProcessingBuilder;

namespace GarneVex.DataImport.Forms.Builder
{
    public class FrmImportCAD : GarneVex.Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// Both coordinate controls are created in the constructor and docked into designer group
        /// panels that share one location, so radioGroupProjectType decides which of them is
        /// visible.
        /// </summary>
        Control_CoordinateSystemSetting2 coordSetControl;
        Control_QuickCoordinateSetting quickCoordSetControl;
        /// <summary>
        /// Source drawing; it also decides the .cfg and .lcad paths, since only the extension is
        /// swapped.
        /// </summary>
        private string currentCadFilePath = "";
        private ITxNode parentNode = null;
        private System.ComponentModel.IContainer components = null;

        public List<string> FilePath { get; set; }

        public string Extension { get { return ".dwg"; } }

        public bool IsCanDeal { get { return true; } }

        private string startTimeStamp;

        /// <summary>
        /// Read afresh from the workspace manager on every access; loadCadCoordinateSystem uses it
        /// as the fallback when the drawing has no .cfg file.
        /// </summary>
        GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateInfo currentCoordInfo
        {
            get
            {
                return VelviVio.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the group panels the coordinate
        /// controls are added to; cadFilePath defaults to empty when the caller has no file yet.
        /// </summary>
        public FrmImportCAD(ITxNode _parentNode, string cadFilePath = "")
        {
            InitializeComponent();
            this.LookAndFeel.UseDefaultLookAndFeel = true;
            this.FormClosing += FrmImportCAD2_FormClosing;

            parentNode = _parentNode;
            currentCadFilePath = cadFilePath;

            coordSetControl = new Control_CoordinateSystemSetting2();
            coordSetControl.Dock = DockStyle.Fill;
            // The panel reports a height change when its parameter mode switches, and the form
            // resizes to match.
            coordSetControl.AfterParamConvertTypeChanged += CoordSetControl_AfterParamConvertTypeChanged;
            groupControlCustom.Controls.Add(coordSetControl);

            quickCoordSetControl = new Control_QuickCoordinateSetting(null);
            quickCoordSetControl.Dock = DockStyle.Fill;
            groupControlFastRegister.Controls.Add(quickCoordSetControl);

        }

        private void CoordSetControl_AfterParamConvertTypeChanged(object sender, AfterParamConvertTypeChangedEventArgs e)
        {
            // The sign depends on the mode, e.g. deltaHeight 40 with isParam4 true shrinks the
            // form by 40, and with isParam4 false grows it by 40.
            this.Height += e.isParam4 ? -e.deltaHeight : e.deltaHeight;
        }

        private void progressBarControl1_VisibleChanged(object sender, EventArgs e)
        {
           
        }


        private void FrmCoordSetting_Load(object sender, EventArgs e)
        {
            progressBarControl1.VisibleChanged += progressBarControl1_VisibleChanged;
            // The percentage bar stays hidden until the first positive progress value, and
            // UpdateProgress(int) makes it visible then.
            progressBarControl1.Visible = false;
            // Setting index 0 raises radioGroupProjectType_SelectedIndexChanged, which shows the
            // custom panel before any coordinate data is loaded into it.
            radioGroupProjectType.SelectedIndex = 0;
            loadCadCoordinateSystem(currentCadFilePath);

            // A window handle must exist before the worker thread calls BeginInvoke on this form,
            // so it is forced here if the form has none yet.
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }

            // Passes ee, which reports the drawing's size and MD5, to the usage manager when that
            // manager exists.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(ee);

        }


        private void loadCadCoordinateSystem(string filePath)
        {
            labelControlCadFilePath.Text = filePath;

            // For example a.dwg maps to a.cfg; this is the file that simpleButtonOk_Click writes
            // for either mode.
            var cfgFile = Path.ChangeExtension(filePath, ".cfg");
            if (File.Exists(cfgFile))
            {
                radioGroupProjectType.SelectedIndex = 0;
                // When the XML reads back as null, the panel keeps whatever it already shows.
                var coordinateInfo = XmlHelper.ReadXml< DataProcessingBuilder.CoordinateSystem.CoordinateInfo > (cfgFile);
                if (coordinateInfo != null)
                    coordSetControl.InitControls(coordinateInfo.ToSQLCoordinateData(), false);
            }
            else
            {
                // The workspace coordinate system is used only when both its projection and its
                // ellipsoid transform parameters are set; otherwise the panel is left untouched.
                if (currentCoordInfo.Project != null && currentCoordInfo.EllipsoidTransParam != null)
                {
                    radioGroupProjectType.SelectedIndex = 0;
                    coordSetControl.InitControls(currentCoordInfo.ToSQLCoordinateData(), false);
                }
                    
            }
        }

        private void simpleButtonSelectCadFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // DXF files are accepted here even though Extension reports only .dwg.
            openFileDialog.Filter = "*.dwg;*.dxf|*.dwg;*.dxf";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                currentCadFilePath = openFileDialog.FileName;
                // Picking a new file reloads the coordinate panel from that file's .cfg or from
                // the workspace default.
                loadCadCoordinateSystem(currentCadFilePath);
            }
        }

        private void radioGroupProjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the custom configuration and index 1 is quick registration; the designer
            // item values are 0 and 2, but only SelectedIndex is read.
            groupControlCustom.Visible = radioGroupProjectType.SelectedIndex == 0;
            groupControlFastRegister.Visible = radioGroupProjectType.SelectedIndex == 1;
        }


        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // Milliseconds since the Unix epoch in UTC; the success handler sends this as the
            // start time next to its own end time.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            startTimeStamp = ts.TotalMilliseconds.ToString();

            // Validation returns before the OK button is disabled, so the user can fix the input
            // and press OK again.
            if (radioGroupProjectType.SelectedIndex == 0)
            {
                if (coordSetControl.CurrentCoordinateInfo == null)
                {
                    XtraMessageBox.Show("请先设置坐标系！", "提示");
                    return;
                }
            }
            else if (radioGroupProjectType.SelectedIndex == 1)
            {
                if (!quickCoordSetControl.CheckControlPoints())
                    return;
            }

            simpleButtonOk.Enabled = false;
            progressBarControl1.Show();
            // The old .cfg is deleted and rewritten in both modes, so the next open of this
            // drawing preloads the saved settings into the custom panel.
            var cfgFile = Path.ChangeExtension(currentCadFilePath, ".cfg");

            if(radioGroupProjectType.SelectedIndex == 0)
            {
                if (File.Exists(cfgFile))
                    File.Delete(cfgFile);
                XmlHelper.WriteXml(coordSetControl.CurrentCoordinateInfo, cfgFile);
            }
            else if (radioGroupProjectType.SelectedIndex == 1)
            {
                if (File.Exists(cfgFile))
                    File.Delete(cfgFile);
                XmlHelper.WriteXml(quickCoordSetControl.ToCoordinateInfo(), cfgFile);
            }


            // The marquee bar covers the time before the converter reports its first positive
            // step.
            progressBarLoadCtrl.Visible = true;
            progressBarControl1.Visible = false;
            progressBarControl1.Properties.PercentView = true;
            progressBarControl1.Properties.ShowTitle = true;
            progressBarControl1.Position = 0;

            // Runs off the UI thread; the flag cleared afterwards marks a conversion as running,
            // which makes FrmImportCAD2_FormClosing ask for confirmation.
            System.Threading.Tasks.Task.Run(Excute);
            CurrentSingleStep = 0;
            isEscapeUIThread = false;
        }

        /// <summary>
        /// 循环刷新进度条
        /// </summary>
        private void UpdateProgress()
        {
            // Loops until the flag is set, pushing the latest CurrentSingleStep to the UI thread
            // through a blocking Invoke; a disposed form is skipped but the loop keeps going.
            while (!isEscapeUIThread)
            {
                if (!this.IsDisposed)
                    this.Invoke(new Action<int>(UpdateProgress), CurrentSingleStep);
            }
        }

        /// <summary>
        /// 引发进度条显示
        /// <param name="progress">处理进度</param>
        /// </summary>
        private void UpdateProgress(int progress)
        {
            // Progress that arrives after the run has ended, or after the bar is disposed, is
            // dropped.
            if (isEscapeUIThread)
                return;

            if (progressBarControl1.IsDisposed)
                return; 

            progressBarControl1.BeginInvoke(new Action(() =>
            {
                // Zero is ignored; the first positive value swaps the marquee for the percentage
                // bar, e.g. 5 at Position 0 swaps and shows 5, and a later 12 only updates the
                // value.
                if (progress > 0)
                {
                    if (progressBarControl1.Position == 0)
                    {
                        progressBarControl1.Visible = true;
                        progressBarLoadCtrl.Visible = false;
                    }
                    if (!progressBarControl1.IsDisposed)
                        progressBarControl1.EditValue = progress;
                }
            }));
        }

        /// <summary>
        /// Runs on the worker task started by simpleButtonOk_Click; spinAngle is hidden, so its
        /// designer default of 2 is passed unless code changes it.
        /// </summary>
        public void Excute()
        {
            try
            {
                // Source and output come from the file shown in this dialog. For example,
                // C:\d\a.dwg writes C:\d\a.lcad.
                string outputFile = Path.ChangeExtension(currentCadFilePath, ".lcad");
                dataProcessing = new TxVectorToLcadBuild(currentCadFilePath, outputFile, (double)spinAngle.Value);
                // Handlers are attached before Start so that events raised during the run reach
                // this form.
                dataProcessing.SuccessEventHandler += DataProcessing_successEventHandler;
                dataProcessing.ProcessBarEventHandler += DataProcessing_processBarEventHandler;
                dataProcessing.ErrorEventHandler += DataProcessing_errorEventHandler;
                // Exceptions thrown while setting up or starting the conversion are logged, shown,
                // and the form returns to its idle state.
                dataProcessing.Start();
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error("数据导入处理失败", ex);
                this.BeginInvoke(new Action(() =>
                {
                    // Setting the flag lets the form close without the in-progress prompt.
                    isEscapeUIThread = true;
                    XtraMessageBox.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    simpleButtonOk.Enabled = true;
                    progressBarLoadCtrl.Visible = false;
                    progressBarControl1.Position = 0;
                }));
            }
        }



        #region 点转换事件函数

        /// <summary>
        /// 事件处理失败，弹出错误信息
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件触发内容</param>
        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            // The fallback text is only used for the log; the message box shows e.ErrorInfo as it
            // is.
            string error = string.IsNullOrEmpty(e.ErrorInfo) ? "数据导入处理失败" : e.ErrorInfo;
            if (e.Exception != null)
                VelviVio.Instance.LogManager.Logger.Error(error, e.Exception);
            else
                VelviVio.Instance.LogManager.Logger.Error(error);

            // The UI is reset only when the event arrives off the UI thread; if it is raised on
            // the UI thread, the error is only logged.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    // The first terminal event sets the flag and aborts uiThread if one was
                    // assigned.
                    if (!isEscapeUIThread)
                    {
                        isEscapeUIThread = true;
                        uiThread?.Abort();
                    }
                    XtraMessageBox.Show(this, e.ErrorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    simpleButtonOk.Enabled = true;
                    progressBarControl1.Position = 0;
                }));
            }
        }

        /// <summary>
        /// 进度条事件处理
        /// </summary>
        /// <param name="sender">进度条事件发送者</param>
        /// <param name="e">进度条事件处理</param>
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            // Stored so that the polling UpdateProgress loop can read the latest value as well.
            CurrentSingleStep = e.CurrentSingleStep;
            UpdateProgress(CurrentSingleStep);
        }

        /// <summary>
        /// 处理事件完成后弹出是否加载
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件触发内容</param>
        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            // All UI work is marshalled, since the converter raises this event from its own
            // thread.
            this.BeginInvoke(new Action(() =>
            {
                if (!isEscapeUIThread)
                {
                    isEscapeUIThread = true;
                    uiThread?.Abort();
                }

                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
                    Dictionary<string, string> opers = new Dictionary<string, string>();
                    opers.Add("projectId", VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
                    opers.Add("startTimeStamp", startTimeStamp);
                    // transMode is the radio index, 0 for custom and 1 for quick registration.
                    opers.Add("transMode", radioGroupProjectType.SelectedIndex.ToString());
                    opers.Add("endTimeStamp", ts.TotalMilliseconds.ToString());
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5007, false, opers);
                });

                if (XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Each output path from the converter is added under parentNode, unless the
                    // globe already has a layer for it, in which case a notice is shown and the
                    // path is skipped.
                    for (int i = 0; i < e.FilePath.Count; i++)
                    {
                        if (VelviVio.Instance.MainForm.GlobeControl.IsLayerExist(e.FilePath[i]))
                        {
                            XtraMessageBox.Show(this, e.FilePath[i] + "图层已加载", "提示");
                            continue;
                        }
                        else
                        {
                            var treeNode = VelviVio.Instance.MainForm.GlobeControl.AddData(e.FilePath[i], parentNode);
                            // A returned node is located in the scene; a null node is skipped.
                            treeNode?.Location();
                        }
                    }
 
                }
                // The flag is already set here, so the close below skips the confirmation prompt.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }));
        }
        #endregion

        /// <summary>
        /// Created for each run in Excute, then escaped, disposed and cleared whenever the form
        /// closes.
        /// </summary>
        DalnoLin.DataProcessingBuilder.Class.TxDataProcessing.TxVectorToLcadBuild dataProcessing;


        /// <summary>
        /// 窗体关闭弹出提示事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件触发内容</param>
        private void FrmImportCAD2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag starts true, so closing before any OK click, or after a finished or failed
            // run, never prompts.
            if (!isEscapeUIThread)
            {
                if (this.DialogResult != DialogResult.OK)
                {
                    DialogResult result = XtraMessageBox.Show("当前正在进行数据转换，确定要退出吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result != DialogResult.OK)
                    {
                        // Cancelling the prompt keeps the form open and the conversion running.
                        e.Cancel = true;
                        return;
                    }
                }

                isEscapeUIThread = true;
                uiThread?.Abort();
            }

            // This cleanup runs on every close, including when no conversion was ever started,
            // because dataProcessing is null-checked.
            dataProcessing?.Escape();
            dataProcessing?.Dispose();
            dataProcessing = null;
            quickCoordSetControl.ClearFeatures();
            quickCoordSetControl.ClearGlobeEvent();
        }

        private int CurrentSingleStep = 0;
        /// <summary>
        /// True means no conversion is running; it is cleared only in simpleButtonOk_Click.
        /// </summary>
        private bool isEscapeUIThread = true;
        /// <summary>
        /// Only ever null-checked and aborted in the shown code.
        /// </summary>
        private System.Threading.Thread uiThread = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The custom, local database and quick-registration panels share the point (21, 100);
        /// spinAngle and its labels are hidden, with a default of 2 and a maximum of 360.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControlCustom = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.groupControlLocalDB = new DevExpress.XtraEditors.GroupControl();
            this.groupControlFastRegister = new DevExpress.XtraEditors.GroupControl();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControlCadFilePath = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonSelectCadFile = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupProjectType = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinAngle = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.progressBarLoadCtrl = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLocalDB)).BeginInit();
            this.groupControlLocalDB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFastRegister)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupProjectType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinAngle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadCtrl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlCustom
            // 
            this.groupControlCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlCustom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlCustom.Location = new System.Drawing.Point(21, 100);
            this.groupControlCustom.Name = "groupControlCustom";
            this.groupControlCustom.ShowCaption = false;
            this.groupControlCustom.Size = new System.Drawing.Size(524, 464);
            this.groupControlCustom.TabIndex = 38;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 24);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(336, 14);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "指定投影模式可以选择预设的地理坐标系统方案来精准导入数据";
            // 
            // groupControl4
            // 
            this.groupControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl4.Location = new System.Drawing.Point(22, 52);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.ShowCaption = false;
            this.groupControl4.Size = new System.Drawing.Size(481, 333);
            this.groupControl4.TabIndex = 33;
            // 
            // groupControlLocalDB
            // 
            this.groupControlLocalDB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlLocalDB.Controls.Add(this.groupControl4);
            this.groupControlLocalDB.Controls.Add(this.labelControl1);
            this.groupControlLocalDB.Location = new System.Drawing.Point(21, 100);
            this.groupControlLocalDB.LookAndFeel.SkinName = "Office 2013 Light Gray";
            this.groupControlLocalDB.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControlLocalDB.Name = "groupControlLocalDB";
            this.groupControlLocalDB.Size = new System.Drawing.Size(524, 464);
            this.groupControlLocalDB.TabIndex = 36;
            this.groupControlLocalDB.Text = "坐标系信息";
            // 
            // groupControlFastRegister
            // 
            this.groupControlFastRegister.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlFastRegister.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlFastRegister.Location = new System.Drawing.Point(21, 100);
            this.groupControlFastRegister.Name = "groupControlFastRegister";
            this.groupControlFastRegister.Size = new System.Drawing.Size(524, 481);
            this.groupControlFastRegister.TabIndex = 34;
            this.groupControlFastRegister.Text = "快速配准";
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButtonOk.Location = new System.Drawing.Point(409, 601);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(64, 24);
            this.simpleButtonOk.TabIndex = 31;
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.groupControl2.Location = new System.Drawing.Point(-1, 590);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(565, 1);
            this.groupControl2.TabIndex = 32;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButtonCancel.Location = new System.Drawing.Point(481, 601);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(64, 24);
            this.simpleButtonCancel.TabIndex = 33;
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(21, 605);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(360, 16);
            this.progressBarControl1.TabIndex = 35;
            // 
            // labelControlCadFilePath
            // 
            this.labelControlCadFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlCadFilePath.AutoEllipsis = true;
            this.labelControlCadFilePath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlCadFilePath.Location = new System.Drawing.Point(100, 28);
            this.labelControlCadFilePath.Name = "labelControlCadFilePath";
            this.labelControlCadFilePath.Size = new System.Drawing.Size(320, 20);
            this.labelControlCadFilePath.TabIndex = 4;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(29, 28);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(60, 14);
            this.labelControl14.TabIndex = 2;
            this.labelControl14.Text = "数据路径：";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(17, 57);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(72, 14);
            this.labelControl15.TabIndex = 9;
            this.labelControl15.Text = "坐标系来源：";
            // 
            // simpleButtonSelectCadFile
            // 
            this.simpleButtonSelectCadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonSelectCadFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButtonSelectCadFile.Location = new System.Drawing.Point(440, 26);
            this.simpleButtonSelectCadFile.Name = "simpleButtonSelectCadFile";
            this.simpleButtonSelectCadFile.Size = new System.Drawing.Size(65, 25);
            this.simpleButtonSelectCadFile.TabIndex = 34;
            this.simpleButtonSelectCadFile.Text = "选择";
            this.simpleButtonSelectCadFile.Click += new System.EventHandler(this.simpleButtonSelectCadFile_Click);
            // 
            // radioGroupProjectType
            // 
            this.radioGroupProjectType.Location = new System.Drawing.Point(92, 54);
            this.radioGroupProjectType.Name = "radioGroupProjectType";
            this.radioGroupProjectType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupProjectType.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupProjectType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupProjectType.Properties.ColumnIndent = 20;
            this.radioGroupProjectType.Properties.Columns = 3;
            this.radioGroupProjectType.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Left;
            this.radioGroupProjectType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "自定义配置"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "坐标系未知，快速配准")});
            this.radioGroupProjectType.Size = new System.Drawing.Size(249, 30);
            this.radioGroupProjectType.TabIndex = 35;
            this.radioGroupProjectType.SelectedIndexChanged += new System.EventHandler(this.radioGroupProjectType_SelectedIndexChanged);
            // 
            // groupControl3
            // 
            this.groupControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl3.Controls.Add(this.labelControl3);
            this.groupControl3.Controls.Add(this.spinAngle);
            this.groupControl3.Controls.Add(this.labelControl2);
            this.groupControl3.Controls.Add(this.radioGroupProjectType);
            this.groupControl3.Controls.Add(this.simpleButtonSelectCadFile);
            this.groupControl3.Controls.Add(this.labelControl15);
            this.groupControl3.Controls.Add(this.labelControl14);
            this.groupControl3.Controls.Add(this.labelControlCadFilePath);
            this.groupControl3.GroupStyle = DevExpress.Utils.GroupStyle.LightOffice;
            this.groupControl3.Location = new System.Drawing.Point(21, 5);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(523, 90);
            this.groupControl3.TabIndex = 34;
            this.groupControl3.Text = "数据信息";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(165, 58);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(345, 14);
            this.labelControl3.TabIndex = 38;
            this.labelControl3.Text = "度 （注：0.5~10度之间，数值越小转换结果体积越大，越精确）";
            this.labelControl3.Visible = false;
            // 
            // spinAngle
            // 
            this.spinAngle.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinAngle.Location = new System.Drawing.Point(92, 55);
            this.spinAngle.Name = "spinAngle";
            this.spinAngle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinAngle.Properties.MaskSettings.Set("mask", "");
            this.spinAngle.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinAngle.Size = new System.Drawing.Size(65, 20);
            this.spinAngle.TabIndex = 37;
            this.spinAngle.Visible = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(29, 57);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 36;
            this.labelControl2.Text = "曲线采样：";
            this.labelControl2.Visible = false;
            // 
            // progressBarLoadCtrl
            // 
            this.progressBarLoadCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarLoadCtrl.EditValue = 0;
            this.progressBarLoadCtrl.Location = new System.Drawing.Point(31, 605);
            this.progressBarLoadCtrl.Name = "progressBarLoadCtrl";
            this.progressBarLoadCtrl.Size = new System.Drawing.Size(360, 16);
            this.progressBarLoadCtrl.TabIndex = 39;
            this.progressBarLoadCtrl.Visible = false;
            // 
            // FrmImportCAD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(564, 633);
            this.Controls.Add(this.groupControlFastRegister);
            this.Controls.Add(this.groupControlCustom);
            this.Controls.Add(this.groupControlLocalDB);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.progressBarLoadCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmImportCAD";
            this.PointLocation = new System.Drawing.Point(15, -38);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CAD数据导入";
            this.Load += new System.EventHandler(this.FrmCoordSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLocalDB)).EndInit();
            this.groupControlLocalDB.ResumeLayout(false);
            this.groupControlLocalDB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFastRegister)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupProjectType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinAngle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadCtrl.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-created controls, assigned in InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupControlCustom;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.GroupControl groupControlLocalDB;
        private DevExpress.XtraEditors.GroupControl groupControlFastRegister;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControlCadFilePath;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectCadFile;
        private DevExpress.XtraEditors.RadioGroup radioGroupProjectType;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinAngle;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBarLoadCtrl;

        /// <summary>
        /// Collects the project id, file extension, byte length and MD5 of currentCadFilePath, then
        /// hands them to the usage manager; FrmCoordSetting_Load passes it to CatchBuriedException.
        /// </summary>
        private void ee()
        {
            Dictionary<string, string> opers = new Dictionary<string, string>();
            opers.Add("projectId", VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID.ToString());
            opers.Add("cadFormat", Path.GetExtension(currentCadFilePath));
            opers.Add("fileSize", new FileInfo(currentCadFilePath)?.Length.ToString());
            opers.Add("fileMD5", GarneVex.CommonTools.FileHelper.GetMD5HashFromFile(currentCadFilePath));
            VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5006, false, opers);
        }
    }
}
