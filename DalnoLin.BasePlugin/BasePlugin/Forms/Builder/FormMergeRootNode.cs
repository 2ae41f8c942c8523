/*
 * Collects an input folder, an output folder and three integer thresholds, then runs
 * DataProcessing.MergeOsgbRootNode on a thread-pool task. While the merge runs, a separate polling
 * thread keeps invoking UpdateProgress on the UI thread. UpdateProgress copies the latest
 * percentage from the process-bar event into the bar, the labels, the taskbar button and the
 * window title. The success and error events set isEscapeUI to end polling and queue OnFinished on
 * the UI thread, which unlocks the inputs. Closing the form sets the same flag and calls Escape on
 * the current DataProcessing instance.
 */
using DevExpress.XtraEditors;
using Microsoft.WindowsAPICodePack.Taskbar;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.DataProcessingBuilder;

namespace DalnoLin.BasePlugin.Forms.Builder
{
    public class FormMergeRootNode : XtraFormBase
    {
        #region 声明变量
        /// <summary>
        /// UpdateProgress passes this form's Handle to the shared manager, so the percentage shows
        /// on this window's taskbar button.
        /// </summary>
        private TaskbarManager taskbarManager = TaskbarManager.Instance;
        string defTitle = string.Empty; //默认的进度条标题
        /// <summary>
        /// A new polling thread is created and started on each click of the OK button.
        /// </summary>
        Thread uithread = null;
        /// <summary>
        /// Written by the progress handler and read by UpdateProgress on the UI thread, where it is
        /// treated as a value from 0 to 100.
        /// </summary>
        int totalProgressValue = 0; //总进度
        /// <summary>
        /// UpdateProgress subtracts this from the current time to show the elapsed seconds.
        /// </summary>
        DateTime dtStart = DateTime.Now;
        /// <summary>
        /// Ends the polling loop. It is set by the success handler, the error handler, OnFinished
        /// and FormClosing, and cleared just before each polling thread starts.
        /// </summary>
        bool isEscapeUI = false;
        /// <summary>
        /// Holds the instance for the most recent run. It stays null until the first run, so
        /// FormClosing has to check it before calling Escape.
        /// </summary>
        DataProcessing dataProcessing;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public FormMergeRootNode()
        {
            InitializeComponent();
        }

        #region 控件事件

        /// <summary>
        /// The folder picker is owned by this window. Cancelling the dialog leaves both path boxes
        /// as they were.
        /// </summary>
        private void button_AddData_Click(object sender, EventArgs e)
        {
            var commonOpenFileDialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
            commonOpenFileDialog.IsFolderPicker = true;
            if (commonOpenFileDialog.ShowDialog(this.Handle) == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
            {
                string filePath = commonOpenFileDialog.FileName;
                this.textBox_filePath.Text = filePath;
                // The save path defaults to the chosen input folder and can be edited afterwards.
                this.textBox_savePath.Text = filePath;
            }
        }

        /// <summary>
        /// tbFileName is reset along with the two paths even though it starts hidden.
        /// </summary>
        private void button_Clear_Click(object sender, EventArgs e)
        {
            this.textBox_filePath.Text = "";
            this.textBox_savePath.Text = "";
            this.tbFileName.Text = "";
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Only the input path is checked here.
            if (this.textBox_filePath.Text.Trim() == "")
            {
                XtraMessageBox.Show("请添加数据!", "提示");
                return;
            }
            int imgWidth, imgHeight, traingleNum;
            // Any text that int.TryParse accepts passes, so "0" or "-5" is used as given.
            // Non-numeric text such as "1024px" shows the warning and returns before any control
            // is locked.
            if (!int.TryParse(textBox_ImgWidth.Text, out imgWidth) || !int.TryParse(textBox_ImgHeight.Text, out imgHeight) || !int.TryParse(textBox_TraingleNum.Text, out traingleNum))
            {
                XtraMessageBox.Show("请输入有效的抽稀条件!", "提示");
                return;
            }
            // Copying the texts into locals lets the background task use them without touching the
            // controls from another thread.
            string filePath = textBox_filePath.Text;
            string savePath = textBox_savePath.Text;
            // Elapsed time is measured from this point, so each run starts again from zero.
            dtStart = DateTime.Now;
            // The label and bar are reset before the polling thread starts, so a second run
            // doesn't briefly show the last run's final figures.
            label_AllProcess.Text = "总进度(" + 0.ToString() + "s)";
            progressBar_All.EditValue = 0;
            Cursor = Cursors.WaitCursor;

            // Inputs stay locked while the merge runs; OnFinished unlocks them.
            button_OK.Enabled = false;
            panel_addData.Enabled = false;
            groupBox_Parameter.Enabled = false;

            // Each run gets a new instance with its own handlers, so events from an earlier run's
            // instance stay attached to that instance only.
            dataProcessing = new DataProcessing();
            dataProcessing.successEventHandler += new DataProcessingSucessEventHandler(DataProcessing_successEventHandler);
            dataProcessing.errorEventHandler += new DataProcessingErrorEventHandler(DataProcessing_errorEventHandler);
            dataProcessing.processBarEventHandler += new DataProcessingBarEventHandler(DataProcessing_processBarEventHandler);
            // The task is not awaited. The form learns that the merge has ended only through the
            // success or error event.
            Task.Run(() =>
            {
                // Width, height and face count are the thresholds above which data is thinned, as
                // the group caption states.
                dataProcessing.MergeOsgbRootNode(filePath, savePath, imgWidth, imgHeight, traingleNum, "");
            });
            // Each run builds a new thread object, because a Thread that has finished cannot be
            // started again.
            uithread = new Thread(new ThreadStart(UpdateProgressThreadFunc));
            // The flag must be cleared before the thread starts, or the loop would exit at once
            // after a previous run set it.
            isEscapeUI = false;
            uithread.Start();
        }

        /// <summary>
        /// 处理进度信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            // The value is only stored here; the polling thread copies it into the bar, label,
            // taskbar and title.
            totalProgressValue = e.CurrentSingleStep;
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            // As in the success handler, polling is stopped before the UI is reset. The message
            // box is modal to this form and the inputs are already unlocked for another try.
            isEscapeUI = true;
            this.BeginInvoke(new Action(() =>
            {
                OnFinished();
                XtraMessageBox.Show(this, "处理失败", "提示");
            }));
        }

        /// <summary>
        /// 成功处理完数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            // The flag is set first so the polling thread stops queueing refreshes; BeginInvoke
            // lets this handler return without waiting for the message box.
            isEscapeUI = true;
            this.BeginInvoke(new Action(() =>
            {
                OnFinished();
                // Choosing OK closes the form. Choosing Cancel keeps it open with the inputs
                // enabled for another run.
                DialogResult dr = XtraMessageBox.Show(this, "处理完成", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    this.Close();
                }
            }));
        }

        /// <summary>
        /// UI线程方法
        /// </summary>
        private void UpdateProgressThreadFunc()
        {
            // The flag is read once per pass. A pass that has already started its Invoke still
            // finishes that refresh before the loop ends.
            while (!isEscapeUI)
            {
                // Invoke blocks this thread until UpdateProgress has run on the UI thread, and the
                // 10 ms sleep caps refreshes at about 100 per second.
                try
                {
                    this.Invoke(new Action(UpdateProgress));
                }
                catch (ObjectDisposedException)
                {
                    // Invoke throws one of these two exceptions when the form has been disposed or
                    // its handle is gone. Either one ends the loop instead of letting the
                    // exception escape the thread.
                    break;
                }
                catch (InvalidOperationException)
                {
                    break;
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 子线程中对界面元素进行访问
        /// </summary>
        private void UpdateProgress()
        {
            // Measured from dtStart, which the OK button sets just before polling begins.
            double dTotalSeconds = (DateTime.Now - dtStart).TotalSeconds;
            // With "F1", 12.345 seconds shows as "12.3s".
            label_AllProcess.Text = "总进度(" + dTotalSeconds.ToString("F1") + "s)：";
            progressBar_All.EditValue = totalProgressValue;
            // The label reads the value back from the bar, and the null-conditional turns a null
            // EditValue into a plain "%".
            label_totalProgress.Text = progressBar_All.EditValue?.ToString() + "%";
            // The maximum is 100, so the value is read as a percentage: 42 fills the taskbar
            // button to 42%.
            taskbarManager.SetProgressValue(totalProgressValue, 100, Handle);
            // With totalProgressValue at 42 the title becomes "42% - " followed by defTitle.
            // OnFinished later restores defTitle on its own.
            this.Text = string.Format("{0}% - {1}", totalProgressValue, defTitle);
        }

        /// <summary>
        /// This touches controls, so it has to run on the UI thread. Both event handlers reach it
        /// through BeginInvoke.
        /// </summary>
        private void OnFinished()
        {
            // This stops the polling loop so a later refresh cannot overwrite the 100% shown
            // below.
            isEscapeUI = true;
            label_totalProgress.Text = "100%";
            progressBar_All.EditValue = 100;
            Cursor = Cursors.Default;
            button_OK.Enabled = true;
            panel_addData.Enabled = true;
            groupBox_Parameter.Enabled = true;
            this.Text = defTitle;
        }

        /// <summary>
        /// Escape is called on the last instance whenever one exists, including after that run has
        /// already finished.
        /// </summary>
        private void FormBatchMergeRootNode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This stops the polling loop and asks the running merge to stop when the window
            // closes.
            isEscapeUI = true;
            if (dataProcessing != null)
                dataProcessing.Escape();
        }
        #endregion

        /// <summary>
        /// The designer components container is disposed only on an explicit dispose. The base
        /// class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.button_AddData = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox_Parameter = new DevExpress.XtraEditors.GroupControl();
            this.textBox_ImgWidth = new DevExpress.XtraEditors.TextEdit();
            this.textBox_TraingleNum = new DevExpress.XtraEditors.TextEdit();
            this.textBox_ImgHeight = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label_totalProgress = new DevExpress.XtraEditors.LabelControl();
            this.progressBar_All = new DevExpress.XtraEditors.ProgressBarControl();
            this.label_AllProcess = new DevExpress.XtraEditors.LabelControl();
            this.button_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.button_OK = new DevExpress.XtraEditors.SimpleButton();
            this.textBox_filePath = new DevExpress.XtraEditors.TextEdit();
            this.textBox_savePath = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.panel_addData = new DevExpress.XtraEditors.PanelControl();
            this.tbFileName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_Parameter)).BeginInit();
            this.groupBox_Parameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ImgWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_TraingleNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ImgHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_All.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_filePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_savePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_addData)).BeginInit();
            this.panel_addData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Clear
            // 
            this.button_Clear.Location = new System.Drawing.Point(489, 40);
            this.button_Clear.Name = "button_Clear";
            this.button_Clear.Size = new System.Drawing.Size(75, 27);
            this.button_Clear.TabIndex = 12;
            this.button_Clear.Text = "清  除";
            this.button_Clear.Click += new System.EventHandler(this.button_Clear_Click);
            // 
            // button_AddData
            // 
            this.button_AddData.Location = new System.Drawing.Point(489, 7);
            this.button_AddData.Name = "button_AddData";
            this.button_AddData.Size = new System.Drawing.Size(75, 27);
            this.button_AddData.TabIndex = 11;
            this.button_AddData.Text = "添加数据";
            this.button_AddData.Click += new System.EventHandler(this.button_AddData_Click);
            // 
            // groupBox_Parameter
            // 
            this.groupBox_Parameter.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.groupBox_Parameter.Appearance.Options.UseBackColor = true;
            this.groupBox_Parameter.Controls.Add(this.textBox_ImgWidth);
            this.groupBox_Parameter.Controls.Add(this.textBox_TraingleNum);
            this.groupBox_Parameter.Controls.Add(this.textBox_ImgHeight);
            this.groupBox_Parameter.Controls.Add(this.label3);
            this.groupBox_Parameter.Controls.Add(this.label2);
            this.groupBox_Parameter.Controls.Add(this.label1);
            this.groupBox_Parameter.Location = new System.Drawing.Point(9, 94);
            this.groupBox_Parameter.Name = "groupBox_Parameter";
            this.groupBox_Parameter.Size = new System.Drawing.Size(576, 91);
            this.groupBox_Parameter.TabIndex = 14;
            this.groupBox_Parameter.Text = "抽稀条件(面片数，纹理宽，纹理长大于下面的值进行抽稀)";
            // 
            // textBox_ImgWidth
            // 
            this.textBox_ImgWidth.EditValue = "1024";
            this.textBox_ImgWidth.Location = new System.Drawing.Point(477, 40);
            this.textBox_ImgWidth.Name = "textBox_ImgWidth";
            this.textBox_ImgWidth.Size = new System.Drawing.Size(87, 20);
            this.textBox_ImgWidth.TabIndex = 15;
            // 
            // textBox_TraingleNum
            // 
            this.textBox_TraingleNum.EditValue = "3000";
            this.textBox_TraingleNum.Location = new System.Drawing.Point(75, 40);
            this.textBox_TraingleNum.Name = "textBox_TraingleNum";
            this.textBox_TraingleNum.Size = new System.Drawing.Size(87, 20);
            this.textBox_TraingleNum.TabIndex = 4;
            // 
            // textBox_ImgHeight
            // 
            this.textBox_ImgHeight.EditValue = "1024";
            this.textBox_ImgHeight.Location = new System.Drawing.Point(279, 40);
            this.textBox_ImgHeight.Name = "textBox_ImgHeight";
            this.textBox_ImgHeight.Size = new System.Drawing.Size(87, 20);
            this.textBox_ImgHeight.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(408, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 14);
            this.label3.TabIndex = 3;
            this.label3.Text = "纹理长：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(210, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "纹理宽：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "面片数：";
            // 
            // label_totalProgress
            // 
            this.label_totalProgress.Location = new System.Drawing.Point(285, 223);
            this.label_totalProgress.Name = "label_totalProgress";
            this.label_totalProgress.Size = new System.Drawing.Size(19, 14);
            this.label_totalProgress.TabIndex = 23;
            this.label_totalProgress.Text = "0%";
            // 
            // progressBar_All
            // 
            this.progressBar_All.Location = new System.Drawing.Point(9, 219);
            this.progressBar_All.Name = "progressBar_All";
            this.progressBar_All.Size = new System.Drawing.Size(265, 22);
            this.progressBar_All.TabIndex = 21;
            // 
            // label_AllProcess
            // 
            this.label_AllProcess.Location = new System.Drawing.Point(12, 200);
            this.label_AllProcess.Name = "label_AllProcess";
            this.label_AllProcess.Size = new System.Drawing.Size(81, 14);
            this.label_AllProcess.TabIndex = 19;
            this.label_AllProcess.Text = "总进度(0.0s)：";
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(498, 217);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(87, 27);
            this.button_Cancel.TabIndex = 20;
            this.button_Cancel.Text = "退出";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(391, 217);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(87, 27);
            this.button_OK.TabIndex = 19;
            this.button_OK.Text = "执行";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // textBox_filePath
            // 
            this.textBox_filePath.Location = new System.Drawing.Point(73, 9);
            this.textBox_filePath.Name = "textBox_filePath";
            this.textBox_filePath.Size = new System.Drawing.Size(395, 20);
            this.textBox_filePath.TabIndex = 21;
            // 
            // textBox_savePath
            // 
            this.textBox_savePath.Location = new System.Drawing.Point(73, 42);
            this.textBox_savePath.Name = "textBox_savePath";
            this.textBox_savePath.Size = new System.Drawing.Size(395, 20);
            this.textBox_savePath.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 14);
            this.label4.TabIndex = 23;
            this.label4.Text = "文件路径：";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 24;
            this.label5.Text = "存储路径：";
            // 
            // panel_addData
            // 
            this.panel_addData.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel_addData.Appearance.Options.UseBackColor = true;
            this.panel_addData.Controls.Add(this.tbFileName);
            this.panel_addData.Controls.Add(this.labelControl1);
            this.panel_addData.Controls.Add(this.button_Clear);
            this.panel_addData.Controls.Add(this.button_AddData);
            this.panel_addData.Controls.Add(this.textBox_filePath);
            this.panel_addData.Controls.Add(this.textBox_savePath);
            this.panel_addData.Controls.Add(this.label5);
            this.panel_addData.Controls.Add(this.label4);
            this.panel_addData.Location = new System.Drawing.Point(9, 9);
            this.panel_addData.Name = "panel_addData";
            this.panel_addData.Size = new System.Drawing.Size(576, 78);
            this.panel_addData.TabIndex = 24;
            // 
            // tbFileName
            // 
            this.tbFileName.Location = new System.Drawing.Point(363, 43);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(105, 20);
            this.tbFileName.TabIndex = 26;
            this.tbFileName.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(331, 45);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 25;
            this.labelControl1.Text = "名称：";
            this.labelControl1.Visible = false;
            // 
            // FormMergeRootNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 251);
            this.Controls.Add(this.label_totalProgress);
            this.Controls.Add(this.panel_addData);
            this.Controls.Add(this.progressBar_All);
            this.Controls.Add(this.label_AllProcess);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.groupBox_Parameter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.Name = "FormMergeRootNode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "合并根节点";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBatchMergeRootNode_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_Parameter)).EndInit();
            this.groupBox_Parameter.ResumeLayout(false);
            this.groupBox_Parameter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ImgWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_TraingleNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ImgHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_All.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_filePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_savePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_addData)).EndInit();
            this.panel_addData.ResumeLayout(false);
            this.panel_addData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbFileName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// These controls are created and positioned in InitializeComponent. The click and closing
        /// handlers above are wired there too.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton button_Clear;
        private DevExpress.XtraEditors.SimpleButton button_AddData;
        private DevExpress.XtraEditors.GroupControl groupBox_Parameter;
        private DevExpress.XtraEditors.TextEdit textBox_ImgWidth;
        private DevExpress.XtraEditors.TextEdit textBox_TraingleNum;
        private DevExpress.XtraEditors.TextEdit textBox_ImgHeight;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label_totalProgress;
        private DevExpress.XtraEditors.ProgressBarControl progressBar_All;
        private DevExpress.XtraEditors.LabelControl label_AllProcess;
        private DevExpress.XtraEditors.SimpleButton button_Cancel;
        private DevExpress.XtraEditors.SimpleButton button_OK;
        private DevExpress.XtraEditors.TextEdit textBox_filePath;
        private DevExpress.XtraEditors.TextEdit textBox_savePath;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label5;
        /// <summary>
        /// The whole panel is disabled while a merge runs, which also blocks both of its buttons
        /// and both path boxes.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panel_addData;
        /// <summary>
        /// This box and its label are hidden from the start. Only the Clear button touches this
        /// box, and it does not take part in the merge call.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit tbFileName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
