using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using GarneVex.AiCoordsAssistant.Models;
using GarneVex.AiCoordsAssistant.Services;
using GarneVex.CommonTools;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.SurveyTextCoords;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    /// <summary>
    /// The wizard's steps, file reading, option gathering, messages and layout helpers that the other parts of
    /// <see cref="UcTextCoordsWorkbench"/> call.
    /// </summary>
    public partial class UcTextCoordsWorkbench
    {
        /// <summary>Name of the import template shipped under Workbench/Templates of the plug-in folder.</summary>
        private const string TemplateZipFileName = "坐标导入模板.zip";

        /// <summary>Number of the newest reparse started from the name/elevation picks; older results are dropped.</summary>
        private int _reparseToken;

        /// <summary>The atm parameter box of the survey-template settings; this workbench has none, so it stays null.</summary>
        private ComboBoxEdit cmbAtmParam;

        /// <summary>
        /// Loads a coordinate file into the workbench: any parse in flight is cancelled, the picks of the previous
        /// file are forgotten, and the file is read and analysed. An unsupported or missing file only warns.
        /// </summary>
        internal void OpenCoordinateFile(string path)
        {
            if (!IsTextCoordsImportSupportedPath(path))
            {
                MsgWarn(FindForm(), "请选择 txt、dat、csv、xls 或 xlsx 格式的坐标文件。");
                return;
            }

            if (_exportBusy)
            {
                MsgInfo(FindForm(), "正在导出，请稍候。");
                return;
            }

            _parseCts?.Cancel();
            _parseCts?.Dispose();
            _parseCts = new CancellationTokenSource();
            _currentPath = path;
            _lastPreview = null;
            _lastParsedFileText = null;
            _lastReadResult = null;
            _oneShotUseAdvancedProjectCrs = false;
            _persistAdvancedProjectCrsForCurrentFile = false;
            _namePickUserTouched = false;
            _elevPickUserTouched = false;
            _stickyNamePickKey = null;
            _stickyElevPickKey = null;
            _pickedCentralMeridian = null;
            _pickedPlaceTextNormalized = null;
            ResetPlaceCmAdjustCycle();
            HidePlaceSuggestUi();
            ResetExportFeatureChecksToDefault();
            _suppressPlaceSuggestTextSync = true;
            try
            {
                txtAuxRegion.Text = string.Empty;
            }
            finally
            {
                _suppressPlaceSuggestTextSync = false;
            }

            _ = RunLoadAndParseAsync(path, _parseCts.Token);
        }

        private void BtnPickFile_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "坐标数据(*.txt,*.dat,*.csv,*.xls,*.xlsx)|*.txt;*.dat;*.csv;*.xls;*.xlsx";
                if (dlg.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                OpenCoordinateFile(dlg.FileName);
            }
        }

        private void BtnResultImport_Click(object sender, EventArgs e)
        {
            BtnStartImport_Click(sender, e);
        }

        private void PanelDropZone_DragEnter(object sender, DragEventArgs e)
        {
            var files = e.Data?.GetData(DataFormats.FileDrop) as string[];
            e.Effect = files != null && files.Length == 1 && IsTextCoordsImportSupportedPath(files[0])
                ? DragDropEffects.Copy
                : DragDropEffects.None;
        }

        private void PanelDropZone_DragDrop(object sender, DragEventArgs e)
        {
            var files = e.Data?.GetData(DataFormats.FileDrop) as string[];
            if (files == null || files.Length == 0)
                return;
            if (files.Length > 1)
            {
                MsgInfo(FindForm(), "一次只能导入一个文件。");
                return;
            }

            OpenCoordinateFile(files[0]);
        }

        private void ShowStep(WizardStep step)
        {
            if (IsDisposed)
                return;
            panelStepWelcome.Visible = step == WizardStep.Welcome;
            panelStepParsing.Visible = step == WizardStep.Parsing;
            panelStepResult.Visible = step == WizardStep.Result;
            switch (step)
            {
                case WizardStep.Welcome:
                    panelStepWelcome.BringToFront();
                    HidePlaceSuggestUi();
                    ScheduleWelcomeLayoutReflow();
                    break;
                case WizardStep.Parsing:
                    panelStepParsing.BringToFront();
                    HidePlaceSuggestUi();
                    ParsingStepReflow();
                    break;
                default:
                    panelStepResult.BringToFront();
                    ResultStepReflow();
                    break;
            }
        }

        /// <summary>Removes the preview layer from the globe and drops any preview still queued.</summary>
        private void ClearMapPreviewGlobe()
        {
            _mapPreviewSeq++;
            var globe = VelviVio.Instance?.MainForm?.GlobeControl;
            if (globe != null)
                AiGlobePlotService.Dispose(globe);
        }

        private static void MsgWarn(IWin32Window owner, string text)
        {
            XtraMessageBox.Show(MessageArgs.GetYes(owner, "提示", text ?? string.Empty, MessageBoxIcon.Warning, "确定"));
        }

        private static void MsgInfo(IWin32Window owner, string text)
        {
            XtraMessageBox.Show(MessageArgs.GetYes(owner, "提示", text ?? string.Empty, MessageBoxIcon.Information, "确定"));
        }

        /// <summary>Scales a 96-DPI length by the DPI factor.</summary>
        private static int TM(int value, float dpiFactor) => (int)Math.Round(value * dpiFactor);

        private int PlaceSuggestL(int value) => TM(value, DeviceDpi / 96f);

        /// <summary>Reads the file on a worker thread: text files with their detected encoding, Excel files as CSV lines of the first sheet.</summary>
        private async Task<string> ReadFileContentAsync(string path, CancellationToken cancellationToken, IProgress<int> progress)
        {
            var read = await Task.Run(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                string text;
                var ext = (Path.GetExtension(path) ?? string.Empty).ToLowerInvariant();
                if (ext == ".xls" || ext == ".xlsx")
                {
                    var sheet = ExcelHelp.GetExcel(path).ReadToCsvLinesWithMeta(0);
                    text = string.Join("\n", sheet.Lines);
                }
                else
                {
                    var sb = new System.Text.StringBuilder();
                    var encoding = EncodingHelper.GetType(path);
                    using (var reader = new StreamReader(path, encoding, true))
                    {
                        string line;
                        int n = 0;
                        while ((line = reader.ReadLine()) != null)
                        {
                            sb.Append(line).Append('\n');
                            if (++n % 2000 == 0)
                            {
                                cancellationToken.ThrowIfCancellationRequested();
                                progress?.Report(n);
                            }
                        }

                        progress?.Report(n);
                    }

                    text = sb.ToString();
                }

                return (text, lines: CoordsTextImportService.ReadLines(text));
            }, cancellationToken).ConfigureAwait(true);
            _lastReadResult = read.lines;
            return read.text;
        }

        private static int CountLines(string text)
        {
            if (string.IsNullOrEmpty(text))
                return 0;
            int n = text.Count(c => c == '\n');
            return text[text.Length - 1] == '\n' ? n : n + 1;
        }

        /// <summary>The options of a parse: the place, picked meridian and band, the user's column picks, and the project coordinate system when asked for.</summary>
        private AiTextCoordsParseOptions BuildParseOptions(string path)
        {
            var o = new AiTextCoordsParseOptions
            {
                sourceFilePath = path,
                readResult = _lastReadResult,
                regionHint = GetPlaceHintText(),
            };
            if (_pickedCentralMeridian.HasValue)
            {
                o.centralMeridian = _pickedCentralMeridian.Value;
                o.coordMode = _placeRecommendBandMode;
            }

            var picks = GetCurrentTableAttributeColumnOverrides();
            o.namePick = picks.NamePick;
            o.elevPick = picks.ElevPick;

            if (_oneShotUseAdvancedProjectCrs || _persistAdvancedProjectCrsForCurrentFile)
            {
                // The one-shot request is used up here, applied or not.
                _oneShotUseAdvancedProjectCrs = false;
                if (TextCoordsProjectCrsHelper.TryPopulateAdvancedProjectPlane(path, out var ci, out var colX, out var colY))
                {
                    o.useAdvancedProjectCrsOnce = true;
                    o.projectCoordinateInfoForPlane = ci;
                    o.planePrjPointColumnX = colX;
                    o.planePrjPointColumnY = colY;
                }
            }

            return o;
        }

        private string GetPlaceHintText() => txtAuxRegion?.Text?.Trim() ?? string.Empty;

        /// <summary>The name/elevation picks the user made in the result step ("none", "auto", "col:N"); null where untouched.</summary>
        private TextCoordsColumnOverrides GetCurrentTableAttributeColumnOverrides()
        {
            return new TextCoordsColumnOverrides
            {
                NamePick = _namePickUserTouched ? _stickyNamePickKey : null,
                ElevPick = _elevPickUserTouched ? _stickyElevPickKey : null,
            };
        }

        private float GetCurrentManualCmOrZero() => _pickedCentralMeridian.HasValue ? (float)_pickedCentralMeridian.Value : 0f;

        private string GetCurrentManualZoneType() => _pickedCentralMeridian.HasValue ? _placeRecommendBandMode : null;

        /// <summary>Zone number of the picked meridian in its band (3°: L0/3; 6°: (L0+3)/6).</summary>
        private int? GetCurrentManualZonePrior()
        {
            if (!_pickedCentralMeridian.HasValue)
                return null;
            double cm = _pickedCentralMeridian.Value;
            double zone = SurveyMeridianHelper.BandStepDegrees(_placeRecommendBandMode) >= 6 ? (cm + 3) / 6 : cm / 3;
            return Math.Abs(zone - Math.Round(zone)) < 1e-6 ? (int?)(int)Math.Round(zone) : null;
        }

        /// <summary>A positive number persisted with the export settings under the key, or null.</summary>
        private float? ParsePosFloat(string key)
        {
            var raw = TextCoordsExportMainWindow.LoadValuePersisted(key);
            if (float.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) && v > 0 && !float.IsInfinity(v))
                return v;
            return null;
        }

        private void ApplyFileCard(string path)
        {
            string name = Path.GetFileName(path) ?? string.Empty;
            string meta;
            try
            {
                var fi = new FileInfo(path);
                meta = FormatSize(fi.Length) + "  ·  " + fi.LastWriteTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            }
            catch
            {
                meta = "—";
            }

            lblParsingFileName.Text = name;
            lblResultFileName.Text = name;
            lblParsingFileMeta.Text = meta;
            lblResultFileMeta.Text = meta;
            lblParsingFileName.ToolTip = path;
            lblResultFileName.ToolTip = path;
            lblParsingFileMeta.ToolTip = null;
            lblResultFileMeta.ToolTip = null;
        }

        private void SetParsingStepFooterBusyState(bool busy)
        {
            if (btnParsingStartImport != null)
                btnParsingStartImport.Enabled = !busy && _lastPreview != null && _lastPreview.success;
            if (btnParsingAdvanced != null)
                btnParsingAdvanced.Enabled = !busy && !string.IsNullOrEmpty(_currentPath);
            if (btnParsingCancel != null)
                btnParsingCancel.Text = busy ? "取消" : "返回";
            if (marqueeParsing != null)
                marqueeParsing.Visible = busy;
        }

        /// <summary>Wiring that the designer does not do, and the panel colours of the steps.</summary>
        private void ApplyWorkbenchChrome()
        {
            BackColor = Color.White;
            foreach (var p in new[] { panelRoot, panelStepWelcome, panelStepParsing, panelStepResult, panelResultBody, panelParsingBody })
            {
                if (p == null) continue;
                p.Appearance.BackColor = Color.White;
                p.Appearance.Options.UseBackColor = true;
            }

            panelStepWelcome.AutoScroll = true;
            panelResultBody.AutoScroll = true;

            txtExportDir.EditValueChanged += TxtExportDir_EditValueChanged;
            listPlaceSuggest.MouseMove += ListPlaceSuggest_MouseMove;
            listPlaceSuggest.MouseLeave += ListPlaceSuggest_MouseLeave;
            panelPlaceSuggestGrip.Cursor = Cursors.SizeNWSE;
            panelPlaceSuggestGrip.MouseDown += PanelPlaceSuggestGrip_MouseDown;
            panelPlaceSuggestGrip.MouseMove += PanelPlaceSuggestGrip_MouseMove;
            panelPlaceSuggestGrip.MouseUp += PanelPlaceSuggestGrip_MouseUp;
            panelPlaceSuggestGrip.Paint += PanelPlaceSuggestGrip_Paint;
            panelPlaceSuggest.Visible = false;
        }

        private void TxtExportDir_EditValueChanged(object sender, EventArgs e) => SyncExportPathTooltip();

        private void SyncExportPathTooltip()
        {
            if (txtExportDir == null) return;
            var t = (txtExportDir.Text ?? string.Empty).Trim();
            txtExportDir.ToolTip = string.IsNullOrEmpty(t) ? null : t;
        }

        private static void ResetInnerScrollIfPresent(XtraScrollableControl scroll)
        {
            if (scroll == null || !scroll.AutoScroll)
                return;
            scroll.AutoScrollPosition = Point.Empty;
        }

        private static void StyleFormatChip(SimpleButton chip, bool amber, bool orange, bool lavender)
        {
            if (chip == null) return;
            Color back, fore;
            if (amber) { back = Color.FromArgb(255, 247, 230); fore = Color.FromArgb(180, 110, 0); }
            else if (orange) { back = Color.FromArgb(255, 240, 230); fore = Color.FromArgb(200, 90, 20); }
            else if (lavender) { back = Color.FromArgb(243, 238, 255); fore = Color.FromArgb(110, 80, 180); }
            else { back = Color.FromArgb(245, 246, 248); fore = Color.FromArgb(55, 65, 81); }
            chip.Appearance.BackColor = back;
            chip.Appearance.ForeColor = fore;
            chip.Appearance.Options.UseBackColor = true;
            chip.Appearance.Options.UseForeColor = true;
            chip.TabStop = false;
            Image icon = null;
            switch ((chip.Text ?? string.Empty).Trim().ToLowerInvariant())
            {
                case ".csv": icon = TextCoordsFormatThumbnails.FormatCsv(16); break;
                case ".xlsx": icon = TextCoordsFormatThumbnails.FormatXlsx(16); break;
                case ".xls": icon = TextCoordsFormatThumbnails.FormatXls(16); break;
                case ".txt": icon = TextCoordsFormatThumbnails.FormatTxt(16); break;
                case ".dat": icon = TextCoordsFormatThumbnails.FormatDat(16); break;
            }

            if (icon != null)
                chip.ImageOptions.Image = icon;
        }

        /// <summary>Centres the format chips in a row below the drop-zone hint.</summary>
        private void LayoutWelcomeChipRow(int cardW, int y, int chipRowH)
        {
            if (panelChipRow == null) return;
            var chips = new[] { btnFmtCsv, btnFmtXlsx, btnFmtXls, btnFmtTxt, btnFmtDat }.Where(b => b != null && b.Visible).ToList();
            int gap = TM(8, DeviceDpi / 96f);
            int total = chips.Sum(b => b.Width) + Math.Max(0, chips.Count - 1) * gap;
            panelChipRow.SetBounds(12, y, Math.Max(80, cardW - 24), chipRowH);
            int x = Math.Max(0, (panelChipRow.ClientSize.Width - total) / 2);
            foreach (var b in chips)
            {
                b.Top = Math.Max(0, (panelChipRow.ClientSize.Height - b.Height) / 2);
                b.Left = x;
                x += b.Width + gap;
            }
        }

        private void PanelDropZone_DashedBorderPaint(object sender, PaintEventArgs e)
        {
            if (!(sender is Control c) || c.Width < 4 || c.Height < 4) return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var pen = new Pen(Color.FromArgb(150, 170, 200), 1.5f) { DashStyle = DashStyle.Dash })
            using (var path = RoundedRect(new Rectangle(1, 1, c.Width - 3, c.Height - 3), 8))
                e.Graphics.DrawPath(pen, path);
        }

        private static GraphicsPath RoundedRect(Rectangle r, int radius)
        {
            int d = radius * 2;
            var path = new GraphicsPath();
            path.AddArc(r.X, r.Y, d, d, 180, 90);
            path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>Shows the template's size when the template file is shipped.</summary>
        private void RefreshTemplateZipMeta()
        {
            var zip = Path.Combine(AiCoordsPaths.PluginDirectory, "Workbench", "Templates", TemplateZipFileName);
            lblTemplateMeta.Text = File.Exists(zip)
                ? ".zip — " + FormatSize(new FileInfo(zip).Length)
                : ".zip — 未找到模板文件";
            btnTemplateDownload.Enabled = File.Exists(zip);
        }

        /// <summary>Saves a copy of the import template where the user chooses.</summary>
        private void BtnTemplateDownload_Click(object sender, EventArgs e)
        {
            var zip = Path.Combine(AiCoordsPaths.PluginDirectory, "Workbench", "Templates", TemplateZipFileName);
            if (!File.Exists(zip))
            {
                MsgWarn(FindForm(), "未找到坐标导入模板。");
                return;
            }

            using (var dlg = new SaveFileDialog { Filter = "(*.zip)|*.zip", FileName = TemplateZipFileName, OverwritePrompt = true })
            {
                if (dlg.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                try
                {
                    File.Copy(zip, dlg.FileName, true);
                    MsgInfo(FindForm(), "模板已保存：" + dlg.FileName);
                }
                catch (Exception ex)
                {
                    MsgWarn(FindForm(), "模板保存失败：" + ex.Message);
                }
            }
        }

        private static int MeasureLabelHeight(LabelControl label, int width)
        {
            if (label == null) return 0;
            var font = label.Appearance.Font ?? label.Font;
            var text = label.AllowHtmlString
                ? System.Text.RegularExpressions.Regex.Replace(
                    System.Text.RegularExpressions.Regex.Replace(label.Text ?? string.Empty, @"<br\s*/?>", "\n"), "<[^<>]+>", string.Empty)
                : label.Text ?? string.Empty;
            var size = TextRenderer.MeasureText(string.IsNullOrEmpty(text) ? " " : text, font, new Size(Math.Max(1, width), int.MaxValue),
                TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            return size.Height + 2;
        }

        private static void LayoutWrappingLabelForWidth(LabelControl label, int width)
        {
            if (label == null) return;
            label.AutoSizeMode = LabelAutoSizeMode.None;
            label.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            label.Width = Math.Max(1, width);
        }

        private static void SetDisplayLabelVerticallyCentered(LabelControl label, bool centered)
        {
            if (label == null) return;
            label.Appearance.TextOptions.VAlignment = centered ? VertAlignment.Center : VertAlignment.Top;
        }

        private void ParsingStepReflow()
        {
            if (panelParsingBody == null || IsDisposed) return;
            float k = DeviceDpi / 96f;
            int L(int v) => TM(v, k);
            int w = Math.Max(L(120), panelParsingBody.ClientSize.Width - L(24));
            panelParsingFileCard.SetBounds(L(12), L(12), w, Math.Max(L(64), panelParsingFileCard.Height));
            btnParsingRemoveFile.SetBounds(panelParsingFileCard.ClientSize.Width - L(34), L(8), L(24), L(24));
            int textW = Math.Max(L(60), panelParsingFileCard.ClientSize.Width - L(56));
            lblParsingFileName.AutoSizeMode = LabelAutoSizeMode.None;
            lblParsingFileName.AutoEllipsis = true;
            lblParsingFileName.SetBounds(L(12), L(10), textW, L(20));
            lblParsingFileMeta.AutoSizeMode = LabelAutoSizeMode.None;
            lblParsingFileMeta.SetBounds(L(12), L(34), textW, L(18));

            panelParsingBusy.SetBounds(L(12), panelParsingFileCard.Bottom + L(16), w, panelParsingBusy.Height);
            LayoutWrappingLabelForWidth(lblParsingStatus, panelParsingBusy.ClientSize.Width - L(24));
            int statusH = MeasureLabelHeight(lblParsingStatus, lblParsingStatus.Width);
            lblParsingStatus.SetBounds(L(12), L(12), lblParsingStatus.Width, statusH);
            marqueeParsing.SetBounds(L(12), lblParsingStatus.Bottom + L(8), Math.Max(L(40), panelParsingBusy.ClientSize.Width - L(24)), L(14));
            panelParsingBusy.Height = marqueeParsing.Bottom + L(14);
        }

        private void ResultStepReflow()
        {
            if (_inResultStepReflow || panelResultBody == null || IsDisposed) return;
            _inResultStepReflow = true;
            try
            {
                float k = DeviceDpi / 96f;
                int L(int v) => TM(v, k);
                int w = Math.Max(L(200), panelResultBody.ClientSize.Width - L(24));
                int top = panelResultBody.AutoScrollPosition.Y;

                panelResultFileCard.SetBounds(L(12), top + L(12), w, Math.Max(L(64), panelResultFileCard.Height));
                btnResultRemoveFile.SetBounds(panelResultFileCard.ClientSize.Width - L(34), L(8), L(24), L(24));
                hlResultChangeFile.Left = btnResultRemoveFile.Left - hlResultChangeFile.Width - L(8);
                hlResultChangeFile.Top = L(12);
                int textW = Math.Max(L(60), hlResultChangeFile.Left - L(20));
                lblResultFileName.AutoSizeMode = LabelAutoSizeMode.None;
                lblResultFileName.AutoEllipsis = true;
                lblResultFileName.SetBounds(L(12), L(10), textW, L(20));
                lblResultFileMeta.AutoSizeMode = LabelAutoSizeMode.None;
                lblResultFileMeta.SetBounds(L(12), L(34), textW, L(18));

                groupRecognition.SetBounds(L(12), panelResultFileCard.Bottom + L(10), w, groupRecognition.Height);
                int gw = groupRecognition.ClientSize.Width;
                LayoutRecognitionResultRows(gw);
                LayoutMeridianAuxRow(gw);
                SyncRecognExtraLabelWidth();
                if (lblRecognExtra != null)
                {
                    lblRecognExtra.AutoSizeMode = LabelAutoSizeMode.None;
                    lblRecognExtra.Height = MeasureLabelHeight(lblRecognExtra, lblRecognExtra.Width);
                }

                SyncRecognitionGroupHeight();

                groupExport.SetBounds(L(12), groupRecognition.Bottom + L(10), w, groupExport.Height);
                int ew = groupExport.ClientSize.Width;
                btnExportBrowse.Left = ew - btnExportBrowse.Width - L(14);
                txtExportDir.Width = Math.Max(L(60), btnExportBrowse.Left - L(6) - txtExportDir.Left);
                SyncExportGroupHeight();

                int contentBottom = (groupExport.Visible ? groupExport.Bottom : groupRecognition.Bottom) - top + L(12);
                panelResultBody.AutoScrollMinSize = new Size(0, contentBottom);
                LayoutPlaceSuggestPanel();
                _resultBodyLastReflowClient = panelResultBody.ClientSize;
            }
            finally
            {
                _inResultStepReflow = false;
            }
        }

        private void ResetPlaceSuggestPopupSize() => _placeSuggestPopupSize = null;

        /// <summary>As wide as the place box, as tall as up to eight rows.</summary>
        private Size ComputePlaceSuggestDefaultSize(int items)
        {
            int rowH = listPlaceSuggest != null ? Math.Max(listPlaceSuggest.ItemHeight, Font.Height + PlaceSuggestL(4)) : PlaceSuggestL(20);
            int rows = Math.Max(1, Math.Min(8, items));
            int w = Math.Max(PlaceSuggestL(200), txtAuxRegion?.Width ?? 0);
            return new Size(w, rows * rowH + PlaceSuggestL(14));
        }

        /// <summary>Keeps the popup between a small minimum and the result step's client area.</summary>
        private Size ClampPlaceSuggestPopupSize(Size s)
        {
            int minW = PlaceSuggestL(160), minH = PlaceSuggestL(60);
            int maxW = Math.Max(minW, (panelStepResult?.ClientSize.Width ?? s.Width) - PlaceSuggestL(8));
            int maxH = Math.Max(minH, (panelStepResult?.ClientSize.Height ?? s.Height) / 2);
            return new Size(Math.Min(maxW, Math.Max(minW, s.Width)), Math.Min(maxH, Math.Max(minH, s.Height)));
        }

        private void LayoutPlaceSuggestInner()
        {
            if (panelPlaceSuggest == null) return;
            int grip = PlaceSuggestL(12);
            var cs = panelPlaceSuggest.ClientSize;
            listPlaceSuggest?.SetBounds(0, 0, cs.Width, Math.Max(0, cs.Height - grip));
            panelPlaceSuggestGrip?.SetBounds(cs.Width - grip, cs.Height - grip, grip, grip);
            panelPlaceSuggestGrip?.BringToFront();
        }

        private void PanelPlaceSuggestGrip_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || panelPlaceSuggest == null) return;
            _placeSuggestHideTimer.Stop();
            _placeSuggestGripDragging = true;
            _placeSuggestGripDragStartScreen = Control.MousePosition;
            _placeSuggestGripSizeStart = panelPlaceSuggest.Size;
        }

        private void PanelPlaceSuggestGrip_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_placeSuggestGripDragging || panelPlaceSuggest == null) return;
            var now = Control.MousePosition;
            var size = new Size(_placeSuggestGripSizeStart.Width + now.X - _placeSuggestGripDragStartScreen.X,
                _placeSuggestGripSizeStart.Height + now.Y - _placeSuggestGripDragStartScreen.Y);
            _placeSuggestPopupSize = ClampPlaceSuggestPopupSize(size);
            panelPlaceSuggest.Size = _placeSuggestPopupSize.Value;
            LayoutPlaceSuggestInner();
        }

        private void PanelPlaceSuggestGrip_MouseUp(object sender, MouseEventArgs e)
        {
            _placeSuggestGripDragging = false;
        }

        private void PanelPlaceSuggestGrip_Paint(object sender, PaintEventArgs e)
        {
            if (!(sender is Control c)) return;
            using (var pen = new Pen(Color.FromArgb(160, 166, 176)))
            {
                for (int i = 3; i < c.Width; i += 4)
                    e.Graphics.DrawLine(pen, c.Width - 1, i, i, c.Height - 1);
            }
        }

        /// <summary>Shows the full place line of the row under the mouse (rows are often cut off).</summary>
        private void ListPlaceSuggest_MouseMove(object sender, MouseEventArgs e)
        {
            if (listPlaceSuggest == null) return;
            int idx = listPlaceSuggest.IndexFromPoint(e.Location);
            if (idx == _placeSuggestToolTipIndex) return;
            _placeSuggestToolTipIndex = idx;
            _placeSuggestToolTip.HideHint();
            if (idx < 0 || idx >= listPlaceSuggest.Items.Count) return;
            var text = listPlaceSuggest.Items[idx]?.ToString();
            if (string.IsNullOrEmpty(text)) return;
            _placeSuggestToolTip.ShowHint(new ToolTipControllerShowEventArgs { ToolTip = text },
                listPlaceSuggest.PointToScreen(new Point(e.X + PlaceSuggestL(12), e.Y + PlaceSuggestL(16))));
        }

        private void ListPlaceSuggest_MouseLeave(object sender, EventArgs e)
        {
            _placeSuggestToolTipIndex = -1;
            _placeSuggestToolTip.HideHint();
        }
    }
}
