/*
 * Shows a dialog that converts a GPX file to a .tpkg file on a background task. It proposes an
 * output path and layer name from the GPX path, and keeps them in step: editing the name rebuilds
 * the path inside the remembered directory, and a red warning appears when that path already
 * exists. buttonOk_Click checks the inputs and locks the editors. It then runs
 * GpxToTpkgConverter.Build with a cancellation token and a progress callback, posting every UI
 * update back with BeginInvoke. On success the user may add the output under the parent node.
 * Cancel and form closing both cancel the token, then call Stop and Wait on the task.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.DataImport.Classes.DataBuilder.Gpx;

namespace GarneVex.DataImport.Forms
{
    public class FrmImportGpxToTpkg : XtraFormBase
    {
        private readonly string _gpxFilePath;
        /// <summary>
        /// Tree node under which the converted file is added when the user chooses to load it.
        /// </summary>
        private readonly ITxNode _parentNode;
        /// <summary>
        /// Stays null until OK is first clicked; cancel and closing test it to decide whether there
        /// is work to stop.
        /// </summary>
        private PribevikTask _builder;
        /// <summary>
        /// Directory of the current save path; txtLayerName_TextChanged does nothing while it is
        /// null or empty.
        /// </summary>
        private string _saveDir;
        /// <summary>
        /// A new source is made on each OK click; while it is null, FormClosing skips its cancel
        /// sequence.
        /// </summary>
        private CancellationTokenSource _cts;
        private ProgressBarControl progressBarLoadOsgb;
        private SimpleButton buttonCancel;
        private SimpleButton buttonOk;
        private GroupControl groupBoxImport;
        private SimpleButton btnSelectSavePath;
        private LabelControl labelWarning;
        private TextEdit txtLayerName;
        private LabelControl labelControl4;
        private CheckEdit chkIsGcj02;
        private LabelControl labelControl2;
        private TextEdit textSavePath;
        private SimpleButton btnSelectGpx;
        private TextEdit textGpxPath;
        private LabelControl labelControl1;
        private TxSceneControl GlobeControl => VelviVio.Instance.MainForm.GlobeControl;
        private System.ComponentModel.IContainer components = null;

        public FrmImportGpxToTpkg(string filePath, ITxNode parentNode)
        {
            // Controls exist only after InitializeComponent, so the settings below must follow it.
            InitializeComponent();
            _gpxFilePath = filePath;
            _parentNode = parentNode;
            progressBarLoadOsgb.Properties.PercentView = true;
            textGpxPath.Text = filePath;

            Load += FrmImportGpxToTpkg_Load;
            FormClosing += FrmImportGpxToTpkg_FormClosing;
        }

        private void FrmImportGpxToTpkg_Load(object sender, EventArgs e)
        {
            progressBarLoadOsgb.Visible = false;
            RefreshControl();
        }

        private void RefreshControl()
        {
            // ChangeExtension swaps the extension, e.g. "D:\tracks\run.gpx" gives
            // "D:\tracks\run.tpkg", directory "D:\tracks" and layer name "run". Setting the name
            // raises TextChanged, which rebuilds the same path from _saveDir.
            textSavePath.Text = Path.ChangeExtension(textGpxPath.Text, "tpkg");
            if (!string.IsNullOrWhiteSpace(textSavePath.Text))
            {
                _saveDir = Path.GetDirectoryName(textSavePath.Text);
                txtLayerName.Text = Path.GetFileNameWithoutExtension(textSavePath.Text);
                UpdateWarning();
            }
        }

        private void UpdateWarning()
        {
            // Only a visual hint; buttonOk_Click checks file existence again before starting.
            labelWarning.Visible = File.Exists(textSavePath.Text);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            string gpxPath = textGpxPath.Text;
            string savePath = textSavePath.Text;

            // Checks run in order; the first failure shows a message and returns before anything
            // is started.
            if (string.IsNullOrWhiteSpace(gpxPath))
            {
                XtraMessageBox.Show(this, "请选择 GPX 文件！", "提示");
                return;
            }

            if (!File.Exists(gpxPath))
            {
                XtraMessageBox.Show(this, "GPX 文件不存在！", "提示");
                return;
            }

            if (string.IsNullOrWhiteSpace(txtLayerName.Text))
            {
                XtraMessageBox.Show("图层名称不能为空！", "提示");
                return;
            }

            if (string.IsNullOrWhiteSpace(savePath))
            {
                XtraMessageBox.Show(this, "保存文件路径不能为空！", "提示");
                return;
            }

            if (File.Exists(savePath))
            {
                XtraMessageBox.Show(this, "该 tpkg 图层文件已存在，请重新修改图层名称！", "提示");
                return;
            }

            // Freezes inputs while the worker runs; the cancel button stays enabled.
            Cursor = Cursors.WaitCursor;
            buttonOk.Enabled = false;
            progressBarLoadOsgb.Visible = true;
            progressBarLoadOsgb.Position = 0;

            btnSelectGpx.Enabled = false;
            btnSelectSavePath.Enabled = false;
            txtLayerName.Enabled = false;
            chkIsGcj02.Enabled = false;

            // The checkbox is read on the UI thread and captured with the two paths, so the worker
            // never touches controls directly.
            bool isGcj02 = chkIsGcj02.Checked;
            _cts = new CancellationTokenSource();
            _builder = new PribevikTask(() =>
            {
                try
                {
                    CancellationToken ct = _cts.Token;
                    var result = GpxToTpkgConverter.Build(
                        gpxPath, savePath, isGcj02, ct,
                        (ratio) =>
                        {
                            // Runs on the worker thread; it drops updates once the handle is gone,
                            // otherwise posts them. A ratio of 0.375 truncates to 37 percent.
                            if (!IsHandleCreated) return;
                            BeginInvoke(new Action(() =>
                            {
                                progressBarLoadOsgb.Position = (int)(ratio * 100);
                            }));
                        });

                    // When RequestStop returns true, the result is discarded and nothing is posted
                    // to the form.
                    if (_builder.RequestStop()) return;

                    BeginInvoke(new Action(() =>
                    {
                        // Item1 false means failure; Item3 carries the converter's message, logged
                        // with a prefix.
                        if (!result.Item1)
                        {
                            string msg = string.IsNullOrEmpty(result.Item3)
                                ? "GPX导入处理失败"
                                : "GPX导入处理失败：" + result.Item3;
                            VelviVio.Instance?.LogManager?.Logger?.Error(msg);
                            XtraMessageBox.Show(this, result.Item3, "提示", MessageBoxButtons.OK);
                            Close();
                            return;
                        }

                        progressBarLoadOsgb.Position = 100;

                        // Item2 is reported as the number of generated features.
                        DialogResult dialogResult = XtraMessageBox.Show(this,
                            $"转换完成，共生成 {result.Item2} 个要素。是否加载到三维场景中？",
                            "提示", MessageBoxButtons.OKCancel);

                        if (dialogResult == DialogResult.OK)
                        {
                            var node = VelviVio.Instance.MainForm.GlobeControl.AddData(savePath, _parentNode);
                            // Location is called only when AddData returns a node.
                            node?.Location();
                        }

                        // Setting OK before Close makes FormClosing skip cancellation.
                        DialogResult = DialogResult.OK;
                        Close();
                    }));
                }
                catch (Exception ex)
                {
                    // Logged on the worker thread; the message box is posted only while the handle
                    // still exists.
                    VelviVio.Instance?.LogManager?.Logger?.Error("GPX导入处理失败", ex);
                    if (!IsHandleCreated) return;
                    BeginInvoke(new Action(() =>
                    {
                        XtraMessageBox.Show(this, "处理失败：" + ex.Message, "提示", MessageBoxButtons.OK);
                        Close();
                    }));
                }
            });

            // Started only after _builder is assigned, because the lambda reads _builder.
            _builder.Start();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Asks for confirmation only once a task has been created; declining returns and
            // leaves the task running.
            if (_builder != null && DialogResult.OK !=
                XtraMessageBox.Show("数据正在处理中，是否取消处理？", "提示",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
            {
                return;
            }

            if (_builder != null)
            {
                // The token is cancelled first so the converter can see it before Stop and Wait
                // are called.
                _cts?.Cancel();
                _builder.Stop();
                _builder.Wait();
            }

            // Because the result is Cancel, FormClosing runs its cancel sequence again.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FrmImportGpxToTpkg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Also covers closing from the title bar; skipped after a successful run or when
            // nothing was started.
            if (DialogResult != DialogResult.OK && _cts != null)
            {
                _cts.Cancel();
                _builder?.Stop();
                _builder?.Wait();
            }
        }

        private void btnSelectGpx_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog
            {
                Filter = "GPX 文件(*.gpx)|*.gpx",
                Multiselect = false
            };

            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                textGpxPath.Text = fileDialog.FileName;
                // A new GPX file re-derives the save path, directory and layer name.
                RefreshControl();
            }
        }

        private void btnSelectSavePath_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            // Falls back to the directory of the current save path when _saveDir is null.
            saveDialog.InitialDirectory = _saveDir ?? Path.GetDirectoryName(textSavePath.Text);
            saveDialog.Filter = "*.tpkg|*.tpkg";
            saveDialog.FileName = Path.GetFileName(textSavePath.Text);
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                textSavePath.Text = saveDialog.FileName;
                _saveDir = Path.GetDirectoryName(textSavePath.Text);
                // Setting the name raises TextChanged, which rebuilds the path from _saveDir and
                // updates the warning, since this method does not call UpdateWarning itself.
                txtLayerName.Text = Path.GetFileNameWithoutExtension(textSavePath.Text);
            }
        }

        private void txtLayerName_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_saveDir)) return;
            // E.g. _saveDir "D:\tracks" and name "morning" give "D:\tracks\morning.tpkg".
            string newPath = Path.Combine(_saveDir, txtLayerName.Text + ".tpkg");
            textSavePath.Text = newPath;
            UpdateWarning();
        }

        #region 界面
        /// <summary>
        /// Disposes the components container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// textGpxPath and textSavePath are read-only, so the paths change only through the dialogs
        /// and the layer name; chkIsGcj02 starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarLoadOsgb = new DevExpress.XtraEditors.ProgressBarControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.groupBoxImport = new DevExpress.XtraEditors.GroupControl();
            this.btnSelectSavePath = new DevExpress.XtraEditors.SimpleButton();
            this.labelWarning = new DevExpress.XtraEditors.LabelControl();
            this.txtLayerName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.chkIsGcj02 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textSavePath = new DevExpress.XtraEditors.TextEdit();
            this.btnSelectGpx = new DevExpress.XtraEditors.SimpleButton();
            this.textGpxPath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxImport)).BeginInit();
            this.groupBoxImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLayerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsGcj02.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSavePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textGpxPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarLoadOsgb
            // 
            this.progressBarLoadOsgb.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.progressBarLoadOsgb.Location = new Point(12, 184);
            this.progressBarLoadOsgb.Margin = new Padding(4);
            this.progressBarLoadOsgb.Name = "progressBarLoadOsgb";
            this.progressBarLoadOsgb.Size = new Size(364, 20);
            this.progressBarLoadOsgb.TabIndex = 52;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonCancel.Location = new Point(463, 181);
            this.buttonCancel.Margin = new Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(65, 26);
            this.buttonCancel.TabIndex = 57;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonOk.Location = new Point(388, 181);
            this.buttonOk.Margin = new Padding(4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(65, 26);
            this.buttonOk.TabIndex = 56;
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // groupBoxImport
            // 
            this.groupBoxImport.Controls.Add(this.btnSelectSavePath);
            this.groupBoxImport.Controls.Add(this.labelWarning);
            this.groupBoxImport.Controls.Add(this.txtLayerName);
            this.groupBoxImport.Controls.Add(this.labelControl4);
            this.groupBoxImport.Controls.Add(this.chkIsGcj02);
            this.groupBoxImport.Controls.Add(this.labelControl2);
            this.groupBoxImport.Controls.Add(this.textSavePath);
            this.groupBoxImport.Controls.Add(this.btnSelectGpx);
            this.groupBoxImport.Controls.Add(this.textGpxPath);
            this.groupBoxImport.Controls.Add(this.labelControl1);
            this.groupBoxImport.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBoxImport.Location = new Point(12, 12);
            this.groupBoxImport.Name = "groupBoxImport";
            this.groupBoxImport.Size = new Size(516, 156);
            this.groupBoxImport.TabIndex = 68;
            this.groupBoxImport.Text = "导入 GPX 文件";
            // 
            // btnSelectSavePath
            // 
            this.btnSelectSavePath.Location = new Point(442, 117);
            this.btnSelectSavePath.Margin = new Padding(4);
            this.btnSelectSavePath.Name = "btnSelectSavePath";
            this.btnSelectSavePath.Size = new Size(60, 22);
            this.btnSelectSavePath.TabIndex = 76;
            this.btnSelectSavePath.Text = "选择";
            this.btnSelectSavePath.Click += new EventHandler(this.btnSelectSavePath_Click);
            // 
            // labelWarning
            // 
            this.labelWarning.Appearance.Font = new Font("Tahoma", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelWarning.Appearance.ForeColor = Color.Red;
            this.labelWarning.Appearance.Options.UseFont = true;
            this.labelWarning.Appearance.Options.UseForeColor = true;
            this.labelWarning.Location = new Point(445, 86);
            this.labelWarning.Margin = new Padding(4);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new Size(84, 28);
            this.labelWarning.TabIndex = 75;
            this.labelWarning.Text = "图层已存在\r\n需更改名称";
            // 
            // txtLayerName
            // 
            this.txtLayerName.AllowDrop = true;
            this.txtLayerName.Location = new Point(98, 88);
            this.txtLayerName.Margin = new Padding(4);
            this.txtLayerName.Name = "txtLayerName";
            this.txtLayerName.Size = new Size(336, 20);
            this.txtLayerName.TabIndex = 74;
            this.txtLayerName.TextChanged += new EventHandler(this.txtLayerName_TextChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new Point(20, 91);
            this.labelControl4.Margin = new Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(72, 14);
            this.labelControl4.TabIndex = 73;
            this.labelControl4.Text = "图层名称：";
            // 
            // chkIsGcj02
            // 
            this.chkIsGcj02.EditValue = true;
            this.chkIsGcj02.Location = new Point(96, 53);
            this.chkIsGcj02.Name = "chkIsGcj02";
            this.chkIsGcj02.Properties.Caption = "国行设备导出数据（GCJ02 火星坐标）";
            this.chkIsGcj02.Size = new Size(338, 20);
            this.chkIsGcj02.TabIndex = 72;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(20, 121);
            this.labelControl2.Margin = new Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(72, 14);
            this.labelControl2.TabIndex = 71;
            this.labelControl2.Text = "转换后路径：";
            // 
            // textSavePath
            // 
            this.textSavePath.AllowDrop = true;
            this.textSavePath.Location = new Point(98, 118);
            this.textSavePath.Margin = new Padding(4);
            this.textSavePath.Name = "textSavePath";
            this.textSavePath.Properties.ReadOnly = true;
            this.textSavePath.Size = new Size(336, 20);
            this.textSavePath.TabIndex = 70;
            // 
            // btnSelectGpx
            // 
            this.btnSelectGpx.Location = new Point(442, 22);
            this.btnSelectGpx.Margin = new Padding(4);
            this.btnSelectGpx.Name = "btnSelectGpx";
            this.btnSelectGpx.Size = new Size(60, 22);
            this.btnSelectGpx.TabIndex = 69;
            this.btnSelectGpx.Text = "选择";
            this.btnSelectGpx.Click += new EventHandler(this.btnSelectGpx_Click);
            // 
            // textGpxPath
            // 
            this.textGpxPath.AllowDrop = true;
            this.textGpxPath.Location = new Point(98, 23);
            this.textGpxPath.Margin = new Padding(4);
            this.textGpxPath.Name = "textGpxPath";
            this.textGpxPath.Properties.ReadOnly = true;
            this.textGpxPath.Size = new Size(336, 20);
            this.textGpxPath.TabIndex = 68;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(20, 26);
            this.labelControl1.Margin = new Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(72, 14);
            this.labelControl1.TabIndex = 67;
            this.labelControl1.Text = "源数据路径：";
            // 
            // FrmImportGpxToTpkg
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(540, 220);
            this.Controls.Add(this.groupBoxImport);
            this.Controls.Add(this.progressBarLoadOsgb);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.Margin = new Padding(4);
            this.Name = "FrmImportGpxToTpkg";
            this.PointLocation = new Point(15, 15);
            this.Text = "导入 GPX 文件";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxImport)).EndInit();
            this.groupBoxImport.ResumeLayout(false);
            this.groupBoxImport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLayerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsGcj02.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSavePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textGpxPath.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
