/*
 * Drives the result step of the text-coordinate wizard: it resets the wizard to the welcome step,
 * normalizes the .tpkg export path, fills the name and elevation column pickers, re-parses the
 * cached file text when a pick changes, and paints the recognition rows, export options and map
 * preview from a parse result. A parse result enters ApplyRecognitionUi, which derives a signal
 * and a label for each row and toggles the import and export controls. It then rebuilds the
 * pickers through SetupColumnPickUi and queues a globe preview. Changing a picker stores a sticky
 * pick key, marks that picker as touched and starts QuickReparseFromCachedTextAsync, whose newest
 * result flows back into ApplyRecognitionUi. The fields _currentPath, _lastParsedFileText,
 * _reparseToken and _mapPreviewSeq link these steps, and ResetWorkbenchToInitialWelcomeState
 * clears the per-file state.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using Newtonsoft.Json.Linq;
using DalnoLin.DataProcessingBuilder;
using GarneVex.Core;
using GarneVex.AiCoordsAssistant.Services;
using DalnoLin.CommonTools;
using GarneVex.Core.Scene;
using GarneVex.SurveyTextCoords;
using GarneVex.AiCoordsAssistant;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    /// <summary>
    /// 文本坐标助手向导：欢迎 → 文件解析 → 结果预览。
    /// </summary>
    public partial class UcTextCoordsWorkbench : XtraUserControl
    {
        /// <summary>
        /// 欢迎页：丢弃解析缓存与地图预览；清空文件标签、导出路径、地名与列选择状态。
        /// </summary>
        private void ResetWorkbenchToInitialWelcomeState()
        {
            _parseBusy = false;
            // Nulling the path and cached text makes later reparses return at once. A reparse
            // already running is also dropped, because its captured path no longer equals
            // _currentPath.
            _currentPath = null;
            _lastPreview = null;
            _lastParsedFileText = null;
            // Both advanced project-CRS flags are cleared, so the next file starts on the ordinary
            // ParseFile route rather than the one-shot advanced parse.
            _oneShotUseAdvancedProjectCrs = false;
            _persistAdvancedProjectCrsForCurrentFile = false;
            ClearMapPreviewGlobe();
            // Controls are null-checked because this can run before the designer controls exist.
            if (marqueeParsing != null)
                marqueeParsing.Properties.Stopped = true;
            SetParsingStepFooterBusyState(false);
            // Only lblParsingFileName is checked here; the other three labels are expected to
            // exist whenever it does.
            if (lblParsingFileName != null)
            {
                lblParsingFileName.Text = "—";
                lblParsingFileMeta.Text = "—";
                lblResultFileName.Text = "—";
                lblResultFileMeta.Text = "—";
                lblParsingFileName.ToolTip = null;
                lblParsingFileMeta.ToolTip = null;
                lblResultFileName.ToolTip = null;
                lblResultFileMeta.ToolTip = null;
            }

            if (txtExportDir != null)
            {
                // With a null source path this gives export.tpkg in the user's Personal folder, or
                // in "." when that folder path comes back empty.
                txtExportDir.Text = BuildDefaultTpkgOutputPath(null);
                SyncExportPathTooltip();
            }

            // Leftover meridian or place picks would keep showPlaceName true in ApplyRecognitionUi
            // for the next file, so they are cleared.
            _pickedCentralMeridian = null;
            _pickedPlaceTextNormalized = null;
            ResetPlaceCmAdjustCycle();
            HidePlaceSuggestUi();
            // Clearing the touched flags and sticky keys lets SetupColumnPickUi go back to the
            // parser's own nameCol/elevCol choice for the next file.
            _namePickUserTouched = false;
            _elevPickUserTouched = false;
            _stickyNamePickKey = null;
            _stickyElevPickKey = null;
            ResetExportFeatureChecksToDefault();
            
            if (this.txtAuxRegion != null)
            {
                // The suppress flag keeps the place-suggestion text sync from reacting to this
                // programmatic clear. The finally block restores the flag even if the Text setter
                // throws.
                _suppressPlaceSuggestTextSync = true;
                try
                {
                    this.txtAuxRegion.Text = string.Empty;
                }
                finally
                {
                    _suppressPlaceSuggestTextSync = false;
                }
            }

            // The step switch comes last, so the welcome page appears only after all state has
            // been reset.
            ShowStep(WizardStep.Welcome);
        }

        /// <summary>
        /// Worked values: 1023 gives "1023 B", 1536 gives "1.5 KB" and 5242880 gives "5 MB". The
        /// format uses the current culture's decimal separator.
        /// </summary>
        private static string FormatSize(long bytes)
        {
            if (bytes < 1024) return bytes + " B";
            if (bytes < 1024 * 1024) return (bytes / 1024.0).ToString("0.##") + " KB";
            return (bytes / (1024.0 * 1024)).ToString("0.##") + " MB";
        }

        /// <summary>
        /// The package goes next to the source, so "D:\data\pts.txt" becomes "D:\data\pts.tpkg". A
        /// bare "pts.txt" with no directory gives the relative "pts.tpkg". A path with an empty
        /// file name, such as "D:\data\", gets the base name "export".
        /// </summary>
        private static string BuildDefaultTpkgOutputPath(string sourceFilePath)
        {
            var mydocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (string.IsNullOrWhiteSpace(sourceFilePath))
                return Path.Combine(string.IsNullOrEmpty(mydocs) ? "." : mydocs, "export.tpkg");

            var baseName = Path.GetFileNameWithoutExtension(sourceFilePath);
            if (string.IsNullOrEmpty(baseName)) baseName = "export";
            var srcDir = Path.GetDirectoryName(sourceFilePath);
            if (string.IsNullOrWhiteSpace(srcDir))
                return baseName + ".tpkg";
            return Path.Combine(srcDir, baseName + ".tpkg");
        }

        /// <summary>
        /// 将「导出路径」规范为带 .tpkg 的文件路径；若仅为文件夹或无扩展名则补默认文件名。
        /// </summary>
        private static string NormalizeTpkgOutputPath(string text, string fallbackSourcePath)
        {
            // Null or blank input falls back to the default path derived from the source file.
            var raw = (text ?? "").Trim();
            if (string.IsNullOrEmpty(raw))
                return BuildDefaultTpkgOutputPath(fallbackSourcePath);

            try
            {
                // An existing folder gets the source's base name inside it: "D:\out" with source
                // "pts.txt" gives "D:\out\pts.tpkg". A relative folder name is checked against the
                // current directory.
                if (Directory.Exists(raw))
                {
                    var baseName = string.IsNullOrEmpty(fallbackSourcePath)
                        ? "export"
                        : Path.GetFileNameWithoutExtension(fallbackSourcePath);
                    if (string.IsNullOrEmpty(baseName)) baseName = "export";
                    return Path.Combine(raw, baseName + ".tpkg");
                }

                // Input with no directory part, such as "result.csv", becomes result.tpkg. It goes
                // in the source file's folder when that folder exists, otherwise in the Personal
                // folder or ".".
                var dir = Path.GetDirectoryName(raw);
                var fileName = Path.GetFileName(raw);
                if (string.IsNullOrEmpty(dir))
                {
                    var srcDir = string.IsNullOrEmpty(fallbackSourcePath)
                        ? null
                        : Path.GetDirectoryName(fallbackSourcePath);
                    var baseName = Path.GetFileNameWithoutExtension(fileName);
                    if (string.IsNullOrEmpty(baseName)) baseName = "export";
                    if (!string.IsNullOrEmpty(srcDir) && Directory.Exists(srcDir))
                        return Path.Combine(srcDir, baseName + ".tpkg");
                    var mydocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    return Path.Combine(string.IsNullOrEmpty(mydocs) ? "." : mydocs, baseName + ".tpkg");
                }

                // Worked cases with a directory: "D:\out\res" gives "D:\out\res.tpkg",
                // "D:\out\res.csv" gives "D:\out\res.tpkg", and "D:\out\res.TPKG" matches
                // case-insensitively and is returned through GetFullPath. Only that last case is
                // made absolute, so relative input like "sub\res" stays relative.
                var ext = Path.GetExtension(raw);
                if (string.IsNullOrEmpty(ext))
                    return raw + ".tpkg";
                if (!ext.Equals(".tpkg", StringComparison.OrdinalIgnoreCase))
                    return Path.Combine(dir, Path.GetFileNameWithoutExtension(raw) + ".tpkg");
                return Path.GetFullPath(raw);
            }
            catch
            {
                // Any exception from the path APIs, for example illegal characters, falls back to
                // the default path.
                return BuildDefaultTpkgOutputPath(fallbackSourcePath);
            }
        }

        /// <summary>
        /// With a header row, column index 2 reads as 第3列 plus the header in full-width brackets.
        /// Without one, it reads as the header (or 列3) plus a colon and the first feature row's raw
        /// cell, for example "列3：12.5". A null result or a negative index gives only "列" plus
        /// colIdx+1, so -1 yields "列0".
        /// </summary>
        private static string FormatColumnPickItemText(AiTextCoordsParsePreviewResult r, int colIdx)
        {
            if (r == null || colIdx < 0) return "列" + (colIdx + 1);
            var header = r.tablePickColumnHeaders != null && colIdx < r.tablePickColumnHeaders.Count
                ? r.tablePickColumnHeaders[colIdx]
                : "列" + (colIdx + 1);
            var sample = r.firstFeatureRowRawCells != null && colIdx < r.firstFeatureRowRawCells.Count
                ? (r.firstFeatureRowRawCells[colIdx] ?? "")
                : "";
            if (r.tablePickHasHeader)
                return "第" + (colIdx + 1) + "列（" + header + "）";
            return header + "：" + sample;
        }

        /// <summary>
        /// The first pass matches a token's PickKey case-insensitively. If nothing matches and the
        /// key is "col:N", N is looked up in orderedColIndices and offset by firstColItemIndex, the
        /// count of fixed items ahead of the column items. Example: key "col:4", indices [1,4,6]
        /// and offset 2 select item 3. If neither pass finds a match, the current selection is left
        /// as it is.
        /// </summary>
        private static void SelectPickByKey(ComboBoxEdit cmb, string pickKey, IList<int> orderedColIndices, int firstColItemIndex)
        {
            if (cmb == null || string.IsNullOrEmpty(pickKey) || cmb.Properties.Items.Count == 0)
                return;
            for (var i = 0; i < cmb.Properties.Items.Count; i++)
            {
                if (cmb.Properties.Items[i] is TextCoordsPickToken tok &&
                    string.Equals(tok.PickKey, pickKey, StringComparison.OrdinalIgnoreCase))
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
            if (pickKey.StartsWith("col:", StringComparison.OrdinalIgnoreCase) &&
                int.TryParse(pickKey.Substring(4), NumberStyles.Integer, CultureInfo.InvariantCulture, out var col))
            {
                if (orderedColIndices == null) return;
                var idx = orderedColIndices.IndexOf(col);
                if (idx >= 0 && firstColItemIndex + idx < cmb.Properties.Items.Count)
                    cmb.SelectedIndex = firstColItemIndex + idx;
            }
        }

        private void SetupColumnPickUi(AiTextCoordsParsePreviewResult r)
        {
            // The pickers show only for a successful result that supports table picking.
            // cmbPickElev is used below without a null check, so both combos are expected to exist
            // together.
            var show = r != null && r.success && r.tablePickUiSupported && cmbPickName != null;
            // 识别名称/高程改为单行下拉（同一行）；此时不再显示分开的“识别XX”标题及值 label
            if (lblPickName != null) lblPickName.Visible = false;
            if (lblPickElev != null) lblPickElev.Visible = false;

            if (cmbPickName != null) cmbPickName.Visible = show;
            if (cmbPickElev != null) cmbPickElev.Visible = show;

            // Each row shows either its combo or its plain value label, never both.
            if (lblRowElevVal != null) lblRowElevVal.Visible = !show;
            if (lblRowNameVal != null) lblRowNameVal.Visible = !show;

            if (!show) return;

            // Clearing and selecting items would otherwise fire the SelectedIndexChanged handlers.
            // Those handlers would mark the pick as user-touched and start another reparse for
            // every rebuild.
            _suppressPickComboEvents = true;
            try
            {
                // The name list order is none, auto, then columns, which is why the name calls
                // pass firstColItemIndex 2.
                cmbPickName.Properties.Items.Clear();
                cmbPickName.Properties.Items.Add(new TextCoordsPickToken("none", "无"));
                cmbPickName.Properties.Items.Add(new TextCoordsPickToken("auto", "自动名称"));
                if (r.tablePickNameColIndices != null)
                {
                    foreach (var c in r.tablePickNameColIndices)
                        cmbPickName.Properties.Items.Add(new TextCoordsPickToken("col:" + c, FormatColumnPickItemText(r, c)));
                }

                // The elevation list has only "none" ahead of the numeric columns, so its calls
                // pass firstColItemIndex 1.
                cmbPickElev.Properties.Items.Clear();
                cmbPickElev.Properties.Items.Add(new TextCoordsPickToken("none", "无"));
                if (r.tablePickElevNumericColIndices != null)
                {
                    foreach (var c in r.tablePickElevNumericColIndices)
                        cmbPickElev.Properties.Items.Add(new TextCoordsPickToken("col:" + c, FormatColumnPickItemText(r, c)));
                }

                // Before the user picks, the parser's nameCol is selected if it is among the
                // offered columns; otherwise "auto" is selected. After a user pick, the sticky key
                // restores that choice in the freshly rebuilt list.
                if (!_namePickUserTouched)
                {
                    if (r.nameCol.HasValue && r.nameCol.Value >= 0 &&
                        r.tablePickNameColIndices != null &&
                        r.tablePickNameColIndices.Contains(r.nameCol.Value))
                        SelectPickByKey(cmbPickName, "col:" + r.nameCol.Value, r.tablePickNameColIndices, 2);
                    else
                        SelectPickByKey(cmbPickName, "auto", r.tablePickNameColIndices, 2);
                }
                else
                    SelectPickByKey(cmbPickName, _stickyNamePickKey, r.tablePickNameColIndices, 2);

                // Elevation follows the same rule, but its fallback is "none" because there is no
                // automatic elevation option.
                if (!_elevPickUserTouched)
                {
                    if (r.elevCol.HasValue && r.elevCol.Value >= 0 &&
                        r.tablePickElevNumericColIndices != null &&
                        r.tablePickElevNumericColIndices.Contains(r.elevCol.Value))
                        SelectPickByKey(cmbPickElev, "col:" + r.elevCol.Value, r.tablePickElevNumericColIndices, 1);
                    else
                        SelectPickByKey(cmbPickElev, "none", r.tablePickElevNumericColIndices, 1);
                }
                else
                    SelectPickByKey(cmbPickElev, _stickyElevPickKey, r.tablePickElevNumericColIndices, 1);
            }
            finally
            {
                _suppressPickComboEvents = false;
            }

            // Whatever ended up selected becomes the sticky key, so the next rebuild after a
            // reparse reselects the same entry.
            if (cmbPickName?.SelectedItem is TextCoordsPickToken ptN)
                _stickyNamePickKey = ptN.PickKey;
            if (cmbPickElev?.SelectedItem is TextCoordsPickToken ptE)
                _stickyElevPickKey = ptE.PickKey;
        }

        /// <summary>
        /// The returned task is discarded, so the handler does not wait for the reparse. The
        /// reparse's result is applied later from QuickReparseFromCachedTextAsync.
        /// </summary>
        private void CmbPickName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_suppressPickComboEvents) return;
            if (cmbPickName?.SelectedItem is TextCoordsPickToken pt)
                _stickyNamePickKey = pt.PickKey;
            _namePickUserTouched = true;
            _ = QuickReparseFromCachedTextAsync();
        }

        private void CmbPickElev_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_suppressPickComboEvents) return;
            if (cmbPickElev?.SelectedItem is TextCoordsPickToken pt)
                _stickyElevPickKey = pt.PickKey;
            _elevPickUserTouched = true;
            _ = QuickReparseFromCachedTextAsync();
        }

        /// <summary>
        /// All control values and persisted settings are read on the UI thread before Task.Run, so
        /// the background lambda only sees captured locals. The code after the await decides
        /// whether this run's result may still be shown.
        /// </summary>
        private async Task QuickReparseFromCachedTextAsync()
        {
            // Nothing can be reparsed until a file path and its text have been cached.
            if (string.IsNullOrWhiteSpace(_currentPath) || string.IsNullOrWhiteSpace(_lastParsedFileText))
                return;
            float? cm = ParsePosFloat("text_template_cm");
            float? atm = ParsePosFloat("text_template_atm");
            var hint = GetPlaceHintText();
            // The helper's resolved mode is the default. A combo value of "line" or "derive" (any
            // case) overrides it, and any other value keeps the default.
            FindAtm atmMode = Mode13GridTransformHelper.GetAtmResolvedMode();
            if (this.cmbAtmParam != null)
            {
                var tAtm = this.cmbAtmParam.EditValue as string;
                if (string.Equals(tAtm, "line", StringComparison.OrdinalIgnoreCase))
                    atmMode = FindAtm.Line;
                else if (string.Equals(tAtm, "derive", StringComparison.OrdinalIgnoreCase))
                    atmMode = FindAtm.Derive;
            }
            var useAi = TextCoordsExportMainWindow.LoadUseAiApiPersisted();
            var apiKey = TextCoordsExportMainWindow.LoadApiKeyPersisted();
            // A persisted timeout of zero or less becomes null.
            int? timeoutSeconds = TextCoordsExportMainWindow.LoadAiApiTimeoutSecondsPersisted() > 0
                ? TextCoordsExportMainWindow.LoadAiApiTimeoutSecondsPersisted()
                : (int?)null;
            float userCentralMeridianOverride = GetCurrentManualCmOrZero();
            string userZoneType = GetCurrentManualZoneType();
            int? userZoneStart = null;
            int? userZoneEnd = null;
            // The zone start and end are resolved only when a manual zone type is set; otherwise
            // both stay null.
            if (!string.IsNullOrEmpty(userZoneType))
            {
                var (zs, ze) = ZoneRangeHelper.Resolve(userZoneType);
                userZoneStart = zs;
                userZoneEnd = ze;
            }
            int? userZonePrior = GetCurrentManualZonePrior();
            var pickOv = GetCurrentTableAttributeColumnOverrides();
            // Snapshotting the path and text pins this run to the file that was current when it
            // started.
            var path = _currentPath;
            var fileText = _lastParsedFileText;
            var profile = XmlParameterDataProvider.ResolveSurveyProfileFromFile(path);
            var oneShot = _oneShotUseAdvancedProjectCrs;

            // Each call takes a new token, and only the newest call applies its result. For
            // example, two quick pick changes get tokens 5 and 6; if run 5 finishes after run 6,
            // run 5 fails the token check and is dropped.
            var token = ++_reparseToken;
            var preview = await Task.Run(() =>
            {
                // The one-shot advanced route passes only the path, text and profile, so the hint,
                // AI, meridian, zone and column-override settings are not used on this route.
                if (oneShot)
                    return AiTextCoordsParseService.ParseFileWithProjectCoordinateUnderwayTextCoordsAdvanced(
                        path, fileText, profile);
                return AiTextCoordsParseService.ParseFile(
                    path,
                    fileText,
                    hint,
                    useAi,
                    apiKey,
                    timeoutSeconds,
                    profile,
                    cm,
                    atm,
                    atmMode,
                    userCentralMeridianOverride,
                    userZoneType,
                    userZoneStart,
                    userZoneEnd,
                    userZonePrior,
                    tableAttributeColumnOverrides: pickOv);
            });

            // After the await, the result is dropped if the control was disposed, a newer reparse
            // started, or a different file became current (paths compared case-insensitively).
            if (IsDisposed)
                return;
            if (token != _reparseToken)
                return;
            if (!string.Equals(path, _currentPath, StringComparison.OrdinalIgnoreCase))
                return;
            _lastPreview = preview;
            ApplyRecognitionUi(preview);
        }

        private void ApplyRecognitionUi(AiTextCoordsParsePreviewResult r)
        {
            // The row helpers in this file accept a null result and return fail, warn or
            // placeholder values for it.
            var tier = ClassifyTier(r);
            lblRecognSummary.Text = TierHeadline(tier);
            lblRecognSummary.Appearance.ForeColor = TierColor(tier);
            picTierStatus.Image = TierIcon(tier);

            // The extra-details panel is collapsed again for every new result.
            _recognMoreExpanded = false;
            panelRecognMore.Visible = false;
            ApplyRecognMoreHeaderStyle(r);
            // HTML markup in the extra label is enabled only for a successful result that has
            // quality issues.
            var allowExtraHtml = r != null && r.success && CoordsTextImportService.HasQualityIssues(r);
            lblRecognExtra.AllowHtmlString = allowExtraHtml;
            lblRecognExtra.Text = BuildRecognExtraText(r, tier);

            var lonSig = LonRowSignal(r, tier);
            var latSig = LatRowSignal(r, tier);
            var elevSig = ElevRowSignal(r);
            var nameSig = NameRowSignal(r);
            var crsSig = CrsRowSignal(r, tier);

            // lblRowBiz/lblRowBizVal carry the longitude or east row, lblRowCrs/lblRowCrsVal carry
            // the latitude or north row, and lblRowAttrVal carries the CRS description.
            var (lonTitle, lonSample) = BuildLonRowTitleAndSample(r);
            var (latTitle, latSample) = BuildLatRowTitleAndSample(r);
            if (lblRowBiz != null)
                lblRowBiz.Text = lonTitle;
            if (lblRowCrs != null)
                lblRowCrs.Text = latTitle;
            lblRowBizVal.Text = lonSample;
            lblRowCrsVal.Text = latSample;
            lblRowElevVal.Text = ElevRowText(r);
            lblRowNameVal.Text = NameRowText(r);
            lblRowAttrVal.Text = DescribeCrs(r);

            ApplyRowVisual(picRtLon, lblRowBizVal, lonSig);
            ApplyRowVisual(picRtLat, lblRowCrsVal, latSig);
            ApplyRowVisual(picRtElev, lblRowElevVal, elevSig);
            ApplyRowVisual(picRtName, lblRowNameVal, nameSig);
            ApplyRowVisual(picRtCrs, lblRowAttrVal, crsSig);

            // The point count comes from plotJson. Import and preview need both a tier other than
            // Failed and at least one point.
            var pts = r != null ? AiCoordsJsonUtil.ParsePlotPoints(r.plotJson) : null;
            var pointCount = pts?.Count ?? 0;
            var hasPoints = pointCount > 0;
            var canIntake = tier != RecognitionTier.Failed && hasPoints;
            if (btnResultImport != null)
                btnResultImport.Enabled = canIntake;
            if (btnResultPreview != null)
                btnResultPreview.Enabled = canIntake;

            // The export group is shown only when intake is possible; otherwise its feature checks
            // are reset and hidden.
            groupExport.Visible = canIntake;
            if (canIntake)
                ApplyExportFeatureAvailability(pointCount);
            else
                ResetExportFeatureChecksHidden();

            // This condition holds for a successful "cgcs"-mode result that did not use the fixed
            // survey .dat layout, while the user already has place text entered.
            var cgcsWithPlaceText =
                r != null && r.success &&
                !string.IsNullOrWhiteSpace(this.txtAuxRegion?.Text?.Trim()) &&
                !string.IsNullOrEmpty(r.mode) &&
                r.mode.StartsWith("cgcs", StringComparison.OrdinalIgnoreCase) &&
                !r.usedSurveyDatFixedLayout;
            // Hiding the place box also drops any picked meridian and place text, so a stale
            // meridian cannot carry into a later parse.
            var showPlaceName =
                (r != null && r.needsMeridianFromPlaceName) ||
                TextCoordsProjectCrsHelper.WorkSpaceHasProjectCoordinateSystem() ||
                _pickedCentralMeridian.HasValue ||
                cgcsWithPlaceText;
            if (this.txtAuxRegion != null)
            {
                this.txtAuxRegion.Visible = showPlaceName;
                if (!showPlaceName)
                {
                    HidePlaceSuggestUi();
                    _pickedCentralMeridian = null;
                    _pickedPlaceTextNormalized = null;
                    ResetPlaceCmAdjustCycle();
                    this.txtAuxRegion.Text = string.Empty;
                }
                else if (_placeCmAdjustStage != PlaceCmAdjustStage.None)
                    UpdatePlaceCmAdjustUi();
            }

            if (this.btnAuxHelp != null)
                this.btnAuxHelp.Visible = showPlaceName;

            if (btnProjectCrs != null)
            {
                // The project-CRS button is visible only when the workspace has a project CRS and
                // the place box is shown. It is enabled only for a current path that the helper
                // accepts.
                var hasWorkspaceCrs = TextCoordsProjectCrsHelper.WorkSpaceHasProjectCoordinateSystem();
                btnProjectCrs.Visible = hasWorkspaceCrs && showPlaceName;
                btnProjectCrs.Enabled = hasWorkspaceCrs
                    && !string.IsNullOrWhiteSpace(_currentPath)
                    && TextCoordsProjectCrsHelper.CanApplyProjectCrsForPath(_currentPath);
            }

            if (lblProjectCrsHint != null)
            {
                var hasWorkspaceCrs = TextCoordsProjectCrsHelper.WorkSpaceHasProjectCoordinateSystem();
                lblProjectCrsHint.Visible = hasWorkspaceCrs && showPlaceName;
            }

            // A missing result counts as confidence 0, so it gets the low-confidence tooltip. Any
            // confidence below 0.8 shows it.
            var conf = r?.confidence ?? 0;
            btnResultAdvanced.ToolTip = conf < 0.8
                ? "当前置信度较低，建议在高级设置中核对列映射与坐标系。"
                : string.Empty;

            // Once a result has used the advanced project CRS, the persist flag stays set for this
            // file; in this file only the welcome reset clears it.
            if (r?.usedProjectCoordinateSystemAdvanced == true)
                _persistAdvancedProjectCrsForCurrentFile = true;

            // The pickers are rebuilt after the rows are filled. Layout reflow and the combo
            // colours then follow, so they act on the combos' final visibility.
            SetupColumnPickUi(r);

            ResultStepReflow();
            ApplyPickComboRowAppearance(elevSig, nameSig);

            // The map preview is queued last, after the UI reflects the result.
            TryAutoMapPreviewWhenCoordsResolved(r);
        }

        /// <summary>识别「高程」「名称」时用状态色（与行标题旁图标一致）。</summary>
        private void ApplyPickComboRowAppearance(ResultUiGlyphs.RowSignal elevSig, ResultUiGlyphs.RowSignal nameSig)
        {
            var cElev = RowValueColor(elevSig);
            var cName = RowValueColor(nameSig);
            if (cmbPickElev != null)
            {
                cmbPickElev.Properties.Appearance.ForeColor = cElev;
                cmbPickElev.Properties.Appearance.Options.UseForeColor = true;
            }
            if (cmbPickName != null)
            {
                cmbPickName.Properties.Appearance.ForeColor = cName;
                cmbPickName.Properties.Appearance.Options.UseForeColor = true;
            }
        }

        /// <summary>
        /// BeginInvoke needs a window handle, hence the IsHandleCreated check. Each call bumps
        /// _mapPreviewSeq, so when several previews are queued only the most recent one runs.
        /// </summary>
        private void TryAutoMapPreviewWhenCoordsResolved(AiTextCoordsParsePreviewResult r)
        {
            if (!IsHandleCreated || IsDisposed || r == null)
                return;
            if (!r.success || string.IsNullOrWhiteSpace(r.plotJson))
                return;
            var seq = ++_mapPreviewSeq;
            BeginInvoke((MethodInvoker)(() =>
            {
                if (IsDisposed || seq != _mapPreviewSeq)
                    return;
                ApplyAutoMapPreviewCore(r);
            }));
        }

        private void ApplyAutoMapPreviewCore(AiTextCoordsParsePreviewResult r)
        {
            // The checks are repeated because the queued delegate runs later, when the control or
            // the result may have changed.
            if (!IsHandleCreated || IsDisposed || r == null)
                return;
            if (!r.success || string.IsNullOrWhiteSpace(r.plotJson))
                return;
            var pts = AiCoordsJsonUtil.ParsePlotPoints(r.plotJson);
            if (pts == null || pts.Count == 0)
                return;
            // Without a TxSceneControl globe that has a layer collection, the preview is skipped
            // silently.
            var core = VelviVio.Instance?.MainForm?.GlobeControl as TxSceneControl;
            if (core?.Scene?.Layers == null)
                return;
            bool wantPt = chkExportPoint != null && chkExportPoint.Checked;
            bool wantLn = chkExportLine != null && chkExportLine.Checked;
            bool wantPg = chkExportPolygon != null && chkExportPolygon.Checked;
            // With no geometry type checked, the preview falls back to points.
            if (!wantPt && !wantLn && !wantPg)
                wantPt = true;
            var res = AiGlobePlotService.ApplyPreview(core, r, wantPt, wantLn, wantPg);
            // A failed preview is only logged as a warning; the wizard state is not changed.
            if (!res.success)
                VelviVio.Instance?.LogManager?.Logger?.Warn(
                    "文本坐标自动地图预览未执行：" + (res.error ?? string.Empty));
        }

        private static void ApplyRowVisual(PictureEdit pic, LabelControl val, ResultUiGlyphs.RowSignal sig)
        {
            if (pic != null)
                pic.Image = ResultUiGlyphs.RowIcon(sig, 16);
            if (val != null)
                val.Appearance.ForeColor = RowValueColor(sig);
        }

        /// <summary>
        /// Fail and Warn get their own colours; every other signal, including Ok, uses the default
        /// dark value colour.
        /// </summary>
        private static Color RowValueColor(ResultUiGlyphs.RowSignal sig)
        {
            switch (sig)
            {
                case ResultUiGlyphs.RowSignal.Fail:
                    return Color.FromArgb(185, 50, 50);
                case ResultUiGlyphs.RowSignal.Warn:
                    return Color.FromArgb(160, 110, 0);
                default:
                    return Color.FromArgb(55, 65, 81);
            }
        }

        /// <summary>
        /// The bindings count as locked only in a "cgcs" mode (any case) with both the north/lon
        /// and east/lat column indices set to non-negative values.
        /// </summary>
        private static bool HasLockedCgcsPlaneBindings(AiTextCoordsParsePreviewResult r)
        {
            if (r == null || string.IsNullOrEmpty(r.mode)) return false;
            if (!r.mode.StartsWith("cgcs", StringComparison.OrdinalIgnoreCase)) return false;
            return r.northOrLonCol.HasValue && r.northOrLonCol.Value >= 0
                && r.eastOrLatCol.HasValue && r.eastOrLatCol.Value >= 0;
        }

        /// <summary>
        /// In the fixed .dat layout and in locked CGCS bindings, this row reflects eastOrLatCol,
        /// matching the east-coordinate title from BuildLonRowTitleAndSample. A missing column
        /// gives Fail, a failed parse gives Warn, and only a Reliable tier gives Ok. Otherwise the
        /// row reflects northOrLonCol, and either a failed parse or a missing column gives Fail.
        /// </summary>
        private static ResultUiGlyphs.RowSignal LonRowSignal(AiTextCoordsParsePreviewResult r, RecognitionTier tier)
        {
            if (r == null) return ResultUiGlyphs.RowSignal.Fail;
            if (r.usedSurveyDatFixedLayout)
            {
                if (!r.eastOrLatCol.HasValue || r.eastOrLatCol.Value < 0)
                    return ResultUiGlyphs.RowSignal.Fail;
                if (!r.success)
                    return ResultUiGlyphs.RowSignal.Warn;
                return tier == RecognitionTier.Reliable ? ResultUiGlyphs.RowSignal.Ok : ResultUiGlyphs.RowSignal.Warn;
            }
            if (HasLockedCgcsPlaneBindings(r))
            {
                if (!r.eastOrLatCol.HasValue || r.eastOrLatCol.Value < 0)
                    return ResultUiGlyphs.RowSignal.Fail;
                if (!r.success)
                    return ResultUiGlyphs.RowSignal.Warn;
                return tier == RecognitionTier.Reliable ? ResultUiGlyphs.RowSignal.Ok : ResultUiGlyphs.RowSignal.Warn;
            }
            if (!r.success || !r.northOrLonCol.HasValue)
                return ResultUiGlyphs.RowSignal.Fail;
            return tier == RecognitionTier.Reliable ? ResultUiGlyphs.RowSignal.Ok : ResultUiGlyphs.RowSignal.Warn;
        }

        /// <summary>
        /// This mirrors LonRowSignal with the columns swapped: the fixed and CGCS cases read
        /// northOrLonCol, and the generic case reads eastOrLatCol.
        /// </summary>
        private static ResultUiGlyphs.RowSignal LatRowSignal(AiTextCoordsParsePreviewResult r, RecognitionTier tier)
        {
            if (r == null) return ResultUiGlyphs.RowSignal.Fail;
            if (r.usedSurveyDatFixedLayout)
            {
                if (!r.northOrLonCol.HasValue || r.northOrLonCol.Value < 0)
                    return ResultUiGlyphs.RowSignal.Fail;
                if (!r.success)
                    return ResultUiGlyphs.RowSignal.Warn;
                return tier == RecognitionTier.Reliable ? ResultUiGlyphs.RowSignal.Ok : ResultUiGlyphs.RowSignal.Warn;
            }
            if (HasLockedCgcsPlaneBindings(r))
            {
                if (!r.northOrLonCol.HasValue || r.northOrLonCol.Value < 0)
                    return ResultUiGlyphs.RowSignal.Fail;
                if (!r.success)
                    return ResultUiGlyphs.RowSignal.Warn;
                return tier == RecognitionTier.Reliable ? ResultUiGlyphs.RowSignal.Ok : ResultUiGlyphs.RowSignal.Warn;
            }
            if (!r.success || !r.eastOrLatCol.HasValue)
                return ResultUiGlyphs.RowSignal.Fail;
            return tier == RecognitionTier.Reliable ? ResultUiGlyphs.RowSignal.Ok : ResultUiGlyphs.RowSignal.Warn;
        }

        /// <summary>结果行「高程 Z」：多数测绘列表无显式高程列时 Z=0，不视为失败；有高程列则正常显示列号。</summary>
        private static ResultUiGlyphs.RowSignal ElevRowSignal(AiTextCoordsParsePreviewResult r)
        {
            // Only a null result gives Warn; any result with or without an elevation column is Ok.
            if (r == null) return ResultUiGlyphs.RowSignal.Warn;
            if (r.elevCol.HasValue && r.elevCol.Value >= 0)
                return ResultUiGlyphs.RowSignal.Ok;
            return ResultUiGlyphs.RowSignal.Ok;
        }

        private static ResultUiGlyphs.RowSignal NameRowSignal(AiTextCoordsParsePreviewResult r)
        {
            if (r == null) return ResultUiGlyphs.RowSignal.Warn;
            // Empty names are checked first, so they give Warn even when auto numbering is also
            // flagged.
            if (r.nameUsesEmptyStrings) return ResultUiGlyphs.RowSignal.Warn;
            if (r.nameUsesAutoNumbering) return ResultUiGlyphs.RowSignal.Ok;
            if (r.nameCol.HasValue && r.nameCol.Value >= 0
                && (r.usedSurveyDatFixedLayout || HasLockedCgcsPlaneBindings(r) || r.success))
                return ResultUiGlyphs.RowSignal.Ok;
            return ResultUiGlyphs.RowSignal.Warn;
        }

        private static ResultUiGlyphs.RowSignal CrsRowSignal(AiTextCoordsParsePreviewResult r, RecognitionTier tier)
        {
            // The advanced project-CRS route and failed fixed-layout or locked-CGCS parses give
            // Warn rather than Fail. Other failed parses give Fail, and a success gives Ok only on
            // a Reliable tier.
            if (r == null || string.IsNullOrEmpty(r.mode)) return ResultUiGlyphs.RowSignal.Fail;
            if (r.usedProjectCoordinateSystemAdvanced)
                return r.success ? ResultUiGlyphs.RowSignal.Ok : ResultUiGlyphs.RowSignal.Warn;
            if (r.usedSurveyDatFixedLayout && !r.success)
                return ResultUiGlyphs.RowSignal.Warn;
            if (HasLockedCgcsPlaneBindings(r) && !r.success)
                return ResultUiGlyphs.RowSignal.Warn;
            if (!r.success) return ResultUiGlyphs.RowSignal.Fail;
            return tier == RecognitionTier.Reliable ? ResultUiGlyphs.RowSignal.Ok : ResultUiGlyphs.RowSignal.Warn;
        }

        /// <summary>第一行：左侧标题（东坐标列/平面X 或 经度(X)列）；右侧为列头（无列头时「列N」）加括号内首行单元格。</summary>
        private static (string title, string sample) BuildLonRowTitleAndSample(AiTextCoordsParsePreviewResult r)
        {
            if (r == null)
                return ("经度(X)列：", "—");
            // The fixed .dat layout and locked CGCS bindings get east-coordinate titles. The
            // generic case keeps the longitude title and reads northOrLonCol.
            if (r.usedSurveyDatFixedLayout && r.eastOrLatCol.HasValue && r.eastOrLatCol.Value >= 0)
                return ("经度(东坐标)列：", FormatHeaderThenParenFirstCell(r, r.eastOrLatCol.Value));
            if (HasLockedCgcsPlaneBindings(r) && r.eastOrLatCol.HasValue && r.eastOrLatCol.Value >= 0)
                return ("平面X(东坐标)列：", FormatHeaderThenParenFirstCell(r, r.eastOrLatCol.Value));
            if (!r.success)
                return ("经度(X)列：", "识别未完成");
            return r.northOrLonCol.HasValue
                ? ("经度(X)列：", FormatHeaderThenParenFirstCell(r, r.northOrLonCol.Value))
                : ("经度(X)列：", "未锁定");
        }

        private static (string title, string sample) BuildLatRowTitleAndSample(AiTextCoordsParsePreviewResult r)
        {
            // This mirrors the longitude row, with north-coordinate titles and the columns
            // swapped.
            if (r == null)
                return ("纬度(Y)列：", "—");
            if (r.usedSurveyDatFixedLayout && r.northOrLonCol.HasValue && r.northOrLonCol.Value >= 0)
                return ("纬度(北坐标)列：", FormatHeaderThenParenFirstCell(r, r.northOrLonCol.Value));
            if (HasLockedCgcsPlaneBindings(r) && r.northOrLonCol.HasValue && r.northOrLonCol.Value >= 0)
                return ("平面Y(北坐标)列：", FormatHeaderThenParenFirstCell(r, r.northOrLonCol.Value));
            if (!r.success)
                return ("纬度(Y)列：", "识别未完成");
            return r.eastOrLatCol.HasValue
                ? ("纬度(Y)列：", FormatHeaderThenParenFirstCell(r, r.eastOrLatCol.Value))
                : ("纬度(Y)列：", "未锁定");
        }

        private static string ColumnHeaderShortLabel(AiTextCoordsParsePreviewResult r, int colIdx)
        {
            // A blank or missing header falls back to a 1-based label, so index 0 with no header
            // gives "列1".
            if (r?.tablePickColumnHeaders != null && colIdx >= 0 && colIdx < r.tablePickColumnHeaders.Count
                && !string.IsNullOrWhiteSpace(r.tablePickColumnHeaders[colIdx]))
                return r.tablePickColumnHeaders[colIdx].Trim();
            return "列" + (colIdx + 1);
        }

        /// <summary>解析出的第一条点位所在行的该列原始单元格。</summary>
        private static string FirstRowRawCellTrimmed(AiTextCoordsParsePreviewResult r, int colIdx)
        {
            if (r?.firstFeatureRowRawCells == null || colIdx < 0 || colIdx >= r.firstFeatureRowRawCells.Count)
                return "";
            return (r.firstFeatureRowRawCells[colIdx] ?? "").Trim();
        }

        private static string FormatHeaderThenParenFirstCell(AiTextCoordsParsePreviewResult r, int colIdx)
        {
            if (colIdx < 0)
                return "未锁定";
            var head = ColumnHeaderShortLabel(r, colIdx);
            var cell = FirstRowRawCellTrimmed(r, colIdx);
            // Example: header "E" with first cell " 512345.6 " gives "E(512345.6)", and an empty
            // cell gives "E(—)".
            return string.IsNullOrEmpty(cell) ? (head + "(—)") : (head + "(" + cell + ")");
        }

        private static string ElevRowText(AiTextCoordsParsePreviewResult r)
        {
            // The display is 1-based, so elevCol 3 shows as "列 4" followed by the elevation tag.
            if (r != null && r.elevCol.HasValue && r.elevCol.Value >= 0)
                return $"列 {r.elevCol.Value + 1}（高程）";
            return "无（Z=0）";
        }

        private static string NameRowText(AiTextCoordsParsePreviewResult r)
        {
            // The checks follow the same order as NameRowSignal, so the text and its icon agree.
            if (r == null)
                return "—";
            if (r.nameUsesEmptyStrings)
                return "无";
            if (r.nameUsesAutoNumbering)
                return "自动名称";
            if (r.nameCol.HasValue && r.nameCol.Value >= 0)
            {
                // The suffix names the column's role from the layout: point number for the fixed
                // .dat layout, station or name for locked CGCS, and no suffix otherwise.
                if (r.usedSurveyDatFixedLayout)
                    return $"列 {r.nameCol.Value + 1}（点号）";
                if (HasLockedCgcsPlaneBindings(r))
                    return $"列 {r.nameCol.Value + 1}（桩号/名称）";
                return $"列 {r.nameCol.Value + 1}";
            }
            return "未指定";
        }
    }
}
