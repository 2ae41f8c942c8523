/*
 * Validates the field name typed into a WinForms dialog that creates area, length or angle fields,
 * and resizes the dialog around the result. Each edit restarts a 300 ms timer. When the timer
 * fires, the name is checked against the UTF-8 length limit and then by
 * AttributeFieldNameValidator. That check updates CanAccept, the OK button's enabled state and the
 * warning label. Layout then moves the unit group below the warning or back to a fixed top, lays
 * out the footer in one of two styles depending on whether a separator was supplied, and sets the
 * form's client height to body extent plus footer height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// 面积、长度、角度字段新建对话框的字段名校验与布局（WinForms 弹窗形态）。
    /// </summary>
    internal sealed class GeometryScalarFieldDialogHelper
    {
        /// <summary>
        /// 无警告时：单位选择器距离弹窗顶边（96 DPI 基准）。
        /// </summary>
        public const int DesignGroupTopCompact96 = 38;

        /// <summary>
        /// 字段名输入框、警告文字与单位选择器之间的行间距（96 DPI 基准）。
        /// </summary>
        public const int DesignFieldRowGap96 = 4;

        /// <summary>
        /// 有分割线时：单位选择器底边到分割线的线间距（96 DPI 基准）。
        /// </summary>
        public const int DesignSeparatorGap96 = 10;

        /// <summary>
        /// 有分割线时：单位选择器底边到分割线顶的间距（96 DPI 基准）。
        /// </summary>
        public const int DesignGroupToLineGap96 = 7;

        /// <summary>
        /// 有分割线时：分割线到按钮顶的线间距（96 DPI 基准）。
        /// </summary>
        public const int DesignLineToButtonGap96 = 12;

        /// <summary>
        /// 有分割线时：按钮到弹窗底边的间距（96 DPI 基准）。
        /// </summary>
        public const int DesignButtonBottomGap96 = 10;

        /// <summary>
        /// 无分割线时：单位选择器底边到按钮、按钮到弹窗底边的间距（96 DPI 基准）。
        /// </summary>
        public const int DesignEqualFooterGap96 = 7;

        /// <summary>
        /// 分割线粗细（96 DPI 基准）。
        /// </summary>
        public const int DesignSeparatorLineThickness96 = 1;

        /// <summary>
        /// 按钮高度（96 DPI 基准）。
        /// </summary>
        public const int DesignFooterButtonHeight96 = 24;

        /// <summary>
        /// Validation runs only after typing has paused for this many milliseconds.
        /// </summary>
        private const int FieldNameDebounceMs = 300;

        /// <summary>
        /// These controls are supplied by the owning dialog; the helper repositions and reads them
        /// but does not create them.
        /// </summary>
        private readonly TextEdit _textEdit;
        private readonly LabelControl _warningLabel;
        private readonly GroupControl _groupControlUnit;
        private readonly PanelControl _bodyPanel;
        private readonly PanelControl _footerPanel;
        private readonly SeparatorControl _separator;
        private readonly SimpleButton _btnOk;
        private readonly Form _ownerForm;
        /// <summary>
        /// Owned by this helper and disposed in OwnerForm_FormClosed.
        /// </summary>
        private readonly Timer _debounceTimer;

        /// <summary>
        /// Holds the result of the latest validation; it starts true, so nothing is blocked before
        /// the first validation runs.
        /// </summary>
        public bool CanAccept { get; private set; } = true;

        public GeometryScalarFieldDialogHelper(
            TextEdit textEdit,
            LabelControl warningLabel,
            GroupControl groupControlUnit,
            PanelControl bodyPanel,
            PanelControl footerPanel,
            Form ownerForm,
            SimpleButton btnOk,
            SeparatorControl separator = null)
        {
            // btnOk and separator are not null-checked. A null button only skips enabled-state
            // syncing, and a null separator selects the equal-gap footer layout.
            _textEdit = textEdit ?? throw new ArgumentNullException(nameof(textEdit));
            _warningLabel = warningLabel ?? throw new ArgumentNullException(nameof(warningLabel));
            _groupControlUnit = groupControlUnit ?? throw new ArgumentNullException(nameof(groupControlUnit));
            _bodyPanel = bodyPanel ?? throw new ArgumentNullException(nameof(bodyPanel));
            _footerPanel = footerPanel ?? throw new ArgumentNullException(nameof(footerPanel));
            _separator = separator;
            _btnOk = btnOk;
            _ownerForm = ownerForm ?? throw new ArgumentNullException(nameof(ownerForm));

            // A WinForms timer raises Tick on the UI thread, so the handler can update controls
            // directly.
            _debounceTimer = new Timer { Interval = FieldNameDebounceMs };
            _debounceTimer.Tick += DebounceTimer_Tick;

            // Both subscriptions are removed again when the owner form closes.
            _textEdit.EditValueChanged += TextEdit_EditValueChanged;
            _ownerForm.FormClosed += OwnerForm_FormClosed;
        }

        /// <summary>
        /// Call once after the dialog is built, so the initial text's warning state, button state
        /// and dialog height are applied before the user types.
        /// </summary>
        public void RunInitialValidation()
        {
            ApplyValidationAndLayout();
        }

        /// <summary>
        /// OK 时可调用：同步校验；字段名超长或校验不通过时返回 false。
        /// </summary>
        public bool TryAccept(out string fieldName)
        {
            // Runs the full validation and layout pass synchronously, because a debounced pass may
            // still be pending when OK is pressed. The checks below repeat the same rules to
            // produce the return value and the out name.
            ApplyValidationAndLayout();

            var raw = _textEdit.Text ?? string.Empty;
            if (AttributeFieldNameValidator.ExceedsUtf8Limit(raw))
            {
                _warningLabel.Text = "字段名长度不能超过64字符（UTF-8编码）";
                CanAccept = false;
                UpdateLayout(showWarning: true);
                fieldName = string.Empty;
                return false;
            }

            if (!AttributeFieldNameValidator.TryValidate(raw, out var warning))
            {
                // When the validator fails without a message, the label keeps its previous text
                // but is still shown.
                if (!string.IsNullOrEmpty(warning))
                {
                    _warningLabel.Text = warning;
                }

                CanAccept = false;
                UpdateLayout(showWarning: true);
                fieldName = string.Empty;
                return false;
            }

            fieldName = raw;
            CanAccept = true;
            SyncAcceptButtonState();
            return true;
        }

        /// <summary>
        /// Maps a list index to a decimal-place count. A negative index (no selection) gives 2,
        /// indices 0 to 8 map to themselves, and higher indices are clamped to 8; for example, -1
        /// gives 2, 3 gives 3 and 12 gives 8.
        /// </summary>
        public static int GetDecimalPlacesFromIndex(int selectedIndex)
        {
            if (selectedIndex < 0)
            {
                return 2;
            }

            if (selectedIndex > 8)
            {
                return 8;
            }

            return selectedIndex;
        }

        private void TextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Stopping and restarting resets the interval, so a burst of keystrokes yields one
            // validation 300 ms after the last keystroke.
            _debounceTimer.Stop();
            _debounceTimer.Start();
        }

        private void DebounceTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each restart fire only once.
            _debounceTimer.Stop();
            ApplyValidationAndLayout();
        }

        private void ApplyValidationAndLayout()
        {
            var raw = _textEdit.Text ?? string.Empty;
            // The length limit is checked first; when it is exceeded, TryValidate is skipped and a
            // fixed message is used.
            var lengthExceeded = AttributeFieldNameValidator.ExceedsUtf8Limit(raw);
            bool valid;
            string warning = null;
            if (lengthExceeded)
            {
                warning = "字段名长度不能超过64字符（UTF-8编码）";
                valid = false;
            }
            else
            {
                valid = AttributeFieldNameValidator.TryValidate(raw, out warning);
            }

            CanAccept = valid;

            // An empty warning leaves the label text unchanged; on a valid name the label is
            // hidden anyway.
            if (!string.IsNullOrEmpty(warning))
            {
                _warningLabel.Text = warning;
            }

            UpdateLayout(showWarning: !valid);
            SyncAcceptButtonState();
        }

        /// <summary>
        /// 校验无效时确定按钮置灰。
        /// </summary>
        private void SyncAcceptButtonState()
        {
            if (_btnOk != null)
            {
                _btnOk.Enabled = CanAccept;
            }
        }

        private void UpdateLayout(bool showWarning)
        {
            SyncAcceptButtonState();

            // Scale is the screen DPI relative to 96, so every design constant is multiplied by
            // it; at 1.5 the row gap of 4 becomes 6.
            var scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            var edgeGap = Math.Max(2, (int)(DesignFieldRowGap96 * scale));
            // Only the group's Y coordinate changes, so its current X is kept.
            var groupX = _groupControlUnit.Location.X;

            _warningLabel.Visible = showWarning;

            int labelBottom;
            if (showWarning)
            {
                // The warning sits directly under the text box at the same width, and the unit
                // group is pushed below it. For example, at scale 1 with the text box bottom at
                // 30, the label top is 34; a 14-pixel label then ends at 48, and the group top is
                // 52.
                _warningLabel.Location = new Point(_textEdit.Left, _textEdit.Bottom + edgeGap);
                _warningLabel.Width = _textEdit.Width;
                var warningHeight = GetWarningLabelHeight(scale);
                labelBottom = _warningLabel.Top + warningHeight;
                var groupTop = labelBottom + edgeGap;
                _groupControlUnit.Location = new Point(groupX, groupTop);
            }
            else
            {
                // Without a warning, the group returns to the fixed compact top, for example 38 at
                // scale 1 or 57 at scale 1.5.
                _groupControlUnit.Location = new Point(groupX, (int)(DesignGroupTopCompact96 * scale));
            }

            if (_separator != null)
            {
                // Footer buttons are collected fresh on every pass, so buttons added to the footer
                // later are included.
                ApplySeparatorFooter(_separator, _bodyPanel, _footerPanel,
                    CollectFooterButtons(_footerPanel));
            }
            else
            {
                var equalGap = GetScaledEqualFooterGap(scale);
                ApplyFooterButtonLayout(scale, equalGap);
            }

            // Only the height is recomputed; the client width is kept as it is.
            var bodyExtent = GetBodyExtent(scale);
            var clientHeight = bodyExtent + _footerPanel.Height;
            _ownerForm.ClientSize = new Size(_ownerForm.ClientSize.Width, clientHeight);
            // Forces docked children such as the footer and separator to reflow after the size
            // change.
            _ownerForm.PerformLayout();
        }

        /// <summary>
        /// 有分割线：Padding.Top + 单位选择器底 + 到分割线的间距 + Padding.Bottom。
        /// 无分割线：Padding.Top + 单位选择器底 + 等距间距 + Padding.Bottom。
        /// </summary>
        private int GetBodyExtent(float scale)
        {
            // For example, with zero padding, a group bottom of 100 and scale 1, the extent is 100
            // + 7 = 107 with a separator, and also 107 without one, because both gaps are 7.
            if (_separator != null)
            {
                return _bodyPanel.Padding.Top + _groupControlUnit.Bottom
                    + GetScaledGroupToLineGap(scale) + _bodyPanel.Padding.Bottom;
            }

            return _bodyPanel.Padding.Top + _groupControlUnit.Bottom
                + GetScaledEqualFooterGap(scale) + _bodyPanel.Padding.Bottom;
        }

        private static int GetScaledEdgeGap(float scale)
        {
            return Math.Max(2, (int)(DesignSeparatorGap96 * scale));
        }

        /// <summary>
        /// Each scaled gap truncates toward zero and never drops below 2 pixels; for example, 7 at
        /// scale 1.25 gives 8.
        /// </summary>
        internal static int GetScaledGroupToLineGap(float scale)
        {
            return Math.Max(2, (int)(DesignGroupToLineGap96 * scale));
        }

        private static int GetScaledLineToButtonGap(float scale)
        {
            return Math.Max(2, (int)(DesignLineToButtonGap96 * scale));
        }

        private static int GetScaledButtonBottomGap(float scale)
        {
            return Math.Max(2, (int)(DesignButtonBottomGap96 * scale));
        }

        private static int GetScaledEqualFooterGap(float scale)
        {
            return Math.Max(2, (int)(DesignEqualFooterGap96 * scale));
        }

        private static int GetScaledLineThickness(float scale)
        {
            // The floor of 1 keeps the line visible at small scales.
            return Math.Max(1, (int)(DesignSeparatorLineThickness96 * scale));
        }

        /// <summary>
        /// 有分割线页脚：分割线移入页脚并停靠顶部，按钮位于线下，
        /// 页脚底部留出按钮到弹窗底边的间距。
        /// </summary>
        internal static void ApplySeparatorFooter(
            SeparatorControl separator,
            PanelControl bodyPanel,
            PanelControl footerPanel,
            params SimpleButton[] buttons)
        {
            // Does nothing without a separator or footer. Being internal and static, it needs no
            // helper instance.
            if (separator == null || footerPanel == null)
            {
                return;
            }

            var scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            // The separator is moved into the footer before docking, so DockStyle.Top applies
            // inside the footer rather than the body.
            EnsureSeparatorInFooter(separator, bodyPanel, footerPanel);

            var lineThickness = GetScaledLineThickness(scale);
            separator.Dock = DockStyle.Top;
            separator.Height = lineThickness;
            separator.LineThickness = lineThickness;
            separator.Padding = Padding.Empty;
            separator.Margin = Padding.Empty;

            var lineToButtonGap = GetScaledLineToButtonGap(scale);
            var buttonBottomGap = GetScaledButtonBottomGap(scale);
            var footerButtonHeight = Math.Max(20, (int)(DesignFooterButtonHeight96 * scale));
            // Buttons start below the line plus the gap; at scale 1 that is 1 + 12 = 13.
            var buttonY = lineThickness + lineToButtonGap;

            footerPanel.Margin = Padding.Empty;
            footerPanel.Padding = new Padding(0, 0, 0, buttonBottomGap);

            if (buttons != null)
            {
                // Right-anchored buttons get a right margin of 16 × scale. Only each button's Y
                // changes, and its X is kept.
                var edgeX = Math.Max(0, (int)(16f * scale));
                foreach (var button in buttons)
                {
                    if (button == null)
                    {
                        continue;
                    }

                    if ((button.Anchor & AnchorStyles.Right) == AnchorStyles.Right)
                    {
                        button.Margin = new Padding(0, 0, edgeX, 0);
                    }

                    button.Location = new Point(button.Location.X, buttonY);
                }
            }

            // At scale 1 the footer height is 1 + 12 + 24 + 10 = 47, with the bottom gap reserved
            // as padding.
            footerPanel.Height = lineThickness + lineToButtonGap + footerButtonHeight + buttonBottomGap;
        }

        private static void EnsureSeparatorInFooter(
            SeparatorControl separator,
            PanelControl bodyPanel,
            PanelControl footerPanel)
        {
            // Repeated layout passes return here, so the separator is moved only once.
            if (separator.Parent == footerPanel)
            {
                return;
            }

            bodyPanel?.Controls.Remove(separator);
            footerPanel.Controls.Add(separator);
            // Index 0 puts the separator at the front of the footer's z-order.
            footerPanel.Controls.SetChildIndex(separator, 0);
        }

        private static SimpleButton[] CollectFooterButtons(PanelControl footerPanel)
        {
            if (footerPanel == null)
            {
                return Array.Empty<SimpleButton>();
            }

            var buttons = new List<SimpleButton>();
            // Only direct children of the footer are considered; nested buttons are skipped.
            foreach (Control control in footerPanel.Controls)
            {
                if (control is SimpleButton button)
                {
                    buttons.Add(button);
                }
            }

            return buttons.ToArray();
        }

        private void ApplyFooterButtonLayout(float scale, int equalGap)
        {
            // This layout applies only to the style without a separator; the separator style is
            // handled by ApplySeparatorFooter.
            if (_separator != null)
            {
                return;
            }

            var footerButtonHeight = Math.Max(20, (int)(DesignFooterButtonHeight96 * scale));
            _footerPanel.Margin = Padding.Empty;
            _footerPanel.Padding = new Padding(0, 0, 0, equalGap);
            var buttonEdgeGap = Math.Max(0, (int)(16f * scale));
            foreach (Control control in _footerPanel.Controls)
            {
                if (control is SimpleButton button)
                {
                    if ((button.Anchor & AnchorStyles.Right) == AnchorStyles.Right)
                    {
                        button.Margin = new Padding(0, 0, buttonEdgeGap, 0);
                    }

                    // Buttons sit at the top of the footer, and the equal gap below them comes
                    // from the bottom padding; at scale 1 the footer height is 24 + 7 = 31.
                    button.Location = new Point(button.Location.X, 0);
                }
            }

            _footerPanel.Height = footerButtonHeight + equalGap;
        }

        private int GetWarningLabelHeight(float scale)
        {
            // Empty text measures as 0, so the group sits just one row gap below the label
            // position.
            if (string.IsNullOrEmpty(_warningLabel.Text))
            {
                return 0;
            }

            var width = Math.Max(1, _textEdit.Width);
            // Falls back from the appearance font to the control font and then to the system
            // default.
            var font = _warningLabel.Appearance.Font
                ?? _warningLabel.Font
                ?? SystemFonts.DefaultFont;
            var flags = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak;
            // Measures with word wrap at the text box width and unbounded height, so a long
            // message wraps to several lines and makes the dialog taller.
            var size = TextRenderer.MeasureText(
                _warningLabel.Text,
                font,
                new Size(width, int.MaxValue),
                flags);

            // The result is at least 14 × scale, roughly one line's height, even if the
            // measurement is smaller.
            return Math.Max((int)(14f * scale), size.Height);
        }

        private void OwnerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the timer before detaching and disposing it, so no Tick can arrive after the
            // form is gone.
            _debounceTimer.Stop();
            _debounceTimer.Tick -= DebounceTimer_Tick;
            _debounceTimer.Dispose();
            _textEdit.EditValueChanged -= TextEdit_EditValueChanged;
            _ownerForm.FormClosed -= OwnerForm_FormClosed;
        }
    }
}
