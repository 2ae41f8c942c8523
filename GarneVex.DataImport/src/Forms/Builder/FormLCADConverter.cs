/*
 * Converts one vector file (the open dialog offers dwg, dxf, shp and kml) into an .lcad file, then
 * adds the outputs as layers on the main form's globe control. A run starts from button_OK_Click,
 * either by a click or from Load when autoTransfer is set. It reads both paths from the text
 * boxes, checks that the source exists and hands Excute to a thread-pool task. Excute subscribes
 * three DataProcessing events whose handlers marshal UI work back with BeginInvoke. Closing the
 * form calls Escape and detaches those handlers whenever dataProcessing is still set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.DataImport.Forms.Builder
{
    public class FormLCADConverter : GarneVex.Controls.FormBase.XtraFormBase
    {
        private DevExpress.XtraEditors.SimpleButton button_SaveData;
        private DevExpress.XtraEditors.SimpleButton button_AddData;
        private DevExpress.XtraEditors.SimpleButton button_OK;
        private DevExpress.XtraEditors.SimpleButton button_Cancel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem itemAddPrj;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem itemRemove;
        private System.Windows.Forms.ToolStripMenuItem itemRemoveAll;
        private DevExpress.XtraEditors.TextEdit textEditSrcPath;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEditDestPath;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;

        /// <summary>
        /// 要转换的文件路径
        /// </summary>
        public List<string> FilePath { get; set; }

        /// <summary>
        /// 数据加工
        /// </summary>
        private GarneVex.DataProcessingBuilder.DataProcessing dataProcessing = null;

        /// <summary>
        /// Last step value reported by the processor; it is written from the worker event and read
        /// inside the queued callback, so the bar shows whatever value is current when that
        /// callback runs.
        /// </summary>
        int subCurrentValue = 0;
        System.DateTime dtStart = System.DateTime.Now;

        /// <summary>
        /// Target .lcad path; Load derives it from the source, and each run overwrites it from the
        /// destination box before Excute passes it on.
        /// </summary>
        string destFile = string.Empty;
        /// <summary>
        /// When true, Load starts the conversion at once without waiting for a click.
        /// </summary>
        bool autoTransfer = false;
        /// <summary>
        /// Parent passed to AddData for every layer added after a successful run; it may stay null.
        /// </summary>
        private GarneVex.Core.Interface.Control.TreeView.ITxNode parentNode = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// FilePath must be assigned before the form is shown, since Load and button_OK_Click both
        /// index into it.
        /// </summary>
        public FormLCADConverter(bool autoTrans = false, GarneVex.Core.Interface.Control.TreeView.ITxNode _parentNode = null)
        {
            InitializeComponent();
            parentNode = _parentNode;
            this.autoTransfer = autoTrans;
        }

        private void FormLCADConverter_Load(object sender, EventArgs e)
        {
            // Example: C:\data\roads.shp gives C:\data\roads.lcad through ChangeExtension; with an
            // empty list the destination box gets an empty destFile.
            if (FilePath.Count > 0)
            {
                this.textEditSrcPath.Text = FilePath[0];
                destFile = System.IO.Path.ChangeExtension(FilePath[0], ".lcad");
            }

            textEditDestPath.Text = destFile;

            // Takes the same path as a click, with null sender and args, after both boxes are
            // filled.
            if (autoTransfer)
            {
                button_OK_Click(null, null);
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Edits in the text boxes win over the load-time values: the first list entry and
            // destFile are replaced.
            FilePath[0] = this.textEditSrcPath.Text;
            destFile = this.textEditDestPath.Text;

            if (!System.IO.File.Exists(FilePath[0]))
            {
                XtraMessageBox.Show(this, "要转换的矢量文件不存在！", "提示");
                return;
            }

            // Disabled so a second click cannot start a parallel run; both the success and error
            // handlers close the form instead of re-enabling it.
            this.button_OK.Enabled = false;


            subCurrentValue = 0;
            dtStart = DateTime.Now;
            this.progressBarControl1.Visible = true;
            this.progressBarControl1.Properties.PercentView = true;
            this.progressBarControl1.Properties.ShowTitle = true;
            progressBarControl1.Position = 0;

            // Runs off the UI thread so the form keeps repainting, which is why every handler
            // reaches controls through BeginInvoke.
            System.Threading.Tasks.Task.Run(Excute);
        }

        private void button_AddData_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = ("*.dwg,*.dxf,*.shp,*.kml|*.dwg;*.dxf;*.shp;*.kml");
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                this.textEditSrcPath.Text = ofd.FileName;
                // Strips the last four characters, a dot plus three letters for each filter entry.
                // For example, C:\x\a.dwg gives C:\x\a.lcad.
                this.textEditDestPath.Text = ofd.FileName.Substring(0, ofd.FileName.Length - 4) + ".lcad";
            }
        }

        private void button_SaveData_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = ("*.lcad|*.lcad");
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                this.textEditDestPath.Text = sfd.FileName;
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 数据加工

        /// <summary>
        /// 处理矢量数据转换处理
        /// </summary>
        public void Excute()
        {            
            // A new processor is created for each run, and the field keeps it so FormClosing can
            // stop it.
            dataProcessing = new GarneVex.DataProcessingBuilder.DataProcessing();
            dataProcessing.successEventHandler += new GarneVex.DataProcessingBuilder.DataProcessingSucessEventHandler(DataProcessing_successEventHandler);
            dataProcessing.processBarEventHandler += new GarneVex.DataProcessingBuilder.DataProcessingBarEventHandler(DataProcessing_processBarEventHandler);
            dataProcessing.errorEventHandler += new GarneVex.DataProcessingBuilder.DataProcessingErrorEventHandler(DataProcessing_errorEventHandler);


            dataProcessing.ProcessingVectorToLcad(FilePath[0], destFile, "");
        }

        private void DataProcessing_errorEventHandler(object sender, GarneVex.DataProcessingBuilder.DataProcessingErrorEventArgs e)
        {
            //记录日志
            string error = string.IsNullOrEmpty(e.ErrorInfo) ? "数据导入处理失败" : e.ErrorInfo;
            // The fallback text is used only for the log; the message box below shows e.ErrorInfo
            // as received.
            if (e.Exception != null)
                GarneVex.Core.VelviVio.Instance.LogManager.Logger.Error(error, e.Exception);
            else
                GarneVex.Core.VelviVio.Instance.LogManager.Logger.Error(error);

            
            // Close runs first, so FormClosing calls Escape and unsubscribes before the warning is
            // shown over the closing form.
            this.BeginInvoke(new Action(() =>
            {
                this.Close();

                XtraMessageBox.Show(this, e.ErrorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            ));
        }

        private void DataProcessing_processBarEventHandler(object sender, GarneVex.DataProcessingBuilder.DataProcessingBarEventArgs e)
        {
            subCurrentValue = e.CurrentSingleStep;
            // BeginInvoke queues the update without waiting, so the worker never blocks on the UI
            // thread.
            this.BeginInvoke(new Action(() =>
                      {
                          this.progressBarControl1.EditValue = subCurrentValue;
                      }
                     ));
        }

        /// <summary>
        /// 数据任务执行成功后调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataProcessing_successEventHandler(object sender, GarneVex.DataProcessingBuilder.DataProcessingSucessEventArgs e)
        {
            this.BeginInvoke(new Action(() =>
                       {
                           // Cleared before Close so FormClosing skips Escape and the unsubscribe
                           // for a run that has already finished.
                           dataProcessing = null;

                           this.Close();

                           // Each output path is checked against layers already on the globe; a
                           // loaded one gets a notice and is skipped, and the rest are added under
                           // parentNode.
                           for (int i = 0; i < e.FilePath.Count; i++)
                           {
                               var isload = GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.IsLayerExist(e.FilePath[i]);
                               if (isload)
                               {
                                   XtraMessageBox.Show(this, e.FilePath[i] + "图层已加载", "提示");
                                   continue;
                               }

                               var mNode = GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.AddData(e.FilePath[i],parentNode);
                               // AddData may return null, in which case Location is not called.
                               mNode?.Location();
                           }
                       }
                  ));
        }
        #endregion

        private void FormLCADConverter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Escape is called while the handlers are still attached; they are removed only
            // afterwards.
            dataProcessing?.Escape();

            if (dataProcessing != null)
            {
                dataProcessing.successEventHandler -= DataProcessing_successEventHandler;
                dataProcessing.errorEventHandler -= new GarneVex.DataProcessingBuilder.DataProcessingErrorEventHandler(DataProcessing_errorEventHandler);
                dataProcessing.processBarEventHandler -= new GarneVex.DataProcessingBuilder.DataProcessingBarEventHandler(DataProcessing_processBarEventHandler);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and also wires Load and FormClosing, which carry the run start and the
        /// cleanup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button_SaveData = new DevExpress.XtraEditors.SimpleButton();
            this.button_AddData = new DevExpress.XtraEditors.SimpleButton();
            this.button_OK = new DevExpress.XtraEditors.SimpleButton();
            this.button_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemAddPrj = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.itemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.itemRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.textEditSrcPath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditDestPath = new DevExpress.XtraEditors.TextEdit();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSrcPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDestPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // button_SaveData
            // 
            this.button_SaveData.Location = new System.Drawing.Point(535, 57);
            this.button_SaveData.Name = "button_SaveData";
            this.button_SaveData.Size = new System.Drawing.Size(35, 24);
            this.button_SaveData.TabIndex = 6;
            this.button_SaveData.Text = "...";
            this.button_SaveData.Click += new System.EventHandler(this.button_SaveData_Click);
            // 
            // button_AddData
            // 
            this.button_AddData.Location = new System.Drawing.Point(535, 18);
            this.button_AddData.Name = "button_AddData";
            this.button_AddData.Size = new System.Drawing.Size(35, 24);
            this.button_AddData.TabIndex = 5;
            this.button_AddData.Text = "...";
            this.button_AddData.Click += new System.EventHandler(this.button_AddData_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(450, 96);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(56, 24);
            this.button_OK.TabIndex = 17;
            this.button_OK.Text = "执行";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(514, 96);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(56, 24);
            this.button_Cancel.TabIndex = 18;
            this.button_Cancel.Text = "退出";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemAddPrj,
            this.toolStripSeparator1,
            this.itemRemove,
            this.itemRemoveAll});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 76);
            // 
            // itemAddPrj
            // 
            this.itemAddPrj.Name = "itemAddPrj";
            this.itemAddPrj.Size = new System.Drawing.Size(148, 22);
            this.itemAddPrj.Text = "添加投影文件";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // itemRemove
            // 
            this.itemRemove.Name = "itemRemove";
            this.itemRemove.Size = new System.Drawing.Size(148, 22);
            this.itemRemove.Text = "移除选中";
            // 
            // itemRemoveAll
            // 
            this.itemRemoveAll.Name = "itemRemoveAll";
            this.itemRemoveAll.Size = new System.Drawing.Size(148, 22);
            this.itemRemoveAll.Text = "移除全部";
            // 
            // textEditSrcPath
            // 
            this.textEditSrcPath.Location = new System.Drawing.Point(104, 18);
            this.textEditSrcPath.Name = "textEditSrcPath";
            this.textEditSrcPath.Size = new System.Drawing.Size(425, 20);
            this.textEditSrcPath.TabIndex = 23;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(26, 21);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 24;
            this.labelControl1.Text = "要转换的矢量";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(26, 60);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "转换成的矢量";
            // 
            // textEditDestPath
            // 
            this.textEditDestPath.Location = new System.Drawing.Point(104, 57);
            this.textEditDestPath.Name = "textEditDestPath";
            this.textEditDestPath.Size = new System.Drawing.Size(425, 20);
            this.textEditDestPath.TabIndex = 25;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(26, 102);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(408, 18);
            this.progressBarControl1.TabIndex = 27;
            // 
            // FormLCADConverter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(591, 137);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.textEditDestPath);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textEditSrcPath);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_SaveData);
            this.Controls.Add(this.button_AddData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormLCADConverter";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "矢量格式转换lcad";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLCADConverter_FormClosing);
            this.Load += new System.EventHandler(this.FormLCADConverter_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditSrcPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDestPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
