/*
 * Runs an LCAD vector conversion on a background task while a small dialog shows progress and
 * offers cancellation. Load creates the converter, stores it under a lock and hands it to
 * RunConvert on a pool thread. Progress events are marshalled back to the progress bar, and the
 * final result reaches OnWorkerComplete on the UI thread through BeginInvoke. For KMZ the
 * converter writes a temporary KML, which is then zipped into the output path as a single doc.kml
 * entry. The cancel button and form closing share two volatile flags and the lock-guarded
 * converter reference with the worker, and a cancelled export deletes both the temporary KML and
 * the output file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.DataConvertor;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Controls;
using Path = System.IO.Path;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// LCAD →（KML / KMZ / TPKG）导出。
    /// </summary>
    public class FrmLcadVectorKmlExport : DevExpress.XtraEditors.XtraForm
    {
        private readonly string _inputLcadPath;
        private readonly string _outputPath;
        private readonly LcadVectorExportTarget _exportTarget;

        /// <summary>
        /// Holds the converter that is currently running, or null. It is written by Load and
        /// cleared by RunConvert's finally, always under _convertorLock; since it is cleared before
        /// Dispose, an escape request either reaches the live converter or finds null.
        /// </summary>
        private VectorConvertor _convertor;
        private readonly object _convertorLock = new object();

        /// <summary>
        /// True from Load until the worker's finally block; while it is false, the cancel button
        /// and FormClosing do nothing. Volatile because it is written on the worker thread and read
        /// on the UI thread.
        /// </summary>
        private volatile bool _workerRunning;
        /// <summary>
        /// Set on the UI thread once the user confirms cancelling; read by the worker after Build,
        /// by the progress handler and by OnWorkerComplete.
        /// </summary>
        private volatile bool _userRequestedCancel;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl1;
        private ProgressBarControl progressBarControl1;
        private SimpleButton simpleButtonCancel;

        /// <summary>
        /// 在持锁下请求停止当前 <see cref="VectorConvertor"/>（与 <see cref="RunConvert"/> 的 <c>finally</c> 中清空引用一致）。
        /// </summary>
        private void RequestVectorConvertorEscape()
        {
            lock (_convertorLock)
            {
                var vc = _convertor;
                if (vc != null)
                    vc.Escape = true;
            }
        }

        /// <param name="inputLcadPath">LCAD 触控成图文件</param>
        /// <param name="outputPath">最终 KML 路径</param>
        public FrmLcadVectorKmlExport(string inputLcadPath, string outputPath)
            : this(inputLcadPath, outputPath, LcadVectorExportTarget.Kml)
        {
        }

        /// <param name="outputPath"><see cref="LcadVectorExportTarget.Kmz"/>：最终 .kmz 路径；否则为与导出格式相同的输出文件。</param>
        public FrmLcadVectorKmlExport(string inputLcadPath, string outputPath, LcadVectorExportTarget exportTarget)
        {
            _inputLcadPath = inputLcadPath ?? throw new ArgumentNullException(nameof(inputLcadPath));
            _outputPath = outputPath ?? throw new ArgumentNullException(nameof(outputPath));
            _exportTarget = exportTarget;
            InitializeComponent();
            // Must run after InitializeComponent, because it overwrites the label and title that
            // the designer code fills with the KML text.
            ApplyExportTargetUi();
        }

        private void ApplyExportTargetUi()
        {
            // Any target other than Tpkg or Kmz gets the KML texts.
            if (_exportTarget == LcadVectorExportTarget.Tpkg)
            {
                labelControl1.Text = "正在将 LCAD 导出为 TPKG，请稍候…";
                Text = "LCAD 导出 TPKG";
            }
            else if (_exportTarget == LcadVectorExportTarget.Kmz)
            {
                labelControl1.Text = "正在将 LCAD 导出为 KMZ，请稍候…";
                Text = "LCAD 导出 KMZ";
            }
            else
            {
                labelControl1.Text = "正在将 LCAD 导出为 KML，请稍候…";
                Text = "LCAD 导出 KML";
            }
        }

        private static string ExportTargetLogTag(LcadVectorExportTarget t)
        {
            if (t == LcadVectorExportTarget.Tpkg) return "TPKG";
            if (t == LcadVectorExportTarget.Kmz) return "KMZ";
            return "KML";
        }

        /// <summary>
        /// Creates or overwrites kmzPath with a zip archive whose only entry, doc.kml, holds a byte
        /// copy of the KML file.
        /// </summary>
        private static void PackKmlIntoDocKmz(string kmlPath, string kmzPath)
        {
            if (string.IsNullOrEmpty(kmlPath) || !File.Exists(kmlPath))
                throw new FileNotFoundException("未找到用于封装的 KML 文件。", kmlPath ?? "");
            var dir = Path.GetDirectoryName(kmzPath);
            // A bare file name yields an empty directory, so the directory is created only when
            // the path names one that does not exist yet.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            using (var fs = new FileStream(kmzPath, FileMode.Create, FileAccess.Write, FileShare.None))
            using (var zip = new ZipArchive(fs, ZipArchiveMode.Create))
            {
                var entry = zip.CreateEntry("doc.kml", CompressionLevel.Optimal);
                // The KML is opened with read, write and delete sharing, so another handle still
                // open on the temporary file does not block the copy.
                using (var entryStream = entry.Open())
                using (var kmlStream = new FileStream(kmlPath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete))
                {
                    kmlStream.CopyTo(entryStream);
                }
            }
        }

        /// <summary>
        /// A blank path is ignored and every delete error is swallowed, so cleanup can never throw
        /// out of a finally block.
        /// </summary>
        private static void SafeDeleteFileIfExists(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return;
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch
            {
                // ignore
            }
        }

        /// <summary>
        /// 用户选「是」取消后：删除导出工作文件（KMZ 临时 KML、已封装的 KMZ 等），避免半成品残留。
        /// </summary>
        private void CleanupExportFilesAfterUserCancel(string tempKmlForKmz)
        {
            SafeDeleteFileIfExists(tempKmlForKmz);
            // The output path is deleted for every target, not only KMZ, so a cancelled export
            // leaves no partial result.
            SafeDeleteFileIfExists(_outputPath);
        }

        private void FrmLcadVectorKmlExport_Load(object sender, EventArgs e)
        {
            progressBarControl1.Properties.Minimum = 0;
            // The 0–100 range matches the percentage computed in the progress handler.
            progressBarControl1.Properties.Maximum = 100;
            progressBarControl1.Position = 0;
            simpleButtonCancel.Enabled = true;
            // Set before the converter exists, so closing during startup already prompts.
            _workerRunning = true;

            VectorConvertor vc;
            try
            {
                vc = new VectorConvertor();
                lock (_convertorLock) { _convertor = vc; }
            }
            catch (Exception ex)
            {
                _workerRunning = false;
                lock (_convertorLock) { _convertor = null; }
                VelviVio.Instance?.LogManager?.Logger?.Error("LCAD 导出：初始化 VectorConvertor 失败", ex);
                XtraMessageBox.Show(this, "无法初始化转换组件：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // _workerRunning is false again here, so FormClosing closes without prompting.
                Close();
                return;
            }

            // Fire-and-forget: the outcome returns only through the BeginInvoke at the end of
            // RunConvert.
            Task.Run(() => RunConvert(vc));
        }

        private void RunConvert(VectorConvertor vc)
        {
            bool success = false;
            Exception caught = null;
            string tempKmlForKmz = null;
            try
            {
                try
                {
                    vc.BIDGetProgressInfoEvent += VectorConvertor_BIDGetProgressInfoEvent;
                    vc.SetInputFilePath(_inputLcadPath);
                    var outForConvert = _outputPath;
                    if (_exportTarget == LcadVectorExportTarget.Kmz)
                    {
                        // The "N" format gives 32 hex digits without dashes, so concurrent exports
                        // never share a temporary name.
                        tempKmlForKmz = Path.Combine(Path.GetTempPath(), "lcad_vec_" + Guid.NewGuid().ToString("N") + ".kml");
                        outForConvert = tempKmlForKmz;
                    }
                    vc.SetOutputFilePath(outForConvert);
                    // Escape is reset before Build, which can discard a cancel made before this
                    // point; the progress handler re-applies it on each tick while the cancel flag
                    // is set.
                    vc.Escape = false;
                    success = vc.Build();
                    // 用户已点「取消」时不得当成功并封装/提示
                    if (_userRequestedCancel)
                        success = false;
                    if (success && _exportTarget == LcadVectorExportTarget.Kmz && !_userRequestedCancel)
                    {
                        // A missing temporary file is turned into an exception so it is reported
                        // like any other failure.
                        if (string.IsNullOrEmpty(tempKmlForKmz) || !File.Exists(tempKmlForKmz))
                            throw new IOException("转换未生成 KML 临时文件，无法封装为 KMZ。");
                        PackKmlIntoDocKmz(tempKmlForKmz, _outputPath);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown; it is passed to OnWorkerComplete, which shows
                    // its message.
                    caught = ex;
                    var tag = ExportTargetLogTag(_exportTarget);
                    VelviVio.Instance.LogManager.Logger.Error("LCAD 导出 " + tag + " 失败", ex);
                }
            }
            finally
            {
                if (vc != null)
                {
                    try
                    {
                        // Unsubscribed before Dispose, so no further progress is posted to the
                        // form.
                        vc.BIDGetProgressInfoEvent -= VectorConvertor_BIDGetProgressInfoEvent;
                    }
                    catch
                    {
                        // ignore
                    }

                    // The reference is cleared under the lock before Dispose, matching the lock in
                    // RequestVectorConvertorEscape.
                    lock (_convertorLock)
                    {
                        _convertor = null;
                    }

                    try
                    {
                        vc.Dispose();
                    }
                    catch
                    {
                        // ignore
                    }
                }

                // Cleared before cleanup, so a close from this point on no longer prompts.
                _workerRunning = false;
                if (_userRequestedCancel)
                {
                    CleanupExportFilesAfterUserCancel(tempKmlForKmz);
                }
                else if (!string.IsNullOrEmpty(tempKmlForKmz))
                {
                    try
                    {
                        if (File.Exists(tempKmlForKmz))
                            File.Delete(tempKmlForKmz);
                    }
                    catch
                    {
                        // ignore
                    }
                }
            }

            // Runs after the finally block, so the converter is already disposed and the files are
            // cleaned up when the UI reacts.
            BeginInvoke(new Action(() => OnWorkerComplete(success, caught)));
        }

        private void OnWorkerComplete(bool success, Exception caught)
        {
            // The form may already be closed, for example after the user confirmed closing
            // mid-export.
            if (IsDisposed)
                return;

            simpleButtonCancel.Enabled = false;

            if (_userRequestedCancel)
            {
                // Temporary KML is already handled by the worker; this pass deletes the output
                // once more on the UI thread and closes without a message.
                CleanupExportFilesAfterUserCancel(null);
                Close();
                return;
            }

            if (caught != null)
            {
                XtraMessageBox.Show(this, "导出失败：" + caught.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
                return;
            }

            // Success is reported only when Build succeeded and the output file actually exists.
            if (success && File.Exists(_outputPath))
            {
                progressBarControl1.Position = 100;
                var doneMsg = _exportTarget == LcadVectorExportTarget.Tpkg
                    ? "TPKG 另存已成功！"
                    : _exportTarget == LcadVectorExportTarget.Kmz
                        ? "KMZ 另存已成功！"
                        : "KML 另存已成功！";
                var xtra = MessageArgs.GetYesNo(this, "提示", doneMsg, MessageBoxIcon.None, "打开文件夹", "确定");
                var dr = XtraMessageBox.Show(xtra);
                if (dr == DialogResult.Yes)
                {
                    // Forward slashes become backslashes so the /select argument of explorer.exe
                    // can highlight the file.
                    var path = _outputPath.Replace("/", "\\").Replace("\\", "\\");
                    Process.Start("explorer.exe", "/select,\"" + path + "\"");
                }
            }
            else if (success)
            {
                // Build reported success but the target file is absent.
                XtraMessageBox.Show(this, "转换已结束，但未在目标路径找到输出文件。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                XtraMessageBox.Show(this, "另存失败！如需帮助请联系产品客服。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            Close();
        }

        private void VectorConvertor_BIDGetProgressInfoEvent(ProgressEventArgs e)
        {
            if (_userRequestedCancel)
                RequestVectorConvertorEscape();
            // BeginInvoke needs a live window handle, so updates stop once the form is gone or not
            // yet shown.
            if (IsDisposed || !IsHandleCreated) return;
            try
            {
                // The ratio is clamped to 0..1 and scaled, e.g. 0.427 gives 43, 1.3 gives 100 and
                // -0.1 gives 0.
                var pos = (int)Math.Round(Math.Min(1d, Math.Max(0d, e.Ratio)) * 100);
                BeginInvoke(new Action(() =>
                {
                    // The control may be disposed by the time the posted update runs.
                    if (!progressBarControl1.IsDisposed)
                        progressBarControl1.Position = pos;
                }));
            }
            catch
            {
                // ignore
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            if (!_workerRunning)
                return;
            // The default button is No, so pressing Enter keeps the export running.
            var dr = XtraMessageBox.Show(this, "是否取消当前另存为操作？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr != DialogResult.Yes)
                return;
            _userRequestedCancel = true;
            // The flag is set first so that the worker, reading it after Build, treats the run as
            // cancelled even if the escape lands late.
            RequestVectorConvertorEscape();
        }

        private void FrmLcadVectorKmlExport_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!_workerRunning)
                return;
            // After a confirmed cancel the form closes without asking again.
            if (!_userRequestedCancel)
            {
                var dr = XtraMessageBox.Show(this, "导出尚未完成，是否取消并关闭？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }

                _userRequestedCancel = true;
            }

            // Closing goes ahead while the worker is still stopping; OnWorkerComplete later
            // returns early once it sees the form disposed.
            RequestVectorConvertorEscape();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.progressBarControl1 = new ProgressBarControl();
            this.simpleButtonCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 20);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(220, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "正在将 LCAD 导出为 KML，请稍候…";
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBarControl1.Location = new System.Drawing.Point(24, 48);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.PercentView = true;
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new System.Drawing.Size(400, 22);
            this.progressBarControl1.TabIndex = 1;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonCancel.Location = new System.Drawing.Point(349, 88);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancel.TabIndex = 2;
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += new EventHandler(this.simpleButtonCancel_Click);
            // 
            // FrmLcadVectorKmlExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 128);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLcadVectorKmlExport";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LCAD 导出 KML";
            this.FormClosing += new FormClosingEventHandler(this.FrmLcadVectorKmlExport_FormClosing);
            this.Load += new EventHandler(this.FrmLcadVectorKmlExport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
