/*
 * Turns a coordinate-text parse preview into the result step's display and keeps that step laid
 * out at the current DPI. A preview result `r` feeds three things: `ClassifyTier` and `TierIcon`
 * for the status badge, `BuildRecognExtraText` for the details text, and
 * `ApplyRecognMoreHeaderStyle` for the warning styling of the "more info" header. Layout runs in
 * stages. `LayoutRecognitionResultRows` stacks the summary and the five label/value rows.
 * `LayoutMeridianAuxRow` then places its controls below the bottoms of the attribute row. The
 * `Sync*GroupHeight` methods size each group from the bottoms of its visible children. Every pixel
 * value goes through `TM` with a `DeviceDpi`/96 factor. `_suppressExportGeomCheckEvents` stops
 * programmatic checkbox changes from triggering map previews.
 */
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using GarneVex.AiCoordsAssistant.Models;
using GarneVex.AiCoordsAssistant.Services;
using GarneVex.Controls;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    public partial class UcTextCoordsWorkbench : XtraUserControl
    {
        /// <summary>
        /// Builds the plain-text details in a fixed order: delimiter, data start, row counts,
        /// points, attribute note, coordinate mode, then the CRS definition. After those comes
        /// either the reasons or a tier footnote. A null result yields only the footnote. If the
        /// result succeeded but has quality issues, the return value is HTML instead: the issue
        /// block followed by the plain text converted to HTML.
        /// </summary>
        private static string BuildRecognExtraText(AiTextCoordsParsePreviewResult r, RecognitionTier tier)
        {
            var sb = new StringBuilder();
            // Quality issues are only checked on successful results, so failed parses always
            // return plain text.
            bool issue = r != null && r.success && CoordsTextImportService.HasQualityIssues(r);
            if (r != null)
            {
                sb.Append("分隔符 ").Append(FormatDelimiterReadable(r.delimiter));
                sb.Append("；数据自第 ").Append(r.dataStartIndex + 1).Append(" 行起");
                sb.Append("；表格 ").Append(r.rowCount).Append(" 行");
                // The parenthesis opens and closes only when the physical row count is known. With
                // 120 rows and 4 skipped this gives "（文件共 120 行，跳过空行 4）". A skipped count without
                // a total appears with no parentheses.
                if (r.totalPhysicalRows > 0)
                    sb.Append("（文件共 ").Append(r.totalPhysicalRows).Append(" 行");
                if (r.emptyRowsSkipped > 0)
                    sb.Append("，跳过空行 ").Append(r.emptyRowsSkipped);
                if (r.totalPhysicalRows > 0)
                    sb.Append("）");
                sb.Append("；成功 ").Append(r.pointCount).Append(" 点");
                if (r.invalidCoordRowsSkipped > 0)
                    sb.Append("，无效 ").Append(r.invalidCoordRowsSkipped).Append(" 行");
                sb.AppendLine("。");
                sb.AppendLine(r.success ? "属性列：可在导出后继续扩展。" : "属性列：—");
                // The project-CRS flag takes precedence, so the `mode` string is shown only when
                // that flag is off.
                if (r.usedProjectCoordinateSystemAdvanced)
                    sb.AppendLine("坐标模式：项目坐标系");
                else if (!string.IsNullOrEmpty(r.mode))
                    sb.Append("坐标模式：").Append(FormatCrsModeForDisplay(r.mode)).AppendLine();
                if (!string.IsNullOrWhiteSpace(r.crsDefinitionDetailForMore))
                {
                    sb.AppendLine();
                    sb.AppendLine("项目坐标系定义：");
                    sb.AppendLine(r.crsDefinitionDetailForMore);
                }
            }
            // Explicit reasons replace the tier footnote instead of being added to it.
            if (r?.reasons != null && r.reasons.Count > 0)
                sb.AppendLine(string.Join(Environment.NewLine, r.reasons));
            else
                sb.AppendLine(TierFootnote(tier, r));
            // `Trim` drops the trailing newline left by the last `AppendLine`.
            var plain = sb.ToString().Trim();
            if (!issue)
                return plain;
            var combined = new StringBuilder();
            combined.Append(CoordsTextImportService.BuildRecognIssueHtmlBlock(r));
            combined.Append(CoordsTextImportService.PlainTextToHtml(plain));
            return combined.ToString();
        }

        /// <summary>内容顶缘与 GroupControl 标题栏之间的内边距（按缩放后的标题字高比例放大，避免小字号下太挤）。</summary>
        private static int RecognitionGroupContentTopInset(GroupControl g, Func<int, int> L)
        {
            // With no group there is no caption font to measure, so a fixed scaled inset is used.
            if (g == null)
                return L(20);
            try
            {
                var f = g.AppearanceCaption?.Font ?? g.Font;
                // The font height is already in device pixels, so only the fallback goes through
                // `L`.
                int fh = f != null ? f.Height : L(18);
                // This is 1.5 times the caption font height, rounded up. A 17 px font gives
                // (51+1)/2 = 26, so at 96 DPI the inset is 10 + max(12, 26) = 36.
                int extra = (fh * 3 + 1) / 2;
                return L(10) + Math.Max(L(12), extra);
            }
            catch
            {
                return L(20);
            }
        }

        /// <summary>识别结果区：图标固定宽高与左列；右侧值与标签垂直居中（DPI 适配）。</summary>
        private void LayoutRecognitionResultRows(int groupClientWidth)
        {
            if (groupRecognition == null)
                return;
            // The scale factor is 1.0 at 96 DPI and 1.5 at 144 DPI; every logical size below is
            // multiplied through `TM` with it.
            float dpiF = groupRecognition.DeviceDpi / 96f;

            int L(int clientUnits) => TM(clientUnits, dpiF);

            int iconSide = L(14);
            int gap = L(14);
            int labelLeft = L(RecognitionLabelLeft);
            int labelColW = L(RecognitionLabelColumnWidth);
            int valueLeft = labelLeft + labelColW + L(8);
            // The value column takes whatever is right of the label column, minus the margin, but
            // never less than `L(60)`, so narrow groups overflow instead of collapsing.
            int valueW = Math.Max(L(60), groupClientWidth - valueLeft - gap);
            int svgH = L(16);
            int rowGap = L(10);
            int y = RecognitionGroupContentTopInset(groupRecognition, L);

            int accentW = L(22);
            // The status picture sits at `iconSide` and the summary text starts to its right. Both
            // are centred in a block as tall as the larger of the text, the icon and `L(20)`.
            if (picTierStatus != null && lblRecognSummary != null)
            {
                int sumLeft = iconSide + accentW + L(6);
                int sumW = Math.Max(L(40), groupClientWidth - sumLeft - gap);
                lblRecognSummary.Left = sumLeft;
                lblRecognSummary.Width = sumW;
                lblRecognSummary.AutoSizeMode = LabelAutoSizeMode.Vertical;
                int sumH = MeasureLabelHeight(lblRecognSummary, sumW);
                int summaryBlockH = Math.Max(Math.Max(sumH, accentW), L(20));
                // With a 40 px summary and a 22 px icon, the block is 40 high, so the icon is
                // offset 9 px and the text 0 px.
                int picTop = y + (summaryBlockH - accentW) / 2;
                picTierStatus.SetBounds(iconSide, picTop, accentW, accentW);
                int sumTop = y + (summaryBlockH - sumH) / 2;
                lblRecognSummary.SetBounds(sumLeft, sumTop, sumW, sumH);
                // Vertical centring is turned on only when the label fills the block to within
                // `L(2)`; shorter labels are positioned by their bounds instead.
                SetDisplayLabelVerticallyCentered(lblRecognSummary, sumH >= summaryBlockH - L(2));
                y += summaryBlockH + L(8);
            }
            else if (lblRecognSummary != null)
            {
                int w = Math.Max(L(40), groupClientWidth - iconSide - gap);
                int sumH = MeasureLabelHeight(lblRecognSummary, w);
                lblRecognSummary.SetBounds(iconSide, y, w, sumH);
                SetDisplayLabelVerticallyCentered(lblRecognSummary, false);
                y = lblRecognSummary.Bottom + L(8);
            }

            // The rows are stacked in this array order, each starting below the previous one plus
            // `rowGap`.
            var rows = new (PictureEdit pic, LabelControl lab, LabelControl val)[]
            {
                (picRtLon, lblRowBiz, lblRowBizVal),
                (picRtLat, lblRowCrs, lblRowCrsVal),
                (picRtElev, lblRowElev, lblRowElevVal),
                (picRtName, lblRowName, lblRowNameVal),
                (picRtCrs, lblRowAttr, lblRowAttrVal),
            };
            foreach (var row in rows)
            {
                var pic = row.pic;
                var lab = row.lab;
                var val = row.val;
                // A row whose label is hidden takes no vertical space, and its icon is left where
                // it was.
                if (lab == null || !lab.Visible)
                    continue;

                LayoutWrappingLabelForWidth(lab, labelColW);
                int h1 = MeasureLabelHeight(lab, labelColW);
                int h2 = val != null && val.Visible ? MeasureLabelHeight(val, valueW) : 0;
                // The row height is the taller of the label and the value, with a floor of
                // `L(18)`. The icon can raise it further so the 16-unit glyph always fits.
                int rowH = Math.Max(L(18), Math.Max(h1, h2));
                if (pic != null && pic.Visible)
                {
                    rowH = Math.Max(rowH, svgH + L(2));
                    int pTop = y + (rowH - svgH) / 2;
                    pic.SetBounds(iconSide, pTop, svgH, svgH);
                }

                // The label and value are each centred separately within the shared row height, so
                // one-line and wrapped text stay aligned.
                int td = y + (rowH - h1) / 2;
                lab.SetBounds(labelLeft, td, labelColW, h1);
                SetDisplayLabelVerticallyCentered(lab, h1 >= rowH - L(2));

                if (val != null && val.Visible)
                {
                    LayoutWrappingLabelForWidth(val, valueW);
                    int vDh = y + (rowH - h2) / 2;
                    val.SetBounds(valueLeft, vDh, valueW, h2);
                    SetDisplayLabelVerticallyCentered(val, h2 >= rowH - L(2));
                }

                y += rowH + rowGap;
            }
        }

        /// <summary>
        /// An empty delimiter reads as default and a tab gets a name. A single character is wrapped
        /// in corner brackets, so "," shows as 「,」. Longer delimiters are shown as they are.
        /// </summary>
        private static string FormatDelimiterReadable(string d)
        {
            if (string.IsNullOrEmpty(d)) return "（默认）";
            if (d == "\t") return "制表符";
            return d.Length == 1 ? "「" + d + "」" : d;
        }

        /// <summary>
        /// Fits the recognition group's client height to its content. That height is the lowest
        /// visible child bottom plus `LM0(28)`, but at least `LM0(168)`; at 96 DPI, a lowest bottom
        /// of 200 gives 228. The outer height is then raised to at least `LM0(244)`, and the client
        /// height is checked again and re-applied if it is still short. The width is kept.
        /// </summary>
        private void SyncRecognitionGroupHeight()
        {
            if (groupRecognition == null) return;
            float dpiF = groupRecognition.DeviceDpi / 96f;
            int LM0(int v) => TM(v, dpiF);
            // Starting at `LM0(40)` gives a baseline even when no child is visible.
            int maxBottom = LM0(40);
            foreach (Control ctl in groupRecognition.Controls)
            {
                if (ctl == null || !ctl.Visible) continue;
                maxBottom = Math.Max(maxBottom, ctl.Bottom);
            }
            int desired = Math.Max(LM0(168), maxBottom + LM0(28));
            int cw = groupRecognition.ClientSize.Width;
            groupRecognition.ClientSize = new Size(cw, desired);
            int minOuter = LM0(244);
            if (groupRecognition.Height < minOuter)
                groupRecognition.Height = minOuter;
            if (groupRecognition.ClientSize.Height < desired)
                groupRecognition.ClientSize = new Size(cw, desired);
        }

        /// <summary>
        /// Same fitting as the recognition group, with smaller numbers. Content bottom plus
        /// `LM0(16)`, a client minimum of `LM0(100)` and an outer minimum of `LM0(118)`; it starts
        /// from 0 when there are no visible children.
        /// </summary>
        private void SyncExportGroupHeight()
        {
            if (groupExport == null) return;
            float dpiF = groupExport.DeviceDpi / 96f;
            int LM0(int v) => TM(v, dpiF);
            int maxBottom = 0;
            foreach (Control ctl in groupExport.Controls)
            {
                if (ctl == null || !ctl.Visible) continue;
                maxBottom = Math.Max(maxBottom, ctl.Bottom);
            }
            int desired = Math.Max(LM0(100), maxBottom + LM0(16));
            int cw = groupExport.ClientSize.Width;
            groupExport.ClientSize = new Size(cw, desired);
            int minOuter = LM0(118);
            if (groupExport.Height < minOuter)
                groupExport.Height = minOuter;
            if (groupExport.ClientSize.Height < desired)
                groupExport.ClientSize = new Size(cw, desired);
        }

        /// <summary>
        /// Places the controls below the attribute row: the optional elevation/name pick combos,
        /// then the region text box with its help button and hint labels, then the "more" toggle
        /// button with its collapsible panel. It does nothing unless the text box, both buttons,
        /// the panel and its scroll container all exist.
        /// </summary>
        private void LayoutMeridianAuxRow(int groupClientWidth)
        {
            if (txtAuxRegion == null || btnAuxHelp == null || btnRecognMore == null || panelRecognMore == null || scrollRecognMore == null)
                return;
            float dpiF = (groupRecognition != null) ? groupRecognition.DeviceDpi / 96f : DeviceDpi / 96f;
            int LM(int v) => TM(v, dpiF);
            int labelH = LM(32);
            int btnRowH = LM(56);
            panelRecognMore.Width = Math.Max(LM(80), groupClientWidth - LM(28));
            panelRecognMore.Height = Math.Max(LM(80), LM(96));

            // Both pick combos are laid out only when the name combo is visible.
            bool showRecognCombos = cmbPickName != null && cmbPickName.Visible;
            // The section starts at the lowest bottom of the attribute label and value. If neither
            // is visible it falls back to `LM(162)`.
            int lblY = 0;
            if (lblRowAttrVal != null && lblRowAttrVal.Visible)
                lblY = Math.Max(lblY, lblRowAttrVal.Bottom);
            if (lblRowAttr != null && lblRowAttr.Visible)
                lblY = Math.Max(lblY, lblRowAttr.Bottom);
            if (lblY <= 0)
                lblY = LM(162);
            int comboRowTop = lblY;

            if (showRecognCombos)
            {
                int pickGap = LM(14);
                int comboLeft = LM(RecognitionLabelLeft) + LM(RecognitionLabelColumnWidth) + LM(8);
                int comboW = Math.Max(LM(100), groupClientWidth - comboLeft - pickGap);
                int comboH = Math.Max(LM(22), (cmbPickName?.Font?.Height ?? Font.Height) + LM(10));

                // Centres the row label against the combo height and hides the static value label
                // that the combo replaces. It then moves the captured `comboRowTop` down, so each
                // call stacks its combo under the previous one.
                void PositionPickCombo(ComboBoxEdit cb, LabelControl lab, LabelControl val)
                {
                    if (cb == null || lab == null || !lab.Visible || cb.IsDisposed || lab.IsDisposed) return;
                    LayoutWrappingLabelForWidth(lab, LM(RecognitionLabelColumnWidth));
                    int lh = MeasureLabelHeight(lab, LM(RecognitionLabelColumnWidth));
                    lab.SetBounds(LM(RecognitionLabelLeft), comboRowTop + (comboH - lh) / 2, LM(RecognitionLabelColumnWidth), lh);
                    SetDisplayLabelVerticallyCentered(lab, lh >= comboH - LM(2));
                    cb.SetBounds(comboLeft, comboRowTop, comboW, comboH);
                    if (val != null && val.Visible)
                        val.Visible = false;
                    comboRowTop += comboH + LM(6);
                }

                // The call order sets the stacking: elevation first, then name.
                PositionPickCombo(cmbPickElev, lblRowElev, lblRowElevVal);
                PositionPickCombo(cmbPickName, lblRowName, lblRowNameVal);
            }

            int auxY = comboRowTop + LM(10);
            int labY = auxY + LM(28);

            // The panel is placed one button height plus `LM(6)` below the "more" button. Both
            // share the offsets added further down.
            int btnStackTop = comboRowTop + LM(12);
            int panelTopRel = btnStackTop + (btnRecognMore?.Height ?? LM(22)) + LM(6);

            bool showAuxRight = btnAuxHelp.Visible || (btnProjectCrs != null && btnProjectCrs.Visible);
            bool hintOnLeft = lblProjectCrsHint != null && lblProjectCrsHint.Visible && btnProjectCrs != null;

            // 说明文案可能折行/增高，面板顶必须向下让出；否则与文案重叠。
            int auxHintExtraY = 0;

            if (showAuxRight)
            {
                int twoLineAuxGap = LM(6);
                int auxClientRightMarginTwoLine = groupClientWidth - LM(14);
                // `SizeAuxHelpButton` runs before `Left` is set because the right alignment
                // depends on the new width.
                btnAuxHelp.Top = auxY - LM(2);
                SizeAuxHelpButton();
                btnAuxHelp.Left = auxClientRightMarginTwoLine - btnAuxHelp.Width;
                btnAuxHelp.BringToFront();
                int cmbRight = btnAuxHelp.Left - twoLineAuxGap;
                txtAuxRegion.Visible = true;
                txtAuxRegion.Left = LM(14);
                txtAuxRegion.Top = auxY;
                // The text box fills from `LM(14)` up to the help button. At 96 DPI, a 400-wide
                // group and a 60-wide button put the button at 326, and the text box width becomes
                // 320 − 10 − 14 = 296.
                txtAuxRegion.Width = Math.Max(LM(80), cmbRight - LM(10) - txtAuxRegion.Left);

                // The hint is measured with word wrap at its fixed width; 2000 is just a tall
                // bound. Its height plus `LM(6)` becomes the extra offset that pushes everything
                // below it down.
                if (lblAuxCmHint != null && lblAuxCmHint.Visible)
                {
                    int hintY = auxY + LM(26);
                    lblAuxCmHint.Left = LM(14);
                    lblAuxCmHint.Top = hintY;
                    lblAuxCmHint.Width = Math.Max(LM(80), groupClientWidth - LM(28));
                    lblAuxCmHint.AutoSizeMode = LabelAutoSizeMode.Vertical;
                    var size = TextRenderer.MeasureText(
                        (lblAuxCmHint.Text ?? string.Empty),
                        lblAuxCmHint.Font ?? Font,
                        new Size(lblAuxCmHint.Width, 2000),
                        TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);
                    lblAuxCmHint.Height = Math.Max(LM(18), size.Height + LM(2));
                    auxHintExtraY = lblAuxCmHint.Height + LM(6);
                }

                int labYMain = labY + auxHintExtraY;
                // The project-CRS button takes the help button's width when that is visible, so
                // the two right-hand buttons line up. Its hint label is at least as tall as the
                // button.
                if (hintOnLeft && btnProjectCrs.Visible)
                {
                    int rightMar = groupClientWidth - LM(14);
                    int projBtnW = btnAuxHelp.Visible ? btnAuxHelp.Width : btnProjectCrs.Width;
                    btnProjectCrs.Width = projBtnW;
                    btnProjectCrs.Top = labYMain - LM(2);
                    btnProjectCrs.Left = rightMar - btnProjectCrs.Width;
                    int projLeft = btnProjectCrs.Left - twoLineAuxGap;
                    lblProjectCrsHint.Left = LM(14);
                    lblProjectCrsHint.Top = labYMain - LM(2);
                    lblProjectCrsHint.Width = Math.Max(LM(40), projLeft - LM(14));
                    lblProjectCrsHint.AutoSizeMode = LabelAutoSizeMode.Vertical;
                    var sz = TextRenderer.MeasureText(
                        (lblProjectCrsHint.Text ?? string.Empty),
                        lblProjectCrsHint.Font ?? Font,
                        new Size(lblProjectCrsHint.Width, 2000),
                        TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);
                    lblProjectCrsHint.Height = Math.Max(btnProjectCrs.Height + LM(2), sz.Height + LM(4));
                    // This is the distance from the button stack top to just below the project-CRS
                    // row, with a floor of `btnRowH` plus the hint offset. A row bottom 70 px
                    // below the stack top gives 70 + 8 = 78, which beats 56 at 96 DPI.
                    int stepsBottom = Math.Max(btnRowH + auxHintExtraY, Math.Max(btnProjectCrs.Bottom, lblProjectCrsHint.Bottom) - btnStackTop + LM(8));
                    btnRecognMore.Top = btnStackTop + stepsBottom;
                    panelRecognMore.Top = panelTopRel + stepsBottom;
                }
                else
                {
                    // Without a project-CRS row, only the fixed `labelH` step plus any hint offset
                    // is added.
                    int baseRel = labelH + auxHintExtraY;
                    btnRecognMore.Top = btnStackTop + baseRel;
                    panelRecognMore.Top = panelTopRel + baseRel;
                }
            }
            else
            {
                // With no right-hand aux controls, the button and panel sit directly at the stack
                // position.
                btnRecognMore.Top = btnStackTop;
                panelRecognMore.Top = panelTopRel;
            }

            // This runs last because the warning icon is aligned to the button's final `Top`.
            LayoutRecognMoreWarnIcon();
        }

        /// <summary>
        /// The suggestion popup's position comes from screen coordinates, so scrolling the body
        /// would otherwise leave it detached from the text box.
        /// </summary>
        private void PanelResultBody_Scroll(object sender, XtraScrollEventArgs e)
        {
            if (panelPlaceSuggest != null && panelPlaceSuggest.Visible)
                LayoutPlaceSuggestPanel();
        }

        /// <summary>
        /// Anchors the suggestion popup just under the region text box. The box's bottom-left goes
        /// to screen coordinates and then into `panelStepResult`'s client space, which works
        /// however deeply the box is nested or scrolled. The popup is hidden if the text box or the
        /// step panel is hidden.
        /// </summary>
        private void LayoutPlaceSuggestPanel()
        {
            if (panelPlaceSuggest == null || panelStepResult == null || txtAuxRegion == null)
                return;
            if (!panelPlaceSuggest.Visible)
                return;
            if (!txtAuxRegion.Visible || !panelStepResult.Visible)
            {
                panelPlaceSuggest.Visible = false;
                return;
            }
            var screen = txtAuxRegion.PointToScreen(new Point(0, txtAuxRegion.Height + PlaceSuggestL(2)));
            var client = panelStepResult.PointToClient(screen);
            int items = listPlaceSuggest?.Items.Count ?? 0;
            // The default size comes from the item count only once. After that the cached size is
            // clamped on each layout and the clamped value is stored back.
            if (!_placeSuggestPopupSize.HasValue)
                _placeSuggestPopupSize = ComputePlaceSuggestDefaultSize(items);
            var sz = ClampPlaceSuggestPopupSize(_placeSuggestPopupSize.Value);
            _placeSuggestPopupSize = sz;
            panelPlaceSuggest.SetBounds(client.X, client.Y, sz.Width, sz.Height);
            LayoutPlaceSuggestInner();
            panelPlaceSuggest.BringToFront();
        }

        /// <summary>
        /// Creates the warning icon lazily; once it exists, or without a group or button, later
        /// calls do nothing.
        /// </summary>
        private void EnsureRecognMoreWarnIcon()
        {
            if (_picRecognMoreWarn != null || groupRecognition == null || btnRecognMore == null)
                return;
            _picRecognMoreWarn = new PictureEdit
            {
                Name = "picRecognMoreWarn",
                Size = new Size(16, 16),
                Location = Point.Empty,
                Visible = false
            };
            _picRecognMoreWarn.Properties.Appearance.BackColor = Color.Transparent;
            _picRecognMoreWarn.Properties.Appearance.Options.UseBackColor = true;
            _picRecognMoreWarn.Properties.BorderStyle = BorderStyles.NoBorder;
            _picRecognMoreWarn.Properties.ShowMenu = false;
            _picRecognMoreWarn.Properties.SizeMode = PictureSizeMode.Zoom;
            _picRecognMoreWarn.Properties.AllowFocused = false;
            _picRecognMoreWarn.TabStop = false;
            groupRecognition.Controls.Add(_picRecognMoreWarn);
            // Brings the button forward so it stays above the newly added icon.
            btnRecognMore.BringToFront();
        }

        /// <summary>
        /// With the icon showing, the icon takes the left pad and the button shifts right by the
        /// icon width plus the gap. At 96 DPI the icon sits at 14 and the button at 34. Otherwise
        /// the button returns to the pad.
        /// </summary>
        private void LayoutRecognMoreWarnIcon()
        {
            if (btnRecognMore == null)
                return;
            float dpiF = (groupRecognition != null) ? groupRecognition.DeviceDpi / 96f : DeviceDpi / 96f;
            int LM(int v) => TM(v, dpiF);
            int leftPad = LM(14);
            int w = LM(16);
            int gap = LM(4);
            bool iconVisible = _picRecognMoreWarn != null && _picRecognMoreWarn.Visible;
            if (iconVisible)
            {
                _picRecognMoreWarn.Size = new Size(w, w);
                // `Math.Max(0, …)` keeps the icon from rising above the button's top when the
                // button is shorter than the icon.
                int picTop = btnRecognMore.Top + Math.Max(0, (btnRecognMore.Height - w) / 2);
                _picRecognMoreWarn.Location = new Point(leftPad, picTop);
                btnRecognMore.Left = leftPad + w + gap;
            }
            else
            {
                btnRecognMore.Left = leftPad;
            }
        }

        /// <summary>
        /// The arrow shows the expanded state. The warn colour and icon follow the same
        /// success-plus-quality-issue test that `BuildRecognExtraText` uses to switch to HTML. The
        /// image is set only when a warning is shown.
        /// </summary>
        private void ApplyRecognMoreHeaderStyle(AiTextCoordsParsePreviewResult r)
        {
            EnsureRecognMoreWarnIcon();
            bool hasIssue = r != null && r.success && CoordsTextImportService.HasQualityIssues(r);
            bool expanded = _recognMoreExpanded;
            btnRecognMore.Text = expanded ? "其他信息 ▲" : "其他信息 ▼";
            btnRecognMore.Appearance.Options.UseForeColor = true;
            btnRecognMore.Appearance.ForeColor = hasIssue ? RecognMoreWarnForeColor : RecognMoreDefaultForeColor;
            if (_picRecognMoreWarn != null)
            {
                _picRecognMoreWarn.Visible = hasIssue;
                if (hasIssue)
                    _picRecognMoreWarn.Image = ResultUiGlyphs.RowIcon(ResultUiGlyphs.RowSignal.Warn, 16);
            }

            LayoutRecognMoreWarnIcon();
        }

        /// <summary>
        /// On collapse, the inner and outer scroll offsets are reset to 0 so the view does not stay
        /// scrolled into space the panel no longer uses.
        /// </summary>
        private void BtnRecognMore_Click(object sender, EventArgs e)
        {
            _recognMoreExpanded = !_recognMoreExpanded;
            panelRecognMore.Visible = _recognMoreExpanded;
            ApplyRecognMoreHeaderStyle(_lastPreview);
            if (!_recognMoreExpanded)
            {
                ResetInnerScrollIfPresent(scrollRecognMore);
                try
                {
                    if (panelResultBody != null)
                    {
                        var vs = panelResultBody.VerticalScroll;
                        if (vs != null && vs.Value != 0)
                            vs.Value = 0;
                        var hs = panelResultBody.HorizontalScroll;
                        if (hs != null && hs.Value != 0)
                            hs.Value = 0;
                    }
                }
                catch
                {
                    // Scroll API 版本差异忽略
                }
            }
            // The group height is synced from the children now visible before the whole step is
            // reflowed.
            SyncRecognitionGroupHeight();
            ResultStepReflow();
        }

        private void HlResultChangeFile_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            BtnPickFile_Click(sender, e);
        }

        /// <summary>
        /// Unchecks all three geometry options and clears their tips. The suppress flag blocks
        /// preview refreshes during this, and `finally` restores it even if a setter throws.
        /// </summary>
        private void ResetExportFeatureChecksHidden()
        {
            _suppressExportGeomCheckEvents = true;
            try
            {
                chkExportPoint.Checked = false;
                chkExportLine.Checked = false;
                chkExportPolygon.Checked = false;
                chkExportPoint.SuperTip = null;
                chkExportLine.SuperTip = null;
                chkExportPolygon.SuperTip = null;
            }
            finally
            {
                _suppressExportGeomCheckEvents = false;
            }
        }

        /// <summary>
        /// The default is point only. It is also suppressed, so no preview refresh runs.
        /// </summary>
        private void ResetExportFeatureChecksToDefault()
        {
            _suppressExportGeomCheckEvents = true;
            try
            {
                if (chkExportPoint != null) chkExportPoint.Checked = true;
                if (chkExportLine != null) chkExportLine.Checked = false;
                if (chkExportPolygon != null) chkExportPolygon.Checked = false;
            }
            finally
            {
                _suppressExportGeomCheckEvents = false;
            }
        }

        /// <summary>按导出 CheckEdit 当前选中刷新地图预览；showErrors 为 false 时失败仅写日志，不弹窗。</summary>
        private void RefreshMapPreviewFromExportChecks(bool showErrors = false)
        {
            // Without a preview or plot data there is nothing to draw; the message appears only
            // when `showErrors` is set.
            if (_lastPreview == null || string.IsNullOrWhiteSpace(_lastPreview.plotJson))
            {
                if (showErrors)
                    MsgInfo(FindForm(), "暂无可预览的坐标数据。");
                return;
            }

            bool po = chkExportPoint != null && chkExportPoint.Checked;
            bool li = chkExportLine != null && chkExportLine.Checked;
            bool pg = chkExportPolygon != null && chkExportPolygon.Checked;
            // With no geometry checked it returns silently, even when `showErrors` is true.
            if (!po && !li && !pg)
                return;

            // Any null link in this chain yields a null globe control, which is still passed to
            // `ApplyPreview`.
            var g = GarneVex.Core.VelviVio.Instance?.MainForm?.GlobeControl;
            var pr = AiGlobePlotService.ApplyPreview(g, _lastPreview, po, li, pg);
            if (!pr.success)
            {
                if (showErrors)
                    MsgWarn(FindForm(), pr.error ?? "预览失败");
                else
                    GarneVex.Core.VelviVio.Instance?.LogManager?.Logger?.Warn(
                        "文本坐标地图预览未执行：" + (pr.error ?? string.Empty));
            }
        }

        /// <summary>
        /// All three checkboxes share one handler. Each call adds another subscription, so calling
        /// this twice would run the refresh twice per change.
        /// </summary>
        private void WireExportGeomCheckPreview()
        {
            chkExportPoint.CheckedChanged += ChkExportGeom_CheckedChanged;
            chkExportLine.CheckedChanged += ChkExportGeom_CheckedChanged;
            chkExportPolygon.CheckedChanged += ChkExportGeom_CheckedChanged;
        }

        /// <summary>
        /// Ignores programmatic changes made under the suppress flag, and changes while the result
        /// step is hidden.
        /// </summary>
        private void ChkExportGeom_CheckedChanged(object sender, EventArgs e)
        {
            if (_suppressExportGeomCheckEvents)
                return;
            if (panelStepResult == null || !panelStepResult.Visible)
                return;
            RefreshMapPreviewFromExportChecks(showErrors: false);
        }

        private void ApplyExportFeatureAvailability(int pointCount)
        {
            bool can1 = pointCount >= 1;
            bool can2 = pointCount >= 2;
            bool can3 = pointCount >= 3;

            _suppressExportGeomCheckEvents = true;
            try
            {
                SetExportFeatureCheckEnabled(chkExportPoint, can1, can1 ? null : "无有效坐标点");
                SetExportFeatureCheckEnabled(chkExportLine, can2, can2 ? null : "点数不足2个，无法生成线");
                SetExportFeatureCheckEnabled(chkExportPolygon, can3, can3 ? null : "点数不足3个，无法生成");

                if (can1 && !chkExportPoint.Checked && !chkExportLine.Checked && !chkExportPolygon.Checked)
                    chkExportPoint.Checked = true;
            }
            finally
            {
                _suppressExportGeomCheckEvents = false;
            }
        }

        /// <summary>
        /// Disabling also unchecks, so a disabled option can never stay selected. Enabling removes
        /// the tip.
        /// </summary>
        private void SetExportFeatureCheckEnabled(CheckEdit chk, bool enabled, string tipWhenDisabled)
        {
            if (chk == null) return;
            if (!enabled && chk.Checked)
                chk.Checked = false;
            chk.Enabled = enabled;
            if (enabled)
            {
                chk.SuperTip = null;
            }
            else
            {
                var sip = new SuperToolTip();
                sip.Items.Add(new ToolTipItem { Text = tipWhenDisabled ?? string.Empty });
                chk.SuperTip = sip;
            }
        }

        /// <summary>
        /// Every tier icon is 22 px. `Failed` and any value not listed get the failed icon.
        /// </summary>
        private static Image TierIcon(RecognitionTier t)
        {
            switch (t)
            {
                case RecognitionTier.Reliable: return TextCoordsUiIcons.TierReliable(22);
                case RecognitionTier.MaybeOff: return TextCoordsUiIcons.TierMaybe(22);
                case RecognitionTier.Exception: return TextCoordsUiIcons.TierException(22);
                default: return TextCoordsUiIcons.TierFailed(22);
            }
        }

        /// <summary>
        /// A null result is `Failed`. An unsuccessful result is `Failed` except in the two
        /// anchored-column cases below. A successful result is graded by confidence: 0.8 and above
        /// is `Reliable`, 0.5 and above is `MaybeOff`, and anything lower is `Exception`, so 0.65
        /// gives `MaybeOff`.
        /// </summary>
        private static RecognitionTier ClassifyTier(AiTextCoordsParsePreviewResult r)
        {
            if (r == null) return RecognitionTier.Failed;
            if (!r.success)
            {
                // 测量 DAT 固定布局且坐标列已锚定：不判为失败，改为「可能出错」。
                if (r.usedSurveyDatFixedLayout && r.eastOrLatCol.HasValue && r.northOrLonCol.HasValue)
                    return RecognitionTier.MaybeOff;
                // 已绑定 CGCS2000 平面坐标列：不应判为完全失败。
                if (HasLockedCgcsPlaneBindings(r))
                    return RecognitionTier.MaybeOff;
                return RecognitionTier.Failed;
            }
            if (r.confidence >= 0.8) return RecognitionTier.Reliable;
            if (r.confidence >= 0.5) return RecognitionTier.MaybeOff;
            return RecognitionTier.Exception;
        }
    }
}
