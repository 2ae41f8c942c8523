/*
 * Runs the workbench's result banner, its hand-off to the advanced conversion form, the choice of
 * export file and the place-name recommend flow. The tier helpers turn a RecognitionTier and the
 * last preview result into headline, colour, footnote and CRS text. Each advanced-form entry
 * checks that the file can be opened for reading, clears the globe preview and closes this
 * workbench's dock bar before showing the form, sometimes with a context built from _lastPreview.
 * Typing a place restarts a debounce timer whose tick fetches suggestions in the background and
 * binds them only if the text is unchanged. Picking a place resolves a central meridian, starts
 * the Base → West → East trial cycle and schedules a reparse, and the fields
 * _pickedCentralMeridian, _pickedPlaceTextNormalized and _placeCmAdjustStage connect these paths.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.AiCoordsAssistant.Models;
using GarneVex.BasePlugin.Classes;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Frame;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    public partial class UcTextCoordsWorkbench : DevExpress.XtraEditors.XtraUserControl
    {
        #region 更换T面

        /// <summary>
        /// Returns the banner headline for each tier. Any value other than Reliable, MaybeOff and
        /// Exception, Failed included, falls to the default text that points to advanced settings.
        /// </summary>
        private static string TierHeadline(RecognitionTier t)
        {
            switch (t)
            {
                case RecognitionTier.Reliable: return "位置可靠，推荐直接导入";
                case RecognitionTier.MaybeOff: return "未识别坐标系，请输入项目所在地推荐";
                case RecognitionTier.Exception: return "识别异常，需修正或推荐";
                default: return "识别失败：请使用高级设置";
            }
        }

        /// <summary>
        /// RGB colours: green for Reliable, amber for MaybeOff, orange for Exception and grey for
        /// every other tier, so they pair with TierHeadline's cases.
        /// </summary>
        private static Color TierColor(RecognitionTier t)
        {
            switch (t)
            {
                case RecognitionTier.Reliable: return Color.FromArgb(30, 120, 60);
                case RecognitionTier.MaybeOff: return Color.FromArgb(160, 120, 0);
                case RecognitionTier.Exception: return Color.FromArgb(200, 90, 20);
                default: return Color.FromArgb(90, 90, 95);
            }
        }

        /// <summary>
        /// Engine reasons take priority. When the preview has at least one reason, they are joined
        /// one per line and the tier is ignored.
        /// </summary>
        private static string TierFootnote(RecognitionTier t, AiTextCoordsParsePreviewResult r)
        {
            if (r?.reasons != null && r.reasons.Count > 0) return string.Join(Environment.NewLine, r.reasons);
            // Without reasons, MaybeOff and Exception get the same hint, Failed shows the engine
            // error or a generic line, and Reliable or any other tier gets the completion note.
            switch (t)
            {
                case RecognitionTier.MaybeOff:
                    return "建议核对列映射与坐标系；必要时填写项目位置后点击「推荐」重新解析，或使用高级设置。";
                case RecognitionTier.Exception:
                    return "建议核对列映射与坐标系；必要时填写项目位置后点击「推荐」重新解析，或使用高级设置。";
                case RecognitionTier.Failed:
                    return string.IsNullOrEmpty(r?.error) ? "未能完成自动识别。" : r.error;
                default:
                    return "解析完成。可进行地图预览或将点、线、面写入 tpkg。";
            }
        }

        /// <summary>
        /// Only "geographic", matched case-insensitively, is renamed to the CGCS2000 lon/lat label.
        /// Null, empty and every other mode are returned as they are.
        /// </summary>
        private static string FormatCrsModeForDisplay(string mode)
        {
            if (string.IsNullOrEmpty(mode))
                return mode;
            if (string.Equals(mode, "geographic", StringComparison.OrdinalIgnoreCase))
                return "2000经纬度坐标系";
            return mode;
        }

        /// <summary>
        /// Precedence: a null preview gives a dash, and the project-CRS flag wins over any mode.
        /// Otherwise the mode is shown, with zone and L0 appended only when both are inferred. For
        /// example, mode "cgcs2000_3" with zone 39 and meridian 117.0 renders "cgcs2000_3，带号
        /// 39，L0≈117°".
        /// </summary>
        private static string DescribeCrs(AiTextCoordsParsePreviewResult r)
        {
            if (r == null) return "—";
            if (r.usedProjectCoordinateSystemAdvanced) return "项目坐标系";
            if (!string.IsNullOrEmpty(r.mode))
            {
                string md = FormatCrsModeForDisplay(r.mode);
                if (r.inferredZone.HasValue && r.inferredCentralMeridian.HasValue)
                    return string.Format("{0}，带号 {1}，L0≈{2:0.###}°", md, r.inferredZone, r.inferredCentralMeridian);
                return md;
            }
            return "—";
        }

        /// <summary>
        /// The welcome link has no file yet, so it goes straight to file picking after the
        /// BuriedInfo call.
        /// </summary>
        private void HlWelcomeAdvanced_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            VelviVio.Instance.BuriedMgr.BuriedInfo(5162);
            OpenAdvancedPickFile();
        }
        /// <summary>解析步进度区「高级」：同带完整上下文打开高级界面（与第三步高级一致）。</summary>
        private void BtnParsingAdvanced_Click(object sender, EventArgs e)
        {
            // Passes no context, so the advanced form gets only the path, or a file picker if no
            // path is set.
            OpenAdvancedForm(_currentPath, null);
        }
        /// <summary>结果步「高级」：保证使用成功解析得到的高级带上下文，不另开不带上下文的界面。</summary>
        private void BtnResultAdvanced_Click(object sender, EventArgs e)
        {
            // The context is null when there is no file or no last preview, and OpenAdvancedForm
            // then opens with the path alone.
            VelviVio.Instance.BuriedMgr.BuriedInfo(5162);
            OpenAdvancedForm(_currentPath, BuildAdvancedLaunchContextFromResultStep());
        }
        /// <summary>从本工作台去预览：把引擎推断结果灌入请求，避免高级「帮我选项」若干字段默认文案与列选用漂移。</summary>
        private static void MergeLastPreviewRecognizedStateIntoParseOptions(AiTextCoordsParsePreviewResult p, AiTextCoordsParseOptions o)
        {
            // Fields that describe the file layout (start row, header, delimiter, lon/lat format)
            // are copied even from a failed preview. Mode, columns, zone and meridian are copied
            // only after the success check. A missing preview value leaves the option's existing
            // value in place.
            if (p == null || o == null) return;
            o.dataStartIndex = p.dataStartIndex;
            o.hasHeader = p.tablePickHasHeader;
            string fromPreview = PreviewDelimiterToParseOptionString(p.delimiter);
            if (!string.IsNullOrEmpty(fromPreview))
                o.delimiter = fromPreview;
            // A null inference leaves lonLatFormat as BuildParseOptions set it.
            int? llStyle = TextCoordsLonLatFormatHelper.InferFromPreview(p);
            if (llStyle.HasValue)
                o.lonLatFormat = llStyle;
            if (!p.success) return;
            if (!string.IsNullOrEmpty(p.mode)) o.coordMode = p.mode;
            if (p.northOrLonCol.HasValue) o.lonOrNorthCol = p.northOrLonCol;
            if (p.eastOrLatCol.HasValue) o.latOrEastCol = p.eastOrLatCol;
            if (p.inferredZone.HasValue) o.zone = p.inferredZone;
            if (p.inferredCentralMeridian.HasValue) o.centralMeridian = p.inferredCentralMeridian;
            // Name and elevation picks use the "col:N" form and only for non-negative indices, so
            // nameCol 2 becomes "col:2".
            if (p.nameCol.HasValue && p.nameCol.Value >= 0) o.namePick = "col:" + p.nameCol.Value;
            if (p.elevCol.HasValue && p.elevCol.Value >= 0) o.elevPick = "col:" + p.elevCol.Value;
        }

        /// <summary>
        /// 将引擎推断的切割符转为 ParseOptions.delimiter；制表仍须传 "\t"。
        /// </summary>
        private static string PreviewDelimiterToParseOptionString(string previewDelim)
        {
            // Null or empty returns null, so the caller keeps its own delimiter.
            if (string.IsNullOrEmpty(previewDelim)) return null;
            // Both the escaped two-character "\\t" and a real tab map to a tab. Any other value
            // keeps only its first character, so ";;" becomes ";".
            if (previewDelim == "\\t" || previewDelim == "\t") return "\t";
            return previewDelim.Length >= 1 ? previewDelim.Substring(0, 1) : null;
        }

        /// <param name="centralMeridianForAdv">地名试带时：强制 optionsSnapshot 与 preview 一致使用的中央经线（与底图仍可未刷新同步时一致）。</param>
        internal TextCoordsAdvancedLaunchContext BuildAdvancedLaunchContextFromResultStep(double? centralMeridianForAdv = null)
        {
            // Without a file or a preview there is nothing to carry over. Callers pass the null
            // on, and OpenAdvancedForm accepts it.
            if (string.IsNullOrEmpty(_currentPath) || _lastPreview == null)
                return null;
            // Starts from the options built for the current path, then overlays the recognized
            // state so the advanced form sees the same columns and delimiter as the preview.
            var o = BuildParseOptions(_currentPath);
            MergeLastPreviewRecognizedStateIntoParseOptions(_lastPreview, o);
            var ctxPreview = TextCoordsAdvancedLaunchContext.ClonePreview(_lastPreview);
            // Meridian precedence: an explicit argument overrides both the options and the preview
            // snapshot. Otherwise a place-picked meridian overrides only the options, leaving the
            // snapshot's inferred value.
            if (centralMeridianForAdv.HasValue)
            {
                o.centralMeridian = centralMeridianForAdv.Value;
                if (ctxPreview != null) ctxPreview.inferredCentralMeridian = centralMeridianForAdv.Value;
            }
            else if (_pickedCentralMeridian.HasValue)
            {
                o.centralMeridian = _pickedCentralMeridian.Value;
            }
            // Points export defaults to on when its checkbox is absent, while line and polygon
            // default to off. BackfillProjectCrs mirrors whether the last preview used the project
            // CRS.
            return new TextCoordsAdvancedLaunchContext
            {
                PreviewSnapshot = ctxPreview,
                OptionsSnapshot = TextCoordsAdvancedLaunchContext.CloneOptions(o),
                ExportPoints = chkExportPoint == null || chkExportPoint.Checked,
                ExportLine = chkExportLine != null && chkExportLine.Checked,
                ExportPolygon = chkExportPolygon != null && chkExportPolygon.Checked,
                BackfillProjectCrs = _lastPreview.usedProjectCoordinateSystemAdvanced
            };
        }

        /// <summary>
        /// 打开高级坐标系设定界面，用于文本识别失败时引导手动设定坐标系。
        /// path 为空时等同「从头开始」：直接选文件再打开高级界面。
        /// launchContext 非空时：有文件则用带上下文打开，无文件则先选文件再打开。
        /// </summary>
        private void OpenAdvancedForm(string path, TextCoordsAdvancedLaunchContext launchContext = null)
        {
            // An empty path opens the picker, which calls back into this method with the chosen
            // file.
            if (string.IsNullOrEmpty(path))
            {
                OpenAdvancedPickFile();
                return;
            }
            // Opening and at once closing a read stream with FileShare.Read probes whether another
            // process holds the file. Any IOException, including a missing file, shows the in-use
            // warning and stops before the workbench is torn down.
            try
            {
                using (var f = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read)) { }
            }
            catch (IOException)
            {
                MsgWarn(FindForm(), "文件被其他程序占用，无法打开！");
                return;
            }
            // The globe preview is cleared and this workbench's own dock bar is closed before the
            // form is shown.
            ClearMapPreviewGlobe();
            var frmMain = VelviVio.Instance?.MainForm;
            if (frmMain?.DockBarManager != null)
            {
                var doc = frmMain.DockBarManager[typeof(UcTextCoordsWorkbench)];
                if (doc is _Dockbar db && !db.IsDisposed)
                    db.Close();
            }
            TxSceneControl globe = frmMain?.GlobeControl;
            // The form is centred on the main globe control, which is null when there is no main
            // form.
            new FrmConvertDataToTpkg(path, launchContext).FrmShow(globe, GarneVex.Controls.FormBase.EnumLocation.Center);
        }
        private void OpenAdvancedPickFile()
        {
            using (var dlg = new OpenFileDialog())
            {
                // A single filter entry covers txt, dat, csv, xls and xlsx. Cancelling the dialog
                // does nothing.
                dlg.Filter = "数据(*.txt,*.dat,*.csv,*.xls,*.xlsx)|*.txt;*.dat;*.csv;*.xls;*.xlsx";
                if (dlg.ShowDialog(FindForm()) != DialogResult.OK) return;
                OpenAdvancedForm(dlg.FileName, null);
            }
        }

        private void BtnParsingRemoveFile_Click(object sender, EventArgs e)
        {
            // Cancels any running parse through _parseCts before resetting to the welcome state.
            _parseCts?.Cancel();
            ResetWorkbenchToInitialWelcomeState();
        }
        private void BtnParsingCancel_Click(object sender, EventArgs e)
        {
            _parseCts?.Cancel();
            ResetWorkbenchToInitialWelcomeState();
        }
        private void BtnResultRemoveFile_Click(object sender, EventArgs e)
        {
            // Removing the file on the result step behaves like the parsing step: it cancels the
            // parse, then resets.
            BtnParsingRemoveFile_Click(sender, e);
        }
        private void BtnResultCancel_Click(object sender, EventArgs e)
        {
            // Unlike the remove buttons, this clears the globe preview and does not cancel
            // _parseCts.
            ClearMapPreviewGlobe();
            ResetWorkbenchToInitialWelcomeState();
        }
        private void BtnResultPreview_Click(object sender, EventArgs e)
        {
            RefreshMapPreviewFromExportChecks(true);
        }

        private void BtnExportBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "(*.tpkg)|*.tpkg";
                dialog.DefaultExt = "tpkg";
                dialog.AddExtension = true;
                dialog.OverwritePrompt = true;
                // Existing text in the box supplies the file name and, when its directory exists,
                // the start folder. Path errors are swallowed so the dialog still opens.
                var cur = (txtExportDir.Text ?? "").Trim();
                if (!string.IsNullOrEmpty(cur))
                {
                    try
                    {
                        dialog.FileName = Path.GetFileName(cur);
                        var dir = Path.GetDirectoryName(cur);
                        if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
                            dialog.InitialDirectory = dir;
                    }
                    catch
                    {
                        // ignore invalid path
                    }
                }
                else if (!string.IsNullOrEmpty(_currentPath))
                {
                    dialog.FileName = Path.GetFileNameWithoutExtension(_currentPath) + ".tpkg";
                    var dir = Path.GetDirectoryName(_currentPath);
                    if (!string.IsNullOrEmpty(dir))
                        dialog.InitialDirectory = dir;
                }
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK) return;
                // Only the chosen path is stored; no file is written here.
                txtExportDir.Text = dialog.FileName;
            }
        }

        private void TxtAuxRegion_TextChanged(object sender, EventArgs e)
        {
            // Skipped while ApplyPickedSearchPoint writes to the box and while the box is hidden.
            if (_suppressPlaceSuggestTextSync) return;
            if (txtAuxRegion == null || !txtAuxRegion.Visible) return;
            ResetPlaceSuggestPopupSize();
            string q = txtAuxRegion.Text?.Trim();
            // Once the text differs from the picked place, the picked meridian and the trial cycle
            // are forgotten. An unchanged text, or no pick at all, leaves them.
            if (!string.IsNullOrEmpty(_pickedPlaceTextNormalized) && q != _pickedPlaceTextNormalized)
            {
                _pickedCentralMeridian = null;
                _pickedPlaceTextNormalized = null;
                // 地名已改，重置试带周期，允许后续「推荐」重新建立底图 base。
                ResetPlaceCmAdjustCycle();
            }
            // Restarting the timer on each change means a fetch happens only after typing pauses.
            _placeSuggestDebounceTimer.Stop();
            _placeSuggestDebounceTimer.Start();
        }

        private void TxtAuxRegion_Leave(object sender, EventArgs e)
        {
            // Leaving the box starts a delayed hide rather than hiding at once, so entering or
            // clicking the list can stop the timer first.
            _placeSuggestHideTimer.Stop();
            _placeSuggestHideTimer.Start();
        }

        private void ListPlaceSuggest_Enter(object sender, EventArgs e)
        {
            _placeSuggestHideTimer.Stop();
        }

        private void PlaceSuggestHideTimer_Tick(object sender, EventArgs e)
        {
            _placeSuggestHideTimer.Stop();
            var form = FindForm();
            var focus = form?.ActiveControl;
            // The popup stays open while focus is in the box, the list or a direct child of the
            // suggestion panel.
            if (focus == txtAuxRegion || focus == listPlaceSuggest) return;
            if (focus != null && panelPlaceSuggest != null && panelPlaceSuggest.Controls.Contains(focus)) return;
            HidePlaceSuggestUi();
        }

        private void PlaceSuggestDebounceTimer_Tick(object sender, EventArgs e)
        {
            _placeSuggestDebounceTimer.Stop();
            if (txtAuxRegion == null || !txtAuxRegion.Visible) return;
            string q = txtAuxRegion.Text?.Trim();
            // An empty query hides the popup and clears the list and the bound query.
            if (string.IsNullOrEmpty(q))
            {
                HidePlaceSuggestUi();
                listPlaceSuggest?.Items.Clear();
                _placeSuggestBoundQuery = null;
                return;
            }
            // The previous fetch is cancelled. The token stops the task only before it starts and
            // gates the continuation, because FetchGeoRecommendRows itself does not receive it.
            _placeSuggestFetchCts?.Cancel();
            _placeSuggestFetchCts = new System.Threading.CancellationTokenSource();
            var token = _placeSuggestFetchCts.Token;
            var task = Task.Run(() => SurveyMeridianHelper.FetchGeoRecommendRows(q), token);
            task.ContinueWith(t =>
            {
                if (token.IsCancellationRequested || IsDisposed) return;
                // A faulted or cancelled fetch yields empty rows instead of throwing on Result.
                IReadOnlyList<SearchPoint> rows = t.Status == TaskStatus.RanToCompletion ? t.Result : Array.Empty<SearchPoint>();
                if (!IsHandleCreated || IsDisposed) return;
                BeginInvoke((MethodInvoker)(() =>
                {
                    if (token.IsCancellationRequested || txtAuxRegion == null) return;
                    // The result is bound on the UI thread only if the box still holds the same
                    // query, so late responses for older text are dropped.
                    if (!string.Equals(txtAuxRegion.Text?.Trim(), q, StringComparison.Ordinal)) return;
                    BindPlaceSuggestRows(rows, q);
                }));
            }, System.Threading.CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.Default);
        }

        private void BindPlaceSuggestRows(IReadOnlyList<SearchPoint> rows, string boundQuery)
        {
            if (listPlaceSuggest == null || panelPlaceSuggest == null) return;
            listPlaceSuggest.Items.Clear();
            // Records the query the rows belong to, with null becoming "", so
            // TryResolvePlacePickFromVisibleList can tell whether the list matches the box.
            _placeSuggestBoundQuery = boundQuery ?? "";
            foreach (var sp in rows ?? Array.Empty<SearchPoint>())
            {
                if (sp == null) continue;
                listPlaceSuggest.Items.Add(new PlacePickItem(sp));
            }
            // No rows hides the panel. Null entries are skipped when filling the list.
            if (rows == null || rows.Count == 0)
            {
                panelPlaceSuggest.Visible = false;
                return;
            }
            // The popup size is computed once from the first bind's row count, until
            // ResetPlaceSuggestPopupSize clears it.
            if (!_placeSuggestPopupSize.HasValue)
            {
                _placeSuggestPopupSize = ComputePlaceSuggestDefaultSize(rows.Count);
            }
            panelPlaceSuggest.Visible = true;
            LayoutPlaceSuggestPanel();
        }

        /// <summary>按回车或主按钮时：若当前联想列表仍对应输入框文本，直接使用列表首项，避免再次发起检索。</summary>
        private bool TryResolvePlacePickFromVisibleList(string query, out SearchPoint point)
        {
            point = null;
            // Uses the list only if it is non-empty, visible and bound to exactly this query by
            // ordinal comparison.
            if (listPlaceSuggest == null || listPlaceSuggest.Items.Count == 0) return false;
            if (panelPlaceSuggest == null || !panelPlaceSuggest.Visible) return false;
            if (!string.Equals(_placeSuggestBoundQuery, query, StringComparison.Ordinal)) return false;
            // Takes the selected row, or otherwise the first one. An out-of-range index also falls
            // back to 0.
            var idx = listPlaceSuggest.SelectedIndex >= 0 ? listPlaceSuggest.SelectedIndex : 0;
            if (idx >= listPlaceSuggest.Items.Count) idx = 0;
            if (listPlaceSuggest.Items[idx] is PlacePickItem pick)
            {
                point = pick.Point;
                return point != null;
            }
            return false;
        }

        /// <summary>
        /// 推荐入口：试带/第二次点击优先处理；否则仍不在列表中的地名再发起一次远程推荐。
        /// 与 <see cref="TxtAuxRegion_TextChanged"/> 的防抖检索解耦，避免已选中列表后仍再次远程检索。
        /// </summary>
        private async Task CommitPlaceRecommendFromAuxInputAsync()
        {
            // A re-entry guard, a busy-parse check, a silent return without a file and a prompt
            // for empty text all run before any state changes.
            if (_placeRecommendCommitBusy) return;
            if (_parseBusy)
            {
                MsgInfo(FindForm(), "正在解析，请稍候。");
                return;
            }
            if (string.IsNullOrWhiteSpace(_currentPath)) return;
            string q = txtAuxRegion?.Text?.Trim();
            if (string.IsNullOrEmpty(q))
            {
                MsgInfo(FindForm(), "请输入坐标所在城市名称");
                return;
            }

            _placeRecommendCommitBusy = true;
            _placeSuggestDebounceTimer.Stop();
            // Must run before HidePlaceSuggestUi, which clears the bound query and hides the panel
            // and would make every list match fail.
            bool listHit = TryResolvePlacePickFromVisibleList(q, out var fromList);
            HidePlaceSuggestUi();
            if (btnAuxHelp != null) btnAuxHelp.Enabled = false;
            try
            {
                // An active trial cycle consumes the click, so a second press steps the meridian
                // instead of searching again.
                if (TryAdvancePlaceCmAdjustCycle())
                    return;

                // Reached with a non-None stage when the cycle could not recover a base meridian,
                // or when the stage is unrecognised, so the cycle is reset.
                if (_placeCmAdjustStage != PlaceCmAdjustStage.None)
                {
                    MsgInfo(FindForm(), "试带状态异常，请重新点击「推荐」。");
                    ResetPlaceCmAdjustCycle();
                    UpdatePlaceCmAdjustUi();
                    return;
                }
                if (listHit)
                {
                    ApplyPickedSearchPoint(fromList);
                    return;
                }

                // Remote path: cancels any debounce fetch so its result cannot rebind over this
                // one. The await resumes on the UI thread, and the result is dropped if the text
                // changed meanwhile.
                _placeSuggestFetchCts?.Cancel();
                var rows = await Task.Run(() => SurveyMeridianHelper.FetchGeoRecommendRows(q)).ConfigureAwait(true);
                if (IsDisposed || !IsHandleCreated) return;
                if (!string.Equals(txtAuxRegion?.Text?.Trim(), q, StringComparison.Ordinal)) return;
                BindPlaceSuggestRows(rows, q);
                if (rows == null || rows.Count == 0)
                {
                    MsgInfo(FindForm(), "未找到相关地址，请尝试输入城市名称");
                    return;
                }
                // With no list hit, the first remote row is applied directly.
                ApplyPickedSearchPoint(rows[0]);
            }
            finally
            {
                // Runs on every exit, early returns included, so the button and the busy flag are
                // always restored.
                _placeRecommendCommitBusy = false;
                if (btnAuxHelp != null) btnAuxHelp.Enabled = true;
            }
        }

        private void HidePlaceSuggestUi()
        {
            _placeSuggestHideTimer.Stop();
            // Hiding also cancels any fetch in flight and forgets the bound query, so the list
            // cannot be reused until the next bind.
            _placeSuggestFetchCts?.Cancel();
            _placeSuggestBoundQuery = null;
            _placeSuggestToolTipIndex = -1;
            _placeSuggestToolTip.HideHint();
            ResetPlaceSuggestPopupSize();
            if (panelPlaceSuggest != null) panelPlaceSuggest.Visible = false;
        }

        private void ListPlaceSuggest_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || listPlaceSuggest == null) return;
            // Stops the hide timer so the box losing focus cannot close the popup before the pick
            // is applied. Only clicks on an actual row count.
            _placeSuggestHideTimer.Stop();
            int idx = listPlaceSuggest.IndexFromPoint(e.Location);
            if (idx < 0 || idx >= listPlaceSuggest.Items.Count) return;
            if (listPlaceSuggest.Items[idx] is PlacePickItem pick)
                ApplyPickedSearchPoint(pick.Point);
        }

        private void ListPlaceSuggest_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            e.Handled = true;
            // The Enter key is consumed so it goes no further. The selected row, or else the first
            // one, is applied.
            e.SuppressKeyPress = true;
            if (listPlaceSuggest == null || listPlaceSuggest.Items.Count == 0) return;
            var idx = listPlaceSuggest.SelectedIndex >= 0 ? listPlaceSuggest.SelectedIndex : 0;
            if (listPlaceSuggest.Items[idx] is PlacePickItem pick)
                ApplyPickedSearchPoint(pick.Point);
        }

        private void ApplyPickedSearchPoint(SearchPoint sp)
        {
            if (sp == null) return;
            // A pick needs a longitude.
            double? lon = SurveyMeridianHelper.TryLongitudeFromSearchPoint(sp);
            if (!lon.HasValue)
            {
                MsgWarn(FindForm(), "该地名无有效经度，请换一项。");
                return;
            }
            // The last preview's zone and meridian, which may be null, are passed as hints. The
            // helper returns the meridian, band mode and band step. On failure a warning is shown
            // and the state is left unchanged.
            if (!SurveyMeridianHelper.TryResolveCmForPlacePick(
                    lon.Value,
                    _lastPreview?.inferredZone,
                    _lastPreview?.inferredCentralMeridian,
                    out var cm,
                    out var bandMode,
                    out var bandStepDeg))
            {
                MsgWarn(FindForm(), "无法根据该位置推荐 CGCS2000 工程坐标系。");
                return;
            }
            _pickedCentralMeridian = cm;
            // pickedPlace 应以用户可读的地名（name）为主，避免带上“中文省·英文机构...”这类长字段
            var placeTxt = string.IsNullOrWhiteSpace(sp.name)
                ? SurveyMeridianHelper.FormatPlaceLine(sp)
                : sp.name.Trim();

            // 写回输入框时抑制 TextChanged，避免触发防抖远程检索
            _suppressPlaceSuggestTextSync = true;
            // The suppress flag makes TextChanged return early, which also keeps it from clearing
            // _pickedPlaceTextNormalized because of this write.
            txtAuxRegion.Text = placeTxt;
            _suppressPlaceSuggestTextSync = false;

            // 选中后记录「最初拾取入口」快照，用于后续点击「试带1/2」按 新中央经线 ± 带宽 的路径
            _pickedPlaceTextNormalized = txtAuxRegion.Text.Trim();
            // The snapshot was set just before this call, so BeginPlaceCmAdjustCycle's fallback
            // does not apply on this path.
            BeginPlaceCmAdjustCycle(cm, bandMode, bandStepDeg);
            HidePlaceSuggestUi();
            ScheduleAuxiliaryReparse("正在根据选定地名与推荐坐标系重新解析…");
        }

        /// <summary>
        /// 在界面线程上异步触发辅助重新解析（选中地名及试带路径均经此处）。
        /// </summary>
        /// <param name="parsingStatusText">各入口附带的进度提示说明。</param>
        private void ScheduleAuxiliaryReparse(
            string parsingStatusText, bool requireProjectAddress = true)
        {
            // BeginInvoke posts the work so the reparse runs after the current handler returns.
            // Disposal is checked again when it runs.
            if (!IsHandleCreated || IsDisposed) return;
            BeginInvoke((MethodInvoker)(() => { if (!IsDisposed) RunAuxiliaryReparse(parsingStatusText, requireProjectAddress); }));
        }

        private void BeginPlaceCmAdjustCycle(double baseCm, string bandMode, double bandStepDeg)
        {
            // Null band mode defaults to "cgcs2000_3" and a non-positive step to 3. Stage Base
            // marks the cycle as active, so the next recommend click advances instead of
            // searching.
            _placeRecommendBaseCm = baseCm;
            _placeRecommendBandMode = bandMode ?? "cgcs2000_3";
            _placeRecommendBandStep = bandStepDeg > 0 ? bandStepDeg : 3;
            _placeCmAdjustStage = PlaceCmAdjustStage.Base;
            if (string.IsNullOrEmpty(_pickedPlaceTextNormalized))
                _pickedPlaceTextNormalized = txtAuxRegion?.Text?.Trim();
            UpdatePlaceCmAdjustUi();
        }

        private void ResetPlaceCmAdjustCycle()
        {
            // Returns the cycle to None, clears the base, resets the step to 3, hides the hint and
            // restores the button to "推荐" with no tip. Callers follow with UpdatePlaceCmAdjustUi.
            _placeCmAdjustStage = PlaceCmAdjustStage.None;
            _placeRecommendBaseCm = null;
            _placeRecommendBandMode = null;
            _placeRecommendBandStep = 3;
            if (lblAuxCmHint != null) lblAuxCmHint.Visible = false;
            if (btnAuxHelp != null)
            {
                btnAuxHelp.Text = "推荐";
                btnAuxHelp.SuperTip = null;
            }
        }

        /// <summary>
        /// 与<see cref="TryAdvancePlaceCmAdjustCycle"/>里分支条件一致的可用性维度，避免按钮文案「试带1」
        /// 在用户已确认项目坐标系或已含工程坐标系时仍误导为可试带。
        /// </summary>
        private bool CanUsePlaceCmAdjustCycle()
        {
            // Checked in order: project CRS gives false, geographic gives false, a mode starting
            // with "cgcs" gives true, and otherwise needsMeridianFromPlaceName decides. No preview
            // gives false.
            if (_lastPreview?.usedProjectCoordinateSystemAdvanced ?? false) return false;
            if (string.Equals(_lastPreview?.mode, "geographic", StringComparison.OrdinalIgnoreCase)) return false;
            if (_lastPreview != null && !string.IsNullOrEmpty(_lastPreview.mode) &&
                _lastPreview.mode.StartsWith("cgcs", StringComparison.OrdinalIgnoreCase))
                return true;
            return _lastPreview?.needsMeridianFromPlaceName ?? false;
        }

        /// <summary>
        /// 推荐后的试带循环：Base → 西侧相邻分带 → 东侧相邻分带；
        /// 东西两侧均试过后再次点击，提示使用高级设置并复位。
        /// </summary>
        private bool TryAdvancePlaceCmAdjustCycle()
        {
            // Returns true when the click was consumed by a step, a warning or a reset. It returns
            // false when the caller should go on with a normal recommend.
            if (_placeCmAdjustStage == PlaceCmAdjustStage.None) return false;
            if (_parseBusy)
            {
                MsgInfo(FindForm(), "正在解析，请稍候。");
                return true;
            }
            // 与「推荐」同一套前置：无文件/非高级识别/地理系等时不可再试带，复位后不再残留按钮蓝状
            if (!CanUsePlaceCmAdjustCycle())
            {
                ResetPlaceCmAdjustCycle();
                UpdatePlaceCmAdjustUi();
                return true;
            }
            var q = txtAuxRegion?.Text?.Trim();
            // The box must still equal the picked-place snapshot exactly; otherwise the cycle
            // restarts from a fresh recommend.
            if (string.IsNullOrEmpty(q) || !string.Equals(q, _pickedPlaceTextNormalized, StringComparison.Ordinal))
            {
                MsgInfo(FindForm(), "地名已变更，请重新点击「推荐」。");
                ResetPlaceCmAdjustCycle();
                UpdatePlaceCmAdjustUi();
                return true;
            }
            // Rebuilds a missing base from the picked meridian and the stage. With stage West,
            // picked 114 and step 3, the base becomes 117.
            if (!_placeRecommendBaseCm.HasValue && _pickedCentralMeridian.HasValue)
            {
                // 包含西/东试带后目标中央经线的情况：基于该值反推出底图基础带，供后续点击循环工作
                switch (_placeCmAdjustStage)
                {
                    case PlaceCmAdjustStage.Base:
                        _placeRecommendBaseCm = _pickedCentralMeridian.Value;
                        break;
                    case PlaceCmAdjustStage.West:
                        // West → 目标 = 基础带 - 带宽，基础带 = 目标 + 带宽
                        _placeRecommendBaseCm = _pickedCentralMeridian.Value + _placeRecommendBandStep;
                        break;
                    case PlaceCmAdjustStage.East:
                        // East → 目标 = 基础带 + 带宽，基础带 = 目标 - 带宽
                        _placeRecommendBaseCm = _pickedCentralMeridian.Value - _placeRecommendBandStep;
                        break;
                }
            }
            // Without a base the cycle cannot step, and the caller handles the still-active stage.
            if (!_placeRecommendBaseCm.HasValue) return false;
            // Base → 指向西侧
            switch (_placeCmAdjustStage)
            {
                case PlaceCmAdjustStage.Base:
                    double cmWest;
                    // Base moves one step west (direction -1). With base 117 and step 3 the target
                    // is 114. On failure the stage stays Base.
                    if (!SurveyMeridianHelper.TryShiftCentralMeridian(_placeRecommendBaseCm.Value, _placeRecommendBandStep, -1, out cmWest))
                    {
                        MsgWarn(FindForm(), "西侧相邻分带超出有效范围。");
                        return true;
                    }
                    _pickedCentralMeridian = cmWest;
                    _placeCmAdjustStage = PlaceCmAdjustStage.West;
                    UpdatePlaceCmAdjustUi();
                    ScheduleAuxiliaryReparse("正在试西侧相邻分带…");
                    return true;
                // 指向东侧
                case PlaceCmAdjustStage.West:
                    double cmEast;
                    // East is shifted from the base, not from the west value, so base 117 with
                    // step 3 gives 120.
                    if (!SurveyMeridianHelper.TryShiftCentralMeridian(_placeRecommendBaseCm.Value, _placeRecommendBandStep, 1, out cmEast))
                    {
                        MsgWarn(FindForm(), "东侧相邻分带超出有效范围。");
                        return true;
                    }
                    _pickedCentralMeridian = cmEast;
                    _placeCmAdjustStage = PlaceCmAdjustStage.East;
                    UpdatePlaceCmAdjustUi();
                    ScheduleAuxiliaryReparse("正在试东侧相邻分带…");
                    return true;
                case PlaceCmAdjustStage.East:
                    // 东西两侧均已试过：提示改用高级设置。
                    PromptOpenAdvancedForCrs();
                    ResetPlaceCmAdjustCycle();
                    UpdatePlaceCmAdjustUi();
                    return true;
                default:
                    return false;
            }
        }

        #endregion
    }
}
