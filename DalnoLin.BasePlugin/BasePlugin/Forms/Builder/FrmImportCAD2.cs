/*
 * Converts a chosen DWG or DXF drawing into an .lcad file beside it, after the user sets its
 * coordinate system either with custom projection parameters or by quick control-point
 * registration. When the form loads and when a file is picked, a .cfg file with the drawing's name
 * is read back to prefill the custom settings. On OK, the chosen settings overwrite that .cfg and
 * DataProcessing runs on a thread-pool task. Its progress, error and success events are passed to
 * the UI thread, and isEscapeUIThread marks that a run has ended or been abandoned. Success offers
 * to add the output layers to the globe and closes the dialog; any close that goes through tells
 * the processor to escape and clears the quick-registration control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.BasePlugin.UserControl;
using GarneVex.CommonTools.Xml;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;
using DalnoLin.BasePlugins.UserControl;
using GarneVex.CommonTools;
using DevExpress.XtraEditors;

namespace DalnoLin.BasePlugin.Forms.Builder
{
    public class FrmImportCAD2 : DalnoLin.Controls.FormBase.XtraFormBase
    {
        private Control_CoordinateSystemEntityLookUp coordLookupControl; //模板选择
        private Control_CoordinateSystemSetting2 coordSetControl; //投影参数
        private Control_QuickCoordinateSetting quickCoordSetControl; //快速坐标匹配

        /// <summary>
        /// Milliseconds since the Unix epoch, as text, taken when OK is clicked and sent with the
        /// success telemetry as the conversion's start time.
        /// </summary>
        private string startTimeStamp;

        /// <summary>
        /// Both the .cfg settings file and the .lcad output are found by swapping this path's
        /// extension, so a.dwg and a.dxf in one folder share a.cfg.
        /// </summary>
        private string currentCadFilePath = "";

        /// <summary>
        /// Read only as a fallback when no .cfg exists beside the drawing; it starts null, and
        /// while null it prefills nothing.
        /// </summary>
        private CoordinateInfo currentCoordInfo = null;//用来存储当前图层中的坐标系信息
        public List<string> FilePath { get; set; }
        public string Extension => ".dwg";
        public DataHandLevel HandLevel => DataHandLevel.One;

        public bool IsCanDeal => true;

        private DataProcessing dataProcessing;

        private System.ComponentModel.IContainer components = null;

        public FrmImportCAD2(string cadFilePath = "")
        {
            InitializeComponent();
            this.LookAndFeel.UseDefaultLookAndFeel = true;
            this.FormClosing += FrmImportCAD2_FormClosing;

            currentCadFilePath = cadFilePath;

            coordLookupControl = new Control_CoordinateSystemEntityLookUp();
            coordLookupControl.Dock = DockStyle.Fill;
            groupControl4.Controls.Add(coordLookupControl);

            coordSetControl = new Control_CoordinateSystemSetting2();
            coordSetControl.Dock = DockStyle.Fill;
            // The settings control changes its own height when the parameter type switches, so the
            // form follows it by the same delta.
            coordSetControl.AfterParamConvertTypeChanged += new AfterParamConvertTypeChangedHandle(CoordSetControl_AfterParamConvertTypeChanged);
            groupControlCustom.Controls.Add(coordSetControl);

            quickCoordSetControl = new Control_QuickCoordinateSetting(null);
            quickCoordSetControl.Dock = DockStyle.Fill;
            groupControlFastRegister.Controls.Add(quickCoordSetControl);


        }

        private void CoordSetControl_AfterParamConvertTypeChanged(object sender, AfterParamConvertTypeChangedEventArgs e)
        {
          
            // Example: with deltaHeight 40, the form shrinks by 40 when isParam4 is true and grows
            // by 40 otherwise.
            this.Height += e.isParam4 ? -e.deltaHeight : e.deltaHeight;
        }

        private void progressBarControl1_VisibleChanged(object sender, EventArgs e)
        {
          
            
        }

        private void FrmCoordSetting_Load(object sender, EventArgs e)
        {
            this.progressBarControl1.VisibleChanged += progressBarControl1_VisibleChanged;
            // The bar stays hidden until OK starts a conversion.
            this.progressBarControl1.Visible = false;
            this.radioGroupProjectType.SelectedIndex = 0;

            //加载坐标系信息
            this.loadCadCoordinateSystem(currentCadFilePath);

            // Invoke and BeginInvoke from worker threads need a window handle, so one is forced
            // here before any conversion can post back.
            if (!IsHandleCreated)
            {
                this.CreateHandle();
            }
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("projectId", GarneVex.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
                datas.Add("cadFormat", Path.GetExtension(currentCadFilePath));
                datas.Add("fileSize", new FileInfo(currentCadFilePath)?.Length.ToString());
                datas.Add("fileMD5", FileHelper.GetMD5HashFromFile(currentCadFilePath));
                // Event 5006 records the opened file's extension, size in bytes and MD5 hash,
                // keyed by the workspace project.
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5006, false, datas);
            });
        }

        /// <summary>
        /// 加载坐标系信息
        /// </summary>
        /// <param name="filePath"></param>
        private void loadCadCoordinateSystem(string filePath)
        {
            this.labelControlCadFilePath.Text = filePath;

            // 配置文件路径
            var cfgPath = Path.ChangeExtension(filePath, ".cfg");
            // Example: C:\data\a.dwg reads C:\data\a.cfg, the same file OK writes, so the settings
            // stay with each drawing between sessions.
            if (File.Exists(cfgPath))
            {
                // If the index actually changes, radioGroupProjectType_SelectedIndexChanged runs
                // and shows the custom panel.
                this.radioGroupProjectType.SelectedIndex = 0;
                var cfgInfo = XmlHelper.ReadXml<CoordinateInfo>(cfgPath);
                // A null read leaves the settings control as it was.
                if (cfgInfo != null)
                {
                    this.coordSetControl.InitControls(cfgInfo.toCoordinateEntity(), false);
                }
            }
            else if (currentCoordInfo != null)
            {
                this.radioGroupProjectType.SelectedIndex = 0;
                this.coordSetControl.InitControls(currentCoordInfo.toCoordinateEntity(), false);
            }
        }

        private void simpleButtonSelectCadFile_Click(object sender, EventArgs e)
        {
            var ofdAll = new OpenFileDialog();
            // Accepts DWG and DXF; cancelling the dialog keeps the current file and settings.
            ofdAll.Filter = "*.dwg;*.dxf|*.dwg;*.dxf";
            if (ofdAll.ShowDialog() == DialogResult.OK)
            {
                currentCadFilePath = ofdAll.FileName;
                this.loadCadCoordinateSystem(currentCadFilePath);
            }
        }

        private void radioGroupProjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 shows the custom panel and index 1 the quick-registration panel. Both sit at
            // the same spot, so only one is visible at a time.
            groupControlCustom.Visible = this.radioGroupProjectType.SelectedIndex == 0;
            groupControlFastRegister.Visible = this.radioGroupProjectType.SelectedIndex == 1;
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // TotalMilliseconds is a double, so the text can carry a fraction; 90 seconds past the
            // epoch gives "90000".
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);

            startTimeStamp = ts.TotalMilliseconds.ToString();

            if (this.radioGroupProjectType.SelectedIndex == 0)
            {
                if (coordSetControl.CurrentCoordinateEntity == null)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请先设置坐标系！", "提示");
                    return;
                }
            }
            else if (this.radioGroupProjectType.SelectedIndex == 1)
            {
                // A false result from CheckControlPoints leaves the dialog as it is, with OK still
                // enabled.
                if (!quickCoordSetControl.CheckControlPoints())
                {
                    return;
                }
            }

            // OK stays disabled for the whole conversion so it cannot start twice. Only the error
            // paths enable it again.
            this.simpleButtonOk.Enabled = false;
            this.progressBarControl1.Show();
            //配置文件路径
            var cfgPath = Path.ChangeExtension(currentCadFilePath, ".cfg");
            if (this.radioGroupProjectType.SelectedIndex == 0)
            {
                //写自定义选择的配置
                if (File.Exists(cfgPath))
                {
                    // The old file is removed before writing, so the .cfg holds only the mode
                    // chosen now.
                    File.Delete(cfgPath);
                }
                XmlHelper.WriteXml(coordSetControl.CurrentCoordinateEntity.toCoordinateInfo(), cfgPath);
            }
            else if (this.radioGroupProjectType.SelectedIndex == 1)
            {
                //写快速配准的配置
                if (File.Exists(cfgPath))
                {
                    File.Delete(cfgPath);
                }
                XmlHelper.WriteXml(quickCoordSetControl.toCoordinateInfo(), cfgPath);
            }
            this.progressBarControl1.Visible = true;
            this.progressBarControl1.Properties.PercentView = true;
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Position = 0;
            //新开线程去加载
            Task.Run(this.Excute);
            // These resets run after the task is queued. They clear the state left by any earlier
            // run while the new one starts.
            currentSingleStep = 0;
            isEscapeUIThread = false;
        }
        private int currentSingleStep = 0;

        bool isEscapeUIThread = false;

        /// <summary>
        /// Each Abort call on this field uses ?., so it does nothing while the field holds no
        /// thread.
        /// </summary>
        Thread uiThread = null;

        /// <summary>
        /// 同时更新界面进度条
        /// </summary>
        private void UpdateProgress()
        {
            // Loops until a run ends, pushing currentSingleStep to the bar on each pass; Invoke
            // blocks until the UI thread has handled each call.
            while (!isEscapeUIThread)
            {
                if (!IsDisposed) this.Invoke(new Action<int>(UpdateProgress), currentSingleStep);

            }

        }
        /// <summary>
        /// 更新界面进度条
        /// </summary>
        /// <param name="progress"></param>
        private void UpdateProgress(int progress)
        {
            // Checked again inside the posted call, because the bar can be disposed between
            // posting and running.
            if (!isEscapeUIThread && !this.progressBarControl1.IsDisposed)
                this.progressBarControl1.BeginInvoke((MethodInvoker)delegate ()
                   {
                       if (!this.progressBarControl1.IsDisposed) this.progressBarControl1.EditValue = progress;
                   });
        }
        public void Excute()
        {
            try
            {
                string modifyName_ = Path.ChangeExtension(currentCadFilePath, ".lcad");
                // The output sits beside the input with its extension changed: C:\data\a.dwg
                // becomes C:\data\a.lcad. The input is the drawing currently shown in the dialog.
                string target = modifyName_; //lcad格式

                // A new processor is created for each run, and its handlers are attached before
                // ProcessingVectorToLcad so events raised during the call reach this form.
                dataProcessing = new DataProcessing();
                dataProcessing.successEventHandler += DataProcessing_successEventHandler;
                dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
                dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
                dataProcessing.ProcessingVectorToLcad(currentCadFilePath, target, string.Empty);
            }
            catch (Exception ex)
            {
                // An exception from the call is shown on the UI thread. The bar is hidden and OK
                // is enabled again so the user can retry.
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    isEscapeUIThread = true;
                    this.progressBarControl1.Visible = false;
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.simpleButtonOk.Enabled = true;
                });
            }
            finally
            {
            }
        }
        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            // The message and the re-enabled OK happen only when the event arrives off the UI
            // thread; raised on the UI thread, the event does nothing.
            if (this.InvokeRequired)
                this.BeginInvoke((MethodInvoker)delegate ()
                  {
                      // Setting the flag ends the progress loop and lets the form close without
                      // the running-conversion prompt.
                      if (!isEscapeUIThread)
                      {
                          isEscapeUIThread = true;
                          uiThread?.Abort();
                      }
                      DevExpress.XtraEditors.XtraMessageBox.Show(this, e.ErrorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                      this.simpleButtonOk.Enabled = true;
                  });
        }

        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            // The step is cast to int, so 42.7 becomes 42, and is stored so the progress loop
            // keeps repeating it.
            currentSingleStep = (int)e.CurrentSingleStep;
            UpdateProgress(currentSingleStep);
        }

        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            //成功后要提示是否加载
            this.BeginInvoke((MethodInvoker)delegate ()
            {
                if (!isEscapeUIThread)
                {
                    isEscapeUIThread = true;
                    uiThread?.Abort();
                }


                // Event 5007 pairs the OK-click start time with the end time measured here, plus
                // the mode as SelectedIndex, so the run's duration can be worked out.
                GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
                    Dictionary<string, string> datas = new Dictionary<string, string>();
                    datas.Add("projectId", GarneVex.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
                    datas.Add("startTimeStamp", startTimeStamp);
                    datas.Add("transMode", radioGroupProjectType.SelectedIndex.ToString());//坐标系自定义方式
                    datas.Add("endTimeStamp", ts.TotalMilliseconds.ToString());

                    GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5007, false, datas);
                });
                if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Each output path the processor reports becomes a layer, unless the globe
                    // already holds it, in which case a notice is shown instead.
                    for (int i = 0; i < e.FilePath.Count; i++)
                    {
                        if (GarneVex.Instance.MainForm.GlobeControl.IsDataExist(e.FilePath[i]))
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(this, e.FilePath[i] + "图层已加载", "图层已加载");
                        }
                        else
                        {
                            GarneVex.Instance.MainForm.GlobeControl.AddLayer(e.FilePath[i]);
                        }
                    }
                }

                // Closing runs FrmImportCAD2_FormClosing with the flag already set, so no prompt
                // appears and the processor is told to escape.
                this.DialogResult = DialogResult.OK;
                this.Close();
            });
        }
        #region 关闭窗体事件
        private void FrmImportCAD2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // isEscapeUIThread starts false, so the running-conversion prompt also appears when
            // the dialog is closed before any conversion has begun, unless DialogResult is OK.
            if (!isEscapeUIThread)
            {
                if (this.DialogResult != DialogResult.OK)
                {
                    DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show("当前正在进行数据转换，确定要退出吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dialogResult != DialogResult.OK)
                    {
                        // Cancelling the close keeps the form open and any conversion running.
                        e.Cancel = true;
                        return;
                    }
                }

                isEscapeUIThread = true;
                uiThread?.Abort();
            }

            // Reached on every close that is not cancelled, including after success, errors and
            // exceptions.
            dataProcessing?.Escape();
            dataProcessing = null;
            // Done on every close, whether or not quick registration was used.
            this.quickCoordSetControl.ClearFeatures();
            this.quickCoordSetControl.ClearGlobeEvent();
        }
        #endregion
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls go with the form's own
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// groupControlCustom, groupControlLocalDB and groupControlFastRegister share location
        /// (21,121). groupControl4, inside groupControlLocalDB, holds the template lookup control
        /// added in the constructor.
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
            this.SuspendLayout();
            // 
            // groupControlCustom
            // 
            this.groupControlCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlCustom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlCustom.Location = new System.Drawing.Point(21, 121);
            this.groupControlCustom.Name = "groupControlCustom";
            this.groupControlCustom.ShowCaption = false;
            this.groupControlCustom.Size = new System.Drawing.Size(524, 460);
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
            this.groupControl4.Size = new System.Drawing.Size(481, 347);
            this.groupControl4.TabIndex = 33;
            // 
            // groupControlLocalDB
            // 
            this.groupControlLocalDB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlLocalDB.Controls.Add(this.groupControl4);
            this.groupControlLocalDB.Controls.Add(this.labelControl1);
            this.groupControlLocalDB.LookAndFeel.SkinName = "Office 2013 Light Gray";
            this.groupControlLocalDB.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControlLocalDB.Location = new System.Drawing.Point(21, 121);
            this.groupControlLocalDB.Name = "groupControlLocalDB";
            this.groupControlLocalDB.Size = new System.Drawing.Size(524, 460);
            this.groupControlLocalDB.TabIndex = 36;
            this.groupControlLocalDB.Text = "坐标系信息";
            // 
            // groupControlFastRegister
            // 
            this.groupControlFastRegister.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlFastRegister.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlFastRegister.Location = new System.Drawing.Point(21, 121);
            this.groupControlFastRegister.Name = "groupControlFastRegister";
            this.groupControlFastRegister.Size = new System.Drawing.Size(524, 477);
            this.groupControlFastRegister.TabIndex = 34;
            this.groupControlFastRegister.Text = "快速配准";
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButtonOk.Location = new System.Drawing.Point(409, 615);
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
            this.groupControl2.Location = new System.Drawing.Point(-1, 604);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(565, 1);
            this.groupControl2.TabIndex = 32;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButtonCancel.Location = new System.Drawing.Point(481, 615);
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
            this.progressBarControl1.Location = new System.Drawing.Point(21, 619);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(360, 16);
            this.progressBarControl1.TabIndex = 35;
            // 
            // labelControlCadFilePath
            // 
            this.labelControlCadFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlCadFilePath.AutoEllipsis = true;
            this.labelControlCadFilePath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControlCadFilePath.Location = new System.Drawing.Point(100, 28);
            this.labelControlCadFilePath.Name = "labelControlCadFilePath";
            this.labelControlCadFilePath.Size = new System.Drawing.Size(320, 20);
            this.labelControlCadFilePath.TabIndex = 4;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(24, 28);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(60, 14);
            this.labelControl14.TabIndex = 2;
            this.labelControl14.Text = "数据路径：";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(15, 68);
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
            this.radioGroupProjectType.Location = new System.Drawing.Point(100, 62);
            this.radioGroupProjectType.Name = "radioGroupProjectType";
            this.radioGroupProjectType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupProjectType.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupProjectType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupProjectType.Properties.ColumnIndent = 20;
            this.radioGroupProjectType.Properties.Columns = 3;
            this.radioGroupProjectType.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.radioGroupProjectType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "自定义配置"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "坐标系未知，快速配准")});
            this.radioGroupProjectType.Size = new System.Drawing.Size(405, 30);
            this.radioGroupProjectType.TabIndex = 35;
            this.radioGroupProjectType.SelectedIndexChanged += new System.EventHandler(this.radioGroupProjectType_SelectedIndexChanged);
            // 
            // groupControl3
            // 
            this.groupControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl3.Controls.Add(this.radioGroupProjectType);
            this.groupControl3.Controls.Add(this.simpleButtonSelectCadFile);
            this.groupControl3.Controls.Add(this.labelControl15);
            this.groupControl3.Controls.Add(this.labelControl14);
            this.groupControl3.Controls.Add(this.labelControlCadFilePath);
            this.groupControl3.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupControl3.Location = new System.Drawing.Point(21, 5);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(523, 105);
            this.groupControl3.TabIndex = 34;
            this.groupControl3.Text = "数据信息";
            // 
            // FrmImportCAD2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(564, 647);
            this.Controls.Add(this.groupControlFastRegister);
            this.Controls.Add(this.groupControlCustom);
            this.Controls.Add(this.groupControlLocalDB);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.simpleButtonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmImportCAD2";
            this.PointLocation = new System.Drawing.Point(15, -78);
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
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The overlapping panels stack by Controls.Add order: groupControlFastRegister, added
        /// first, is on top, and groupControlLocalDB is at the back.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupControlCustom;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.GroupControl groupControlLocalDB;
        private DevExpress.XtraEditors.GroupControl groupControlFastRegister;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        /// <summary>
        /// Visible only during a conversion; both the progress loop and the processBar events write
        /// its EditValue.
        /// </summary>
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControlCadFilePath;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectCadFile;
        /// <summary>
        /// The items carry values 0 and 2, but the code branches on SelectedIndex, so 0 means
        /// custom configuration and 1 means quick registration.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupProjectType;
        private DevExpress.XtraEditors.GroupControl groupControl3;
    }
}
