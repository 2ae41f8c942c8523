/*
 * Runs an OSGB-to-LOB conversion from a small dialog: the user picks an input folder, an output
 * folder and JPG or DDS texture compression, then a GSOBatchImportLOB does the work on a
 * background thread. button_OK_Click checks the paths, configures the importer, copies a
 * metadata.xml from beside the input folder, and starts two threads. The importer's progress event
 * stores a percentage in subCurrentValue, and a polling thread pushes it onto the form every 100
 * ms. When Import returns, OnFinished stops the polling, re-enables the controls and closes the
 * form; closing the form early tells both the polling loop and the importer to stop.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Taskbar;
using DevExpress.XtraEditors;
using GeoScene.Engine;

using GeoScene.Builder;
using DalnoLin.Controls.FormBase;


namespace DalnoLin.BasePlugin.Forms
{
    public partial class FormImportLOB : XtraFormBase
    {
        private  DevExpress.XtraEditors.PanelControl panel_SvaPath;
        private  DevExpress.XtraEditors.TextEdit textBox_SaveDir;
        private DevExpress.XtraEditors.SimpleButton button_SaveDataPath;
        private DevExpress.XtraEditors.PanelControl panel_PressMode;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox_TextureMode;
        private  DevExpress.XtraEditors.LabelControl label_subProgress;
        private DevExpress.XtraEditors.ProgressBarControl progressBar_Current;
        private  DevExpress.XtraEditors.LabelControl label_CurrentProcess;
        private  DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton button_Cancel;
        private DevExpress.XtraEditors.SimpleButton button_OK;
        private DevExpress.XtraEditors.SimpleButton button_add;
        private DevExpress.XtraEditors.TextEdit textBox_AddDir;
        private DevExpress.XtraEditors.SimpleButton button_removeSave;
        private DevExpress.XtraEditors.SimpleButton button_removeAdd;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label2;
        TaskbarManager taskbarManager = TaskbarManager.Instance;
        /// <summary>
        /// Caption captured at Load, so UpdateProgress can put the percentage in front of it and
        /// OnFinished can put it back.
        /// </summary>
        string defTitle = string.Empty;

        //进度条
        GSODataManager dataManager = new GSODataManager();
        /// <summary>
        /// One importer is kept for the life of the form and reused on every run.
        /// </summary>
        GSOBatchImportLOB BatchImportLOB = new GSOBatchImportLOB();
        /// <summary>
        /// Start of the current run, reset in button_OK_Click; UpdateProgress shows the seconds
        /// elapsed since it.
        /// </summary>
        System.DateTime dtStart = System.DateTime.Now;

        System.DateTime dtStartSub = System.DateTime.Now;

        Thread workThread = null;
        Thread uithread = null;

        /// <summary>
        /// Latest percentage, written by the importer's progress event and read by UpdateProgress
        /// on the UI thread.
        /// </summary>
        int subCurrentValue = 0;

        /// <summary>
        /// Stop flag for the polling loop, set by OnFinished and by FormClosing.
        /// </summary>
        bool isEscapeUI = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormImportLOB()
        {
            InitializeComponent();
        }
      
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormBatchImportLOB_Load(object sender, EventArgs e)
        {
            // Read before any progress prefix is added, so it holds the plain title.
            defTitle = Text;
            // Defaults to JPG; button_OK_Click maps index 0 to CompressMode.jpg and any other
            // index to DDS.
            comboBox_TextureMode.SelectedIndex = 0;
        }

        /// <summary>
        /// 添加OSGB目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_add_Click(object sender, EventArgs e)
        {
            CommonOpenFileDialog openFileDialog = new CommonOpenFileDialog();
            openFileDialog.IsFolderPicker = true;
            openFileDialog.Title = "请选择添加目录";
            // The path is replaced only on Ok, so cancelling the dialog keeps the previous folder.
            if (openFileDialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                textBox_AddDir.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// 删除OSGB目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_removeAdd_Click(object sender, EventArgs e)
        {
            textBox_AddDir.Text = "";
        }

        /// <summary>
        ///选择保存目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_SaveDataPath_Click(object sender, EventArgs e)
        {
            CommonOpenFileDialog openFileDialog = new CommonOpenFileDialog();
            openFileDialog.IsFolderPicker = true;
            openFileDialog.Title = "请选择保存目录";
            if (openFileDialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                textBox_SaveDir.Text = openFileDialog.FileName;
            }
        }

       
        /// <summary>
        /// 删除保存目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_removeSave_Click(object sender, EventArgs e)
        {
            textBox_SaveDir.Text = "";
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 确定（开始写入项目文件）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            #region 判断输入/输出路径是否合法
            // Trim makes a path of only spaces count as empty.
            if (textBox_AddDir.Text.Trim() == "")
            {
                XtraMessageBox.Show(this, "请添加数据目录!", "提示");
                return;
            }
            if (textBox_SaveDir.Text.Trim() == "")
            {
                XtraMessageBox.Show(this, "请选择保存路径!", "提示");
                return;
            }
            #endregion
            //获取ui信息
            BatchImportLOB.ImputFilePath = textBox_AddDir.Text;//OSGB路径
            BatchImportLOB.SaveFilePath = textBox_SaveDir.Text;//LOB保存路径
            BatchImportLOB.ConfigFileCreated = false;
            //纹理压缩方式
            if (comboBox_TextureMode.SelectedIndex == 0)
                BatchImportLOB.TextureCompressionMode(CompressMode.jpg);
            else
                BatchImportLOB.TextureCompressionMode(CompressMode.DDS);
            //设置配置文件只能创建一次
            BatchImportLOB.ConfigFileCreated = false;

            //控制UI显示
            dtStart = System.DateTime.Now;
            dtStartSub = dtStart;
            label_CurrentProcess.Text = "当前进度(" + 0.ToString() + "s)";
            progressBar_Current.EditValue = 0;
            // The wait cursor and the disabled button and panels stop the settings from changing
            // while the worker runs; OnFinished restores them.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            button_OK.Enabled = false;
            //控制设置UI隐藏
            panel_SvaPath.Enabled = false;
            panel_PressMode.Enabled = false;
            //注册消息
            BatchImportLOB.BIDGetSubProgressInfoEvent -= new GeoScene.Builder.BIDGetSubProgressInfoEventHandler(BatchImportLOB_BIDGetSubProgressInfoEvent);
            // Removing the handler before adding it keeps exactly one subscription on the reused
            // importer, so a second run does not handle each progress report twice.
            BatchImportLOB.BIDGetSubProgressInfoEvent += new GeoScene.Builder.BIDGetSubProgressInfoEventHandler(BatchImportLOB_BIDGetSubProgressInfoEvent);

            string osgFileRoot = this.BatchImportLOB.ImputFilePath;
            string outFlodoerRoot = this.BatchImportLOB.SaveFilePath;
            DirectoryInfo osgbDirInfo = new DirectoryInfo(BatchImportLOB.ImputFilePath);
            if (osgbDirInfo.Exists)
            {
                // The metadata file is taken from the parent of the chosen folder, e.g. input
                // D:\data\Data gives D:\data\metadata.xml. It is copied to the output root,
                // overwriting any old copy, and the folder is created first so the copy has a
                // target.
                FileInfo[] fsMetadata = osgbDirInfo.Parent.GetFiles("metadata.xml");
                if (fsMetadata.Length > 0)
                {
                    if (!Directory.Exists(outFlodoerRoot))
                        Directory.CreateDirectory(outFlodoerRoot);
                    fsMetadata[0].CopyTo(outFlodoerRoot + "\\metadata.xml", true);
                }
            }

            // Import blocks until the conversion ends, so it runs off the UI thread to keep the
            // form responsive.
            workThread = new Thread(ProcessDataThreadFunc);
            workThread.Start();

            uithread = new Thread(UpdateProgressThreadFunc);
            // A previous run leaves the flag true, so it must be cleared before the polling thread
            // starts or the loop would exit at once.
            isEscapeUI = false;
            uithread.Start();
        }

        private void BatchImportLOB_BIDGetSubProgressInfoEvent(object sender, BIDGetSubProgressInfoEventArgs e)
        {
            // Converts the ratio to a whole percent; the cast truncates, e.g. 0.374 becomes 37.
            int v = (int)(e.ProgressRadio * 100);
            subCurrentValue = v;
        }

        private void UpdateProgressThreadFunc()
        {
            while (!isEscapeUI)
            {
                // Invoke waits until UpdateProgress has run on the UI thread. UpdateProgress reads
                // the shared field, not the argument passed here.
                this.Invoke(new Action<int>(UpdateProgress), 0);
                // Sleeping 100 ms gives about ten refreshes per second.
                Thread.Sleep(100);
            }
        }

        //更新进度显示
        private void UpdateProgress(int v)
        {
            //计算消耗时长
            double dt = (System.DateTime.Now - dtStart).TotalSeconds;
            // F1 shows one decimal, e.g. 12.345 seconds appears as 12.3s.
            label_CurrentProcess.Text = "当前进度(" + dt.ToString("F1") + "s)：";
            progressBar_Current.EditValue = subCurrentValue;
            label_subProgress.Text = progressBar_Current.EditValue?.ToString() + "%";
            //更新任务栏进度条
            Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressValue(subCurrentValue, 100, this.Handle);
            // For example, a value of 37 shows the caption as "37% - " followed by the original
            // title.
            Text = $"{subCurrentValue}% - {defTitle}";
        }


        private void ProcessDataThreadFunc()
        {
            if (BatchImportLOB != null)
            {
                // Returns when the conversion completes or when the Escape flag set in FormClosing
                // stops it.
                BatchImportLOB.Import();
                //关闭进度页
                try
                {
                    // The checks skip Invoke when the form is already closed. The catches cover
                    // the case where the form is disposed between the check and the Invoke.
                    if (!IsDisposed && IsHandleCreated)
                        this.Invoke(new Action<int>(OnFinished), 0);
                }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            }
        }

        //处理完毕
        void OnFinished(int v)
        {
            // Stops the polling loop; it exits after its current sleep.
            isEscapeUI = true;
            // The last progress report can stop below 100, so the bar is filled to show
            // completion.
            if ((int)progressBar_Current.EditValue < 100)
            {
                progressBar_Current.EditValue = 100;
                label_subProgress.Text = "100%";
            }

            this.Cursor = System.Windows.Forms.Cursors.Default;
            panel_PressMode.Enabled = true;
            panel_SvaPath.Enabled = true;
            button_OK.Enabled = true;
            // The message box is modal, so the title is restored and the form closed only after
            // the user dismisses it.
            XtraMessageBox.Show(this, "处理完成!", "提示");
            Text = defTitle;

            Close();
        }

        #region 进度条
        private void FormBatchImportLOB_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during a run stops both the polling loop and the importer, through its
            // Escape flag.
            isEscapeUI = true;
            if (BatchImportLOB != null)
                BatchImportLOB.Escape = true;
        }
        #endregion
    }
}
