/*
 * Loads a coordinate text file, analyzes it on a worker thread into a preview result, re-analyzes
 * the cached text when column choices change, and exports that preview to an output package. The
 * fields _lastParsedFileText and _lastPreview are filled by RunLoadAndParseAsync, and both the
 * re-parse and export paths read them, so loading must come first. _parseBusy keeps a re-parse
 * from overlapping a load. After a successful export the globe preview is cleared and the
 * workbench returns to its welcome state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.BasePlugin.Classes;
using GarneVex.AiCoordsAssistant.Services;
using GarneVex.Controls;
using GarneVex.Core;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    public partial class UcTextCoordsWorkbench
    {
        private static readonly Color RecognMoreDefaultForeColor = Color.FromArgb(55, 65, 81);
        private static readonly Color RecognMoreWarnForeColor = Color.FromArgb(192, 57, 43);
        /// <summary>
        /// Extensions are compared ignoring case, so ".CSV" and ".csv" both match.
        /// </summary>
        private static readonly HashSet<string> TextCoordsImportExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".txt", ".dat", ".csv", ".xls", ".xlsx" };

        private enum PlaceCmAdjustStage { None, Base, West, East }
        private enum RecognitionTier { Reliable, MaybeOff, Exception, Failed }
        private enum WizardStep { Welcome, Parsing, Result }

        /// <summary>
        /// Pairs a pick key with its display text. Null arguments become empty strings, and
        /// ToString returns the display text so list controls show it.
        /// </summary>
        private sealed class TextCoordsPickToken
        {
            public TextCoordsPickToken(string pickKey, string displayText)
            {
                PickKey = pickKey ?? "";
                DisplayText = displayText ?? "";
            }
            public string PickKey { get; }
            public string DisplayText { get; }
            public override string ToString() => DisplayText;
        }

        /// <summary>
        /// ToString delegates to SurveyMeridianHelper.FormatPlaceLine, so list controls show the
        /// formatted place line rather than the type name.
        /// </summary>
        private sealed class PlacePickItem
        {
            public readonly SearchPoint Point;
            public PlacePickItem(SearchPoint p) { Point = p; }
            public override string ToString() => SurveyMeridianHelper.FormatPlaceLine(Point);
        }

        /// <summary>
        /// Checks run in this order, and any failure returns before the control is disabled: a
        /// preview must exist, the normalized path is written back to the textbox, its folder must
        /// exist, the user must confirm any overwrite, and at least one feature kind must be
        /// checked.
        /// </summary>
        private async void BtnStartImport_Click(object sender, EventArgs e)
        {
            if (_lastPreview == null || string.IsNullOrWhiteSpace(_lastPreview.plotJson))
            {
                MsgWarn(FindForm(), "没有可导出的解析结果。");
                return;
            }
            string outPath = NormalizeTpkgOutputPath(txtExportDir.Text, _currentPath);
            txtExportDir.Text = outPath;
            string dir = Path.GetDirectoryName(outPath);
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                MsgWarn(FindForm(), "请选择有效的输出路径（所在文件夹须存在）。");
                return;
            }
            if (File.Exists(outPath))
            {
                // If the control is not hosted in a form, the main form becomes the owner of the
                // overwrite prompt.
                IWin32Window owner = FindForm() ?? (VelviVio.Instance?.MainForm as IWin32Window);
                var args = MessageArgs.GetYesNo(owner, "确认", "文件已存在，是否覆盖？\n" + outPath, MessageBoxIcon.Question, "是", "否");
                if (XtraMessageBox.Show(args) != DialogResult.Yes) return;
            }
            bool exportPoint = chkExportPoint.Checked;
            bool exportLine = chkExportLine.Checked;
            bool exportPolygon = chkExportPolygon.Checked;
            if (!exportPoint && !exportLine && !exportPolygon)
            {
                MsgInfo(FindForm(), "请至少选择点、线、面中一种要素。");
                return;
            }
            // Disabling the control and setting _exportBusy blocks a second export while this one
            // is awaited. The finally block restores both, including after the early return on
            // failure.
            Enabled = false;
            _exportBusy = true;
            try
            {
                using (var cts = new CancellationTokenSource())
                {
                    // Progress reports from the exporter are discarded.
                    var progress = new Progress<int>(_ => { });
                    var (ok, error) = await TextCoordsTpkgExporter.ExportAsync(_lastPreview, outPath, exportPoint, exportLine, exportPolygon, cts.Token, progress).ConfigureAwait(true);
                    if (!ok)
                    {
                        MsgWarn(FindForm(), error ?? "导出失败");
                        return;
                    }
                    VelviVio.Instance.BuriedMgr.BuriedInfo(5161);
                }
                // The exported preview is kept in a local so the result info gets it whatever the
                // following calls do to the field.
                var preview = _lastPreview;
                ClearMapPreviewGlobe();
                TextCoordsTpkgExporter.PromptLoadLayer(outPath);
                TextCoordsTpkgExporter.ShowImportResultInfoIfNeeded(FindForm(), preview);
                ResetWorkbenchToInitialWelcomeState();
            }
            finally
            {
                _exportBusy = false;
                Enabled = true;
            }
        }

        /// <summary>
        /// Re-analyzes the cached file text with fresh options instead of re-reading the file. It
        /// does nothing while a parse is running or when no text or path is cached.
        /// </summary>
        private async Task ReparseAfterCoordSlotChangeAsync()
        {
            if (_parseBusy || string.IsNullOrEmpty(_lastParsedFileText) || string.IsNullOrWhiteSpace(_currentPath)) return;
            if (!IsHandleCreated || IsDisposed) return;
            try
            {
                // The flag is set inside the try so the finally always clears it.
                _parseBusy = true;
                var opts = BuildParseOptions(_currentPath);
                var r = await Task.Run(() => CoordsTextImportService.Analyze(_lastParsedFileText, opts)).ConfigureAwait(true);
                // The control may have been closed during the background analysis, so it is
                // checked again before touching the UI.
                if (!IsHandleCreated || IsDisposed) return;
                _lastPreview = r;
                ApplyRecognitionUi(r);
                var mapCtl = VelviVio.Instance?.MainForm?.GlobeControl;
                if (mapCtl?.Scene?.Layers != null && r.success && !string.IsNullOrWhiteSpace(r.plotJson))
                {
                    var chkPt = chkExportPoint; var chkLn = chkExportLine; var chkPo = chkExportPolygon;
                    // A missing point checkbox counts as checked, while missing line or polygon
                    // boxes count as unchecked. If nothing ends up selected, points are forced on;
                    // for example, all three unchecked gives ep = true, el = false, eg = false.
                    bool ep = chkPt == null || chkPt.Checked;
                    bool el = chkLn != null && chkLn.Checked;
                    bool eg = chkPo != null && chkPo.Checked;
                    if (!ep && !el && !eg) ep = true;
                    AiGlobePlotService.ApplyPreview(mapCtl, r, ep, el, eg);
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged as warnings; the user sees no message.
                VelviVio.Instance?.LogManager?.Logger?.Warn($"文本坐标列选择重新解析: {ex.Message}");
            }
            finally { _parseBusy = false; }
        }

        /// <summary>
        /// Drives the wizard from Parsing to Result. It reads the file with line-count progress,
        /// caches the text, analyzes it on a worker thread, stores the preview and a default output
        /// path, and then shows the result step. Cancellation returns to Welcome, and any other
        /// error shows a warning before returning to Welcome.
        /// </summary>
        private async Task RunLoadAndParseAsync(string path, CancellationToken cancellationToken)
        {
            ClearMapPreviewGlobe();
            _parseBusy = true;
            ApplyFileCard(path);
            ShowStep(WizardStep.Parsing);
            lblParsingStatus.Text = "正在读取文件… 已处理 0 行";
            ParsingStepReflow();
            marqueeParsing.Properties.Stopped = false;
            btnParsingStartImport.Enabled = false;
            SetParsingStepFooterBusyState(true);
            try
            {
                string text;
                {
                    var progress = new Progress<int>(n =>
                    {
                        // The progress callback may fire after the control is closed, so it is
                        // guarded and marshalled to the UI thread with BeginInvoke.
                        if (IsHandleCreated && !IsDisposed)
                            BeginInvoke(new MethodInvoker(() =>
                            {
                                lblParsingStatus.Text = $"正在解析文件… 已处理 {n} 行";
                                ParsingStepReflow();
                            }));
                    });
                    text = await ReadFileContentAsync(path, cancellationToken, progress).ConfigureAwait(true);
                }
                // This catches a cancellation that the reader did not itself throw.
                cancellationToken.ThrowIfCancellationRequested();
                // The text is cached before analysis, so a later re-parse can reuse it even if
                // this analysis fails.
                _lastParsedFileText = text;
                lblParsingStatus.Text = $"正在分析坐标…（共约 {CountLines(text)} 行）";
                ParsingStepReflow();
                var parseOpts = BuildParseOptions(path);
                // The token only stops the task from starting; Analyze does not receive it, so
                // cancellation is checked again afterwards.
                var result = await Task.Run(() => CoordsTextImportService.Analyze(text, parseOpts), cancellationToken).ConfigureAwait(true);
                cancellationToken.ThrowIfCancellationRequested();
                _lastPreview = result;
                txtExportDir.Text = BuildDefaultTpkgOutputPath(path);
                ApplyRecognitionUi(result);
                ShowStep(WizardStep.Result);
                VelviVio.Instance.BuriedMgr.BuriedInfo(5160);
            }
            catch (OperationCanceledException)
            {
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke(new MethodInvoker(() => { ShowStep(WizardStep.Welcome); lblParsingStatus.Text = "已取消"; }));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("[AiCoords] Parse: " + ex);
                VelviVio.Instance?.LogManager?.Logger?.Error("UcTextCoordsWorkbench.Parse", ex);
                MsgWarn(FindForm(), $"解析失败：{ex.Message}");
                ShowStep(WizardStep.Welcome);
            }
            finally
            {
                // The finally block runs on success, cancel and error alike, so the marquee always
                // stops and the footer leaves its busy state.
                _parseBusy = false;
                marqueeParsing.Properties.Stopped = true;
                SetParsingStepFooterBusyState(false);
            }
        }
    }
}
