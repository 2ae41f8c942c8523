/*
 * Dialog that converts one CAD drawing into a .tpkg package and lets the user choose how its
 * coordinate system is defined. On load it shows the drawing path and fills the custom coordinate
 * control from a .cfg file beside the drawing, or from the workspace's current coordinate info
 * when no such file exists. Pressing OK checks the chosen mode, rewrites that .cfg file, then runs
 * TxCADToTpkgBuild on a pool thread, and its progress, error and success events reach the UI
 * through BeginInvoke. These handlers and the closing handler share the isEscapeUIThread flag,
 * which gates progress updates and the exit prompt.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Ookii.Dialogs.WinForms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using DalnoLin.DataProcessingBuilder.Class.TxDataProcessing;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.UserControl.CoordinateControl;

namespace GarneVex.DataImport.Forms.Builder
{
    public partial class FrmCADToTpkg : XtraFormBase
    {
        #region 变量、属性
        /// <summary>
        /// 坐标设置控件
        /// </summary>
        private Control_CoordinateSystemSetting2 coordSetControl;
        /// <summary>
        /// 地方快速坐标设置控件
        /// </summary>
        private Control_QuickCoordinateSetting quickCoordSetControl;
        /// <summary>
        /// 开始导入时间戳
        /// </summary>
        private string startTimeStamp;
        private CoordinateInfo currentCoordInfo
        {
            get
            {
                // Not cached: each read returns whatever coordinate info the workspace holds at
                // that moment.
                return VelviVio.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo;
            }
        } 
        /// <summary>
        /// FilePath
        /// </summary>
        public List<string> FilePath { get; set; }

        /// <summary>
        /// Extension
        /// </summary>
        public string Extension
        {
            get
            {
                // Fixed value; the dialog's own file picker still accepts both .dwg and .dxf.
                return ".dwg";
            }
        }

        /// <summary>
        /// true 该导入方式条件足够，改判断用于自动导入CAD->TPKG文件时判断条件是否满足
        /// </summary>
        public bool IsCanDeal
        {
            get
            {
                // Always true, so automatic CAD-to-TPKG import finds no extra condition to check
                // for this route.
                return true;
            }
        }

        /// <summary>
        /// Drawing to convert: the constructor argument at first, replaced when the user picks a
        /// file. Both the .cfg and the .tpkg paths are derived from it.
        /// </summary>
        private string currentCadFilePath = "";

        /// <summary>
        /// Created in Excute and kept so that FrmImportCAD2_FormClosing can stop and dispose it.
        /// </summary>
        private TxCADToTpkgBuild dataProcessing;

        /// <summary>
        /// Latest step reported by the converter's progress event; reset to 0 each time OK starts a
        /// conversion.
        /// </summary>
        private int CurrentSingleStep = 0;
        /// <summary>
        /// True when no conversion is running. OK sets it to false after launching the task, and
        /// error, success and closing set it back. UpdateProgress(int) drops values while it is
        /// true, and FormClosing asks for confirmation only while it is false.
        /// </summary>
        private bool isEscapeUIThread = true;
        private Thread uiThread = null;
        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="_parentNode"></param>
        /// <param name="cadFilePath"></param>
        public FrmCADToTpkg(ITxNode _parentNode, string cadFilePath = "")
        {
            InitializeComponent();

            this.LookAndFeel.UseDefaultLookAndFeel = true;
            // Closing always stops and disposes the converter, so a running conversion is
            // abandoned when the dialog goes away.
            this.FormClosing += FrmImportCAD2_FormClosing;
            currentCadFilePath = cadFilePath;
            // The custom coordinate control fills groupControlCustom. Its height-change event
            // resizes the whole form: the form shrinks by deltaHeight when isParam4 is set and
            // grows by it otherwise.
            coordSetControl = new Control_CoordinateSystemSetting2();
            coordSetControl.Dock = DockStyle.Fill;
            //侦听坐标控件的坐标种类及参数数量改变的事件
            coordSetControl.AfterParamConvertTypeChanged += CoordSetControl_AfterParamConvertTypeChanged;
            groupControlCustom.Controls.Add(coordSetControl);
            // The quick-registration control sits in groupControlFastRegister, at the same
            // location as the custom panel; the radio group decides which of the two is visible.
            quickCoordSetControl = new Control_QuickCoordinateSetting(null);
            quickCoordSetControl.Dock = DockStyle.Fill;
            groupControlFastRegister.Controls.Add(quickCoordSetControl);
        }
        private ITxNode parentNode = null;


        /// <summary>
        /// 坐标参数控件改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CoordSetControl_AfterParamConvertTypeChanged(object sender, GarneVex.PluginCommon.UserControl.CoordinateControl.AfterParamConvertTypeChangedEventArgs e)
        {
            //根据坐标控件的坐标参数种类及参数数量改变此窗体的高度
            this.Height = this.Height + (e.isParam4 ? -e.deltaHeight : e.deltaHeight);
        }

        private void progressBarControl1_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 窗体装载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCoordSetting_Load(object sender, EventArgs e)
        {
            progressBarControl1.VisibleChanged += progressBarControl1_VisibleChanged;
            // The progress bar stays hidden until OK is pressed.
            progressBarControl1.Visible = false;

            //加载上次导入的数据信息：Xml文档地址、坐标系
            radioGroupProjectType.SelectedIndex = 0;
            // The index is set to 0 first, so the custom panel shows even when neither a .cfg file
            // nor a complete workspace coordinate system is found.
            loadCadCoordinateSystem(currentCadFilePath);

            if (!IsHandleCreated)
            {
                // BeginInvoke from the converter's events needs a window handle; this ensures one
                // exists before any conversion starts.
                CreateHandle();
            }
            // Telemetry record 5006 for opening the dialog, holding the project id, the drawing's
            // extension, its size and its MD5. Nothing is sent when BuriedMgr is null.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                #region 数据库
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("projectId", VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
                dic.Add("cadFormat", Path.GetExtension(currentCadFilePath));
                // FileInfo.Length throws when no file exists at the path, so this record depends
                // on the drawing being present.
                dic.Add("fileSize", new FileInfo(currentCadFilePath)?.Length.ToString());
                dic.Add("fileMD5", FileHelper.GetMD5HashFromFile(currentCadFilePath));
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5006, false, dic);
                #endregion
            });
        }

        /// <summary>
        /// 加载CAD文件对应的坐标系文件
        /// </summary>
        /// <returns></returns>
        private void loadCadCoordinateSystem(string filePath)
        {
            this.labelControlCadFilePath.Text = filePath;
            // The settings file shares the drawing's name, e.g. "maps\site.dwg" gives
            // "maps\site.cfg".
            string CoordinateSystemFile = Path.ChangeExtension(filePath, ".cfg");
            if (System.IO.File.Exists(CoordinateSystemFile))
            {
                radioGroupProjectType.SelectedIndex = 0;
                CoordinateInfo loadCoordInfo = GarneVex.CommonTools.Xml.XmlHelper.ReadXml<CoordinateInfo>(CoordinateSystemFile);
                // A .cfg file that reads back as null leaves the control's earlier values in
                // place.
                if (loadCoordInfo != null)
                {
                    coordSetControl.InitControls(loadCoordInfo.ToSQLCoordinateData(), false);
                }
            }
            else if(currentCoordInfo.Project!=null && currentCoordInfo.EllipsoidTransParam!=null)
            {
                // Used only when the workspace has both Project and EllipsoidTransParam set;
                // otherwise the control keeps what it had.
                radioGroupProjectType.SelectedIndex = 0;
                coordSetControl.InitControls(currentCoordInfo.ToSQLCoordinateData(), false);                
            }
        } 

        /// <summary>
        /// 打开CAD选择对话框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonSelectCadFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // The single filter entry admits both .dwg and .dxf.
            ofd.Filter = "*.dwg;*.dxf|*.dwg;*.dxf";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                currentCadFilePath = ofd.FileName;
                // A new file replaces the custom settings only if it has its own .cfg file or the
                // workspace fallback applies.
                loadCadCoordinateSystem(currentCadFilePath);
            }
        } 

        /// <summary>
        /// 选择默认坐标系类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioGroupProjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items carry values 0 and 2, but visibility follows SelectedIndex, so the second
            // item (index 1) shows the quick-registration panel.
            groupControlCustom.Visible = radioGroupProjectType.SelectedIndex == 0;
            groupControlFastRegister.Visible = radioGroupProjectType.SelectedIndex == 1;
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            // Closing goes through FrmImportCAD2_FormClosing, which asks first if a conversion is
            // still running.
            this.Close();
        }

        /// <summary>
        /// 数据导入转换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // Milliseconds since the Unix epoch in UTC, as text, e.g. 1.5 s after the epoch gives
            // "1500". It is sent as startTimeStamp with the success telemetry.
            TimeSpan currentTime = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.startTimeStamp = currentTime.TotalMilliseconds.ToString();

            if(radioGroupProjectType.SelectedIndex == 0)
            {
                // Custom mode needs a coordinate system from the control; without one the method
                // stops before any file is touched.
                if(coordSetControl.CurrentCoordinateInfo == null)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请先设置坐标系！", "提示");
                    return;
                }
            }
            else if(radioGroupProjectType.SelectedIndex == 1)
            {
                // 检测快速配准控制点是否设置
                if (!quickCoordSetControl.CheckControlPoints()) return;
            }
 
            // OK stays disabled until the error path enables it again; on success the dialog
            // closes instead.
            simpleButtonOk.Enabled = false;
            progressBarControl1.Show();

            //保存坐标设置文件
            string tpkgPath = Path.ChangeExtension(currentCadFilePath, ".cfg");
            // The existing .cfg file is deleted and rewritten with the current mode's settings.
            // loadCadCoordinateSystem reads it back into the custom control, so settings saved in
            // quick mode also reopen in custom mode.
            if (radioGroupProjectType.SelectedIndex == 0)
            {
                if (File.Exists(tpkgPath))
                {
                    File.Delete(tpkgPath);
                }
                XmlHelper.WriteXml<CoordinateInfo>(coordSetControl.CurrentCoordinateInfo, tpkgPath);
            }
            else if(radioGroupProjectType.SelectedIndex == 1)
            {
                if (File.Exists(tpkgPath))
                {
                    File.Delete(tpkgPath);
                }
                XmlHelper.WriteXml<CoordinateInfo>(quickCoordSetControl.ToCoordinateInfo(), tpkgPath);
            }

            progressBarControl1.Visible = true;
            progressBarControl1.Properties.PercentView = true;
            progressBarControl1.Properties.ShowTitle = true;
            // Each run restarts the bar from 0 and shows percentages.
            progressBarControl1.Position = 0; 

            // The conversion runs on the thread pool so the dialog stays responsive. Excute reads
            // spinAngle and chklayers from that thread.
            Task.Run(() => Excute());

            CurrentSingleStep = 0;
            // From here the progress values are shown, and closing asks before abandoning the
            // conversion.
            isEscapeUIThread = false;
        }

        /// <summary>
        /// Polling loop: while a conversion runs, it keeps invoking UpdateProgress(int) on the UI
        /// thread with the latest CurrentSingleStep.
        /// </summary>
        private void UpdateProgress()
        {
            while (!isEscapeUIThread)
            {
                if (!IsDisposed)
                    Invoke(new Action<int>(UpdateProgress), CurrentSingleStep);
            }
        }

        /// <summary>
        /// Queues the value for the progress bar without blocking the caller. Disposal is checked
        /// again inside the queued delegate because the form can close between queuing and running.
        /// </summary>
        private void UpdateProgress(int progress)
        {
                if (!isEscapeUIThread && !progressBarControl1.IsDisposed)
                    progressBarControl1.BeginInvoke((Action)(() =>
                    {
                        if (!progressBarControl1.IsDisposed)
                            progressBarControl1.EditValue = progress;
                    }));
        }

        public void Excute()
        {
            try
            {
                // The file converted is currentCadFilePath, the file the dialog shows and whose
                // .cfg is written. The output goes beside it with the extension changed to .tpkg,
                // e.g. "a\b\plan.dwg" becomes "a\b\plan.tpkg".
                string fileName = Path.ChangeExtension(currentCadFilePath, ".tpkg");
                // spinAngle is decimal and is passed as a double (its designer default is 2).
                // chklayers requests one output file per layer.
                dataProcessing = new TxCADToTpkgBuild(currentCadFilePath, fileName, (double)spinAngle.Value, chklayers.Checked);
                // Handlers are attached before Start, so events raised while it runs reach them.
                dataProcessing.SuccessEventHandler += DataProcessing_successEventHandler;
                dataProcessing.ProcessBarEventHandler += DataProcessing_processBarEventHandler;
                dataProcessing.ErrorEventHandler += DataProcessing_errorEventHandler;
                dataProcessing.Start();
            }
            catch (Exception ex)
            {
                // Covers failures while building or starting the converter. The UI is restored
                // through BeginInvoke because this code runs on a pool thread.
                VelviVio.Instance.LogManager.Logger.Error("数据导入处理失败", ex);
                this.BeginInvoke((Action)(() =>
                {
                    isEscapeUIThread = true;
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, "数据导入处理失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.simpleButtonOk.Enabled = true;
                    this.progressBarControl1.Position = 0;
                }));
            }
            finally
            {
            }
        }

        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            // A fallback text for the log when the converter gives no ErrorInfo.
            string errorString = string.IsNullOrEmpty(e.ErrorInfo) ? "数据导入处理失败" : e.ErrorInfo;
            if (e.Exception != null)
                VelviVio.Instance.LogManager.Logger.Error(errorString, e.Exception);
            else
                VelviVio.Instance.LogManager.Logger.Error(errorString);
            // The message box and UI reset happen only when this handler runs off the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action)(() =>
                {
                    // The flag is cleared only if a conversion is still marked running, and it
                    // then stops any further progress updates.
                    if (!isEscapeUIThread)
                    {
                        isEscapeUIThread = true;
                        uiThread?.Abort();
                    }
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, e.ErrorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Re-enabling OK lets the user adjust the settings and start again.
                    this.simpleButtonOk.Enabled = true;
                    this.progressBarControl1.Position = 0;
                }));
            }
        }

        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            // The value is stored first so the polling loop also sees it, then pushed to the bar
            // directly.
            CurrentSingleStep = e.CurrentSingleStep;
            UpdateProgress(CurrentSingleStep);
        }

        /// <summary>
        /// successEventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            // All work is queued to the UI thread. Telemetry record 5007 adds start and end
            // timestamps and transMode, which is the radio index (0 custom, 1 quick).
            this.BeginInvoke((Action)(() =>
            {
                if (!isEscapeUIThread)
                {
                    isEscapeUIThread = true;
                    uiThread?.Abort();
                } 
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    #region 数据库
                    TimeSpan span = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("projectId", VelviVio.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
                    dic.Add("startTimeStamp", startTimeStamp);
                    dic.Add("transMode", radioGroupProjectType.SelectedIndex.ToString());
                    dic.Add("endTimeStamp", span.TotalMilliseconds.ToString());
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5007, false, dic);
                    #endregion
                });
                // DialogResult is set to OK before Close, so FormClosing skips the "really quit"
                // prompt.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }));
        }

        /// <summary>
        /// FrmImportCAD2_FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmImportCAD2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt applies only while a conversion is running and the dialog is not closing
            // with OK.
            if (!isEscapeUIThread)
            {
                if (DialogResult != DialogResult.OK)
                {
                    var despath = DevExpress.XtraEditors.XtraMessageBox.Show("当前正在进行数据转换，确定要退出吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (despath != DialogResult.OK)
                    {
                        // Declining the prompt cancels the close and leaves the conversion
                        // running.
                        e.Cancel = true;
                        return;
                    }
                }
                // Marks the conversion stopped so queued progress updates are ignored.
                isEscapeUIThread = true;
                uiThread?.Abort();                
            }
            // Runs on every close, whatever the mode or outcome. After Escape and Dispose the
            // field is cleared, so a second close does nothing to the converter.
            dataProcessing?.Escape();
            dataProcessing?.Dispose();
            dataProcessing = null;
            // The quick-registration control is cleaned up even when custom mode was used.
            quickCoordSetControl.ClearFeatures();
            quickCoordSetControl.ClearGlobeEvent();
        }
    }
}
