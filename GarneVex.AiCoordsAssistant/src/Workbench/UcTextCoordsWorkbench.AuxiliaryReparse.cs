/*
 * Re-parses the open coordinate file on request from the place box or the
 * project-coordinate-system button, and keeps the recommend button in step with the
 * central-meridian trial cycle. UpdatePlaceCmAdjustUi reads _placeCmAdjustStage and
 * _pickedCentralMeridian to set the button text, tooltip and hint label. RunAuxiliaryReparse owns
 * the shared parse state (_parseBusy, _parseCts, _lastPreview). It reads the file, analyzes it on
 * the thread pool, and then moves the wizard to Result, or back to the previous step on cancel.
 * The key and click handlers only validate input and hand off to the commit or schedule methods.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.AiCoordsAssistant.Services;
using DalnoLin.CommonTools;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    public partial class UcTextCoordsWorkbench : XtraUserControl
    {
        /// <summary>
        /// Resets to the plain recommend state whenever no trial stage is active or no meridian has
        /// been picked. Otherwise each stage gets its own button text, tooltip and hint; for
        /// example, Base with cm 117 and step 3 offers a west trial of −3°.
        /// </summary>
        private void UpdatePlaceCmAdjustUi()
        {
            if (btnAuxHelp == null) return;
            if (_placeCmAdjustStage == PlaceCmAdjustStage.None || !_pickedCentralMeridian.HasValue)
            {
                if (lblAuxCmHint != null) lblAuxCmHint.Visible = false;
                btnAuxHelp.Text = "推荐";
                btnAuxHelp.SuperTip = null;
                return;
            }

            // The band label appears only in the Base stage texts, but it is computed before the
            // switch for all stages.
            var baseLabel = SurveyMeridianHelper.BandModeShortLabel(_placeRecommendBandMode);
            double cm = _pickedCentralMeridian.Value;
            string buttonText;
            string hintText;
            string tipText;
            // The stage texts announce a fixed order: the base band, then the west neighbour, then
            // the east neighbour, and finally the advanced settings.
            switch (_placeCmAdjustStage)
            {
                case PlaceCmAdjustStage.Base:
                    buttonText = "再次推荐";
                    hintText = string.Format("位置与地图不符？再点「再次推荐」试相邻分带（{0}，子午线≈{1:0.###}°）", baseLabel, cm);
                    tipText = string.Format("当前 子午线≈{0:0.###}°（{1}）。再点一次试西侧相邻分带（−{2:0.###}°）。", cm, baseLabel, _placeRecommendBandStep);
                    break;
                case PlaceCmAdjustStage.West:
                    buttonText = "再次推荐";
                    hintText = string.Format("已试西侧分带（L0≈{0:0.###}°）。再点「再次推荐」试另一侧", cm);
                    tipText = string.Format("当前西侧试带 L0≈{0:0.###}°。再点一次试东侧相邻分带（相对推荐 +{1:0.###}°）。", cm, _placeRecommendBandStep);
                    break;
                case PlaceCmAdjustStage.East:
                    buttonText = "高级设置";
                    hintText = string.Format("已试东侧分带（L0≈{0:0.###}°）。仍不对？再点「高级设置」进入高级设置", cm);
                    tipText = string.Format("当前东侧试带 L0≈{0:0.###}°。再点一次将进入高级设置。", cm);
                    break;
                default:
                    buttonText = "推荐";
                    hintText = string.Empty;
                    tipText = null;
                    break;
            }

            btnAuxHelp.Text = buttonText;
            // An empty tip clears SuperTip so that a tooltip from an earlier stage does not
            // linger.
            if (!string.IsNullOrEmpty(tipText))
            {
                var superTip = new SuperToolTip();
                superTip.Items.Add(new DevExpress.Utils.ToolTipItem { Text = tipText });
                btnAuxHelp.SuperTip = superTip;
            }
            else
            {
                btnAuxHelp.SuperTip = null;
            }

            if (lblAuxCmHint != null)
            {
                lblAuxCmHint.Text = hintText ?? string.Empty;
                // The default case gives an empty hint, which hides the label instead of showing a
                // blank line.
                lblAuxCmHint.Visible = !string.IsNullOrEmpty(hintText);
            }
        }

        /// <summary>「再次推荐」按钮宽度随文案变化（与 btnProjectCrs 一样按 Text 测量）。</summary>
        private void SizeAuxHelpButton()
        {
            if (btnAuxHelp == null) return;
            // Scales the design sizes by DPI. At 144 DPI, dpiF is 1.5, so D(84) is 126 and D(20)
            // is 30; a 60px text gives a width of max(126, 90) = 126.
            float dpiF = btnAuxHelp.DeviceDpi / 96f;
            int D(int v) => (int)Math.Round(v * dpiF);
            string text = btnAuxHelp.Text ?? "推荐";
            int measured = System.Windows.Forms.TextRenderer.MeasureText(text, btnAuxHelp.Font ?? this.Font).Width;
            btnAuxHelp.Width = Math.Max(D(84), measured + D(20));
            // The height is only raised to the scaled minimum and is never reduced.
            btnAuxHelp.Height = Math.Max(D(24), btnAuxHelp.Height);
        }

        private void PromptOpenAdvancedForCrs()
        {
            var placeName = txtAuxRegion?.Text?.Trim();
            // A null or blank place name falls back to the message that names no place.
            string msg = string.IsNullOrEmpty(placeName)
                ? "已尝试推荐及左右相邻分带，仍不准确请在高级设置中手动指定坐标系。"
                : "已为「" + placeName + "」尝试推荐及左右相邻分带，仍不准确请在高级设置中手动指定坐标系。";
            var dr = XtraMessageBox.Show(MessageArgs.GetYesNo(FindForm(), "调整坐标系", msg,
                MessageBoxIcon.Information, "进入高级设置", "取消"));
            if (dr == DialogResult.Yes)
            {
                // Prefers the base recommended meridian over the picked one, so the advanced form
                // starts from the recommendation rather than from a west or east trial value.
                double? ctx = _placeRecommendBaseCm ?? _pickedCentralMeridian;
                OpenAdvancedForm(_currentPath, BuildAdvancedLaunchContextFromResultStep(ctx));
            }
        }

        /// <summary>
        /// async void, so every exception from reading or analysis is caught below. The guards run
        /// in order: a file must be open, a city name is needed unless requireProjectAddress is
        /// false, and no parse may be running.
        /// </summary>
        private async void RunAuxiliaryReparse(string parsingStatusText, bool requireProjectAddress = true)
        {
            if (string.IsNullOrWhiteSpace(_currentPath)) return;
            if (requireProjectAddress && string.IsNullOrWhiteSpace(txtAuxRegion?.Text))
            {
                MsgInfo(FindForm(), "请输入坐标所在城市名称");
                return;
            }
            if (_parseBusy) return;

            ClearMapPreviewGlobe();

            // Cancels and disposes any earlier token source before replacing it, so an older run
            // can stop at its next cancellation check.
            _parseCts?.Cancel();
            _parseCts?.Dispose();
            _parseCts = new CancellationTokenSource();
            var token = _parseCts.Token;
            _parseBusy = true;

            ShowStep(WizardStep.Parsing);
            lblParsingStatus.Text = parsingStatusText ?? "正在根据项目位置重新解析…";
            ParsingStepReflow();
            marqueeParsing.Properties.Stopped = false;
            SetParsingStepFooterBusyState(true);

            AiTextCoordsParsePreviewResult result = null;
            bool canceled = false;
            try
            {
                var lineProgress = new Progress<int>(n =>
                {
                    // Progress reports may arrive after the control is gone, so they are dropped
                    // unless the handle still exists.
                    if (!IsHandleCreated || IsDisposed) return;
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        lblParsingStatus.Text = string.Format("重新解析… 已处理 {0} 行", n);
                        ParsingStepReflow();
                    }));
                });

                string text = await ReadFileContentAsync(_currentPath, token, lineProgress).ConfigureAwait(true);
                // The read can finish even after cancellation, so the token is checked again
                // before the text is kept.
                token.ThrowIfCancellationRequested();
                _lastParsedFileText = text;

                var parseOpts = BuildParseOptions(_currentPath);
                // The token only stops Task.Run from starting; a running Analyze is not
                // interrupted, so its result is discarded by the check that follows.
                result = await Task.Run(() => CoordsTextImportService.Analyze(text, parseOpts), token).ConfigureAwait(true);
                token.ThrowIfCancellationRequested();
                _lastPreview = result;
            }
            catch (OperationCanceledException) { canceled = true; }
            catch (Exception ex)
            {
                // On failure result stays null, so the code below falls back to any earlier
                // preview.
                MsgWarn(FindForm(), "推荐解析失败：" + ex.Message);
            }
            finally
            {
                // Runs on success, cancel and failure alike, so the busy flag and the marquee
                // never stay stuck.
                _parseBusy = false;
                marqueeParsing.Properties.Stopped = true;
                SetParsingStepFooterBusyState(false);
            }

            if (canceled)
            {
                // A cancelled run returns to the earlier result if there is one, and to the
                // welcome step otherwise.
                ShowStep(_lastPreview != null ? WizardStep.Result : WizardStep.Welcome);
                return;
            }

            if (result != null)
            {
                ApplyRecognitionUi(result);
                ShowStep(WizardStep.Result);
            }
            else if (_lastPreview != null)
            {
                ShowStep(WizardStep.Result);
            }
        }

        /// <summary>
        /// Escape closes the suggestion list, Down moves focus to its first item, and Enter commits
        /// the typed place; all other keys pass through unchanged.
        /// </summary>
        private void TxtAuxRegion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                HidePlaceSuggestUi();
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Down && panelPlaceSuggest != null && panelPlaceSuggest.Visible
                && listPlaceSuggest != null && listPlaceSuggest.Items.Count > 0)
            {
                listPlaceSuggest.Focus();
                listPlaceSuggest.SelectedIndex = 0;
                e.Handled = true;
                return;
            }
            if (e.KeyCode != Keys.Return) return;
            e.Handled = true;
            // SuppressKeyPress keeps the Enter from reaching the editor as a key press.
            e.SuppressKeyPress = true;
            // Fire-and-forget; the returned task is discarded on purpose.
            _ = CommitPlaceRecommendFromAuxInputAsync();
        }

        private void BtnProjectCrs_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_currentPath)) return;
            if (!TextCoordsProjectCrsHelper.WorkSpaceHasProjectCoordinateSystem()) return;
            if (!TextCoordsProjectCrsHelper.CanApplyProjectCrsForPath(_currentPath))
            {
                MsgInfo(FindForm(), "当前文件无法按高级设置规则确定平面坐标列，请在高级设置中指定。");
                return;
            }

            // Clears the meridian trial cycle and sets a one-shot flag, then reparses without
            // requiring a city name.
            ResetPlaceCmAdjustCycle();
            _oneShotUseAdvancedProjectCrs = true;
            ScheduleAuxiliaryReparse("正在按项目坐标系解析…", false);
        }

        private async void BtnAuxHelp_Click(object sender, EventArgs e)
        {
            // async void handler, so it awaits the commit and continues on the UI thread.
            await CommitPlaceRecommendFromAuxInputAsync().ConfigureAwait(true);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container before the base control cleanup.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
