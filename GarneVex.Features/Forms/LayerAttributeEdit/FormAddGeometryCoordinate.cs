/*
 * Collects the settings for adding coordinate columns to a layer: a longitude and a latitude
 * column name, a choice between geographic and projected coordinates, and either a text format for
 * geographic values or a projected coordinate system. Name edits restart a 300 ms timer, and its
 * tick runs validation, which sets _canAccept, the warning label and the OK button's enabled
 * state. Every mode switch or warning change re-runs UpdateFieldNameWarningLayout, which stacks
 * the groups top to bottom and resizes the client area to fit. The result properties are filled
 * only in btnOk_Click, so callers should read them, or ToApplySettings, after the dialog closes
 * with OK. The static helpers turn decimal degrees into the stored attribute type and text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Coordinate;
using GarneVex.Core;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using DalnoLin.Data;
using GarneVex.PluginCommon.Forms.Coordinate;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// 几何属性添加「坐标」向导
    /// </summary>
    public partial class FormAddGeometryCoordinate : XtraFormBase
    {
        /// <summary>
        /// Prefilled into the two text boxes by the constructor, and validated like any typed name.
        /// </summary>
        private const string DefaultLongitudeColumnName = "经度(X)";
        private const string DefaultLatitudeColumnName = "纬度(Y)";
        /// <summary>
        /// Written to DecimalPlaces on OK: 9 for geographic mode and 2 for projected mode.
        /// </summary>
        private const int GeographicDecimalPlaces = 9;
        private const int ProjectedDecimalPlaces = 2;
        /// <summary>
        /// The timer restarts on each keystroke, so validation runs 300 ms after the last edit
        /// rather than once per character.
        /// </summary>
        private const int FieldNameDebounceMs = 300;

        /// <summary>
        /// Created in the constructor and disposed in the FormClosed handler.
        /// </summary>
        private readonly Timer _fieldNameDebounceTimer;
        /// <summary>
        /// While either flag is true, edits do not restart the timer and ValidateFieldNameTextBox
        /// returns the previous _canAccept for that box.
        /// </summary>
        private bool _isCorrectingLon;
        private bool _isCorrectingLat;
        /// <summary>
        /// Set only during the constructor, so forcing the radio states there does not run
        /// ApplyCoordinateModePanels once per change.
        /// </summary>
        private bool _suppressCoordinateModeEvents;

        /// <summary>
        /// Holds the projection in use in projected mode: a recommendation, a dialog selection or
        /// the workspace's own system; OK requires its Project to be non-null in that mode.
        /// </summary>
        private CoordinateInfo _projectCoordinateInfo;
        /// <summary>
        /// At most one coordinate dialog is open at a time, and it is modeless; the field is
        /// cleared when that dialog closes.
        /// </summary>
        private FormCoordinateSetting _coordinateSettingForm;

        /// <summary>
        /// Spacing and group heights in pixels at 96 DPI; code multiplies them by the screen scale
        /// and applies a minimum.
        /// </summary>
        private const int DesignFieldRowGap96 = 4;
        private const int DesignGroupGap96 = 6;
        private const int DesignGroupToLineGap96 = 10;
        private const int DesignCoordinateSystemGeographicHeight96 = 56;
        private const int DesignCoordinateSystemProjectedHeight96 = 152;
        private const string CrossZoneProjectedHintText = "图层数据跨投影带，无法自动推荐，请手动选择投影坐标系。";

        /// <summary>
        /// Used only to ask CoordinateHelper for a recommended projected system; the parameterless
        /// constructor passes NaN for both.
        /// </summary>
        private readonly double _minLongitude;
        private readonly double _maxLongitude;

        public string LongitudeColumnName { get; private set; }
        public string LatitudeColumnName { get; private set; }
        /// <summary>
        /// Reads the live radio state, so it can change after OK if the controls change.
        /// </summary>
        public bool IsGeographicMode => !rdoProjectedCoordinates.Checked;
        public CoordinateInfo ProjectCoordinateInfo => _projectCoordinateInfo;
        public FormAddGeometryCoordinate()
            : this(double.NaN, double.NaN)
        {
        }

        /// <summary>
        /// Starts true and is recomputed by each validation pass; the OK button's Enabled state
        /// mirrors it.
        /// </summary>
        private bool _canAccept = true;
        /// <summary>
        /// Until OK is accepted these keep their defaults, which agree with the combo's initial
        /// index 2.
        /// </summary>
        public GeographicCoordinateFormat GeographicFormat { get; private set; } =
            GeographicCoordinateFormat.DegreesMinutesSeconds;
        public int DecimalPlaces { get; private set; } = GeographicDecimalPlaces;

        public FormAddGeometryCoordinate(double minLongitude, double maxLongitude)
        {
            _minLongitude = minLongitude;
            _maxLongitude = maxLongitude;
            RestoreRibbonTreeOnClose = false;
            LocSet = EnumLocation.Center;
            InitializeComponent();
            labelWarning.Visible = false;
            txtLongitudeColumnName.Text = DefaultLongitudeColumnName;
            txtLatitudeColumnName.Text = DefaultLatitudeColumnName;
            // Index 2 is the third item, degrees-minutes-seconds; on OK the index is cast to
            // GeographicCoordinateFormat, so item order must match the enum's underlying values.
            cbxCoordinateFormat.SelectedIndex = 2;
            _fieldNameDebounceTimer = new Timer { Interval = FieldNameDebounceMs };
            _fieldNameDebounceTimer.Tick += FieldNameDebounceTimer_Tick;
            txtLongitudeColumnName.EditValueChanged += FieldName_EditValueChanged;
            txtLatitudeColumnName.EditValueChanged += FieldName_EditValueChanged;
            FormClosed += FormAddGeometryCoordinate_FormClosed;
            // Forces geographic mode whatever the designer state is, then lays out panels once
            // with the events muted; the finally block clears the flag even if layout throws.
            _suppressCoordinateModeEvents = true;
            try
            {
                if (rdoProjectedCoordinates.Checked)
                {
                    rdoProjectedCoordinates.Checked = false;
                }

                if (!rdoGeographicCoordinates.Checked)
                {
                    rdoGeographicCoordinates.Checked = true;
                }
                ApplyCoordinateModePanels();
            }
            finally
            {
                _suppressCoordinateModeEvents = false;
            }
            UpdateUseProjectCoordinateButtonState();
            // Validates the default names at once, so the OK button and warning start in the right
            // state before any edit.
            ApplyFieldNameValidation();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Falls back to Owner, then Parent, so centring has a reference control when the
            // caller did not set one.
            if (ParentControl == null)
            {
                ParentControl = Owner ?? Parent;
            }

            LocSet = EnumLocation.Center;
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs the mode layout again once the form is shown, recomputing heights and positions
            // with the control sizes present at that point, then centres the form.
            ApplyCoordinateModePanels();
            CenterOnParentControl();
        }

        /// <summary>
        /// Returns without moving the form when neither Owner nor Parent is available; otherwise
        /// calls LoadLoc with LocSet set to Center.
        /// </summary>
        private void CenterOnParentControl()
        {
            if (ParentControl == null)
            {
                ParentControl = Owner ?? Parent;
            }

            if (ParentControl == null)
            {
                return;
            }

            LocSet = EnumLocation.Center;
            LoadLoc();
        }

        private void FieldName_EditValueChanged(object sender, EventArgs e)
        {
            if (_isCorrectingLon || _isCorrectingLat)
            {
                return;
            }

            // Stopping before starting resets the countdown, so a running interval does not fire
            // early.
            _fieldNameDebounceTimer.Stop();
            _fieldNameDebounceTimer.Start();
        }

        private void FieldNameDebounceTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped on its first tick, so validation runs once per burst of edits,
            // not every 300 ms.
            _fieldNameDebounceTimer.Stop();
            ApplyFieldNameValidation();
        }

        private void FormAddGeometryCoordinate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The FormClosed handler is detached before closing the child, so
            // CoordinateSettingForm_FormClosed does not run and cannot copy a selection into this
            // closing form.
            if (_coordinateSettingForm != null && !_coordinateSettingForm.IsDisposed)
            {
                _coordinateSettingForm.FormClosed -= CoordinateSettingForm_FormClosed;
                _coordinateSettingForm.Close();
                _coordinateSettingForm = null;
            }

            // The timer and the text box handlers are released here, so no tick or edit can reach
            // controls after the form closes.
            _fieldNameDebounceTimer.Stop();
            _fieldNameDebounceTimer.Tick -= FieldNameDebounceTimer_Tick;
            _fieldNameDebounceTimer.Dispose();
            txtLongitudeColumnName.EditValueChanged -= FieldName_EditValueChanged;
            txtLatitudeColumnName.EditValueChanged -= FieldName_EditValueChanged;
            FormClosed -= FormAddGeometryCoordinate_FormClosed;
        }

        private void ApplyFieldNameValidation()
        {
            // Each check writes warningMessage only while it is still empty, so the first failure
            // wins: a longitude error hides a latitude error shown at the same time.
            string warningMessage = null;
            bool longitudeValid = ValidateFieldNameTextBox(txtLongitudeColumnName, ref _isCorrectingLon, ref warningMessage);
            bool latitudeValid = ValidateFieldNameTextBox(txtLatitudeColumnName, ref _isCorrectingLat, ref warningMessage);

            string lon = txtLongitudeColumnName.Text ?? string.Empty;
            string lat = txtLatitudeColumnName.Text ?? string.Empty;
            // Equal names are checked only when both are valid and non-blank, and the comparison
            // is ordinal, so "X" and "x" count as different.
            if (longitudeValid && latitudeValid &&
                !string.IsNullOrWhiteSpace(lon) &&
                !string.IsNullOrWhiteSpace(lat) &&
                string.Equals(lon, lat, StringComparison.Ordinal))
            {
                warningMessage = "经度列名与纬度列名不能相同";
                _canAccept = false;
            }
            else if (longitudeValid && latitudeValid)
            {
                _canAccept = true;
            }
            else
            {
                _canAccept = false;
            }

            // The label text changes only when there is a message to show; an invalid state
            // without a message still disables OK but hides the warning.
            bool showWarning = !_canAccept && !string.IsNullOrEmpty(warningMessage);
            if (showWarning)
            {
                labelWarning.Text = warningMessage;
            }

            UpdateFieldNameWarningLayout(showWarning);
            btnOk.Enabled = _canAccept;
        }

        /// <summary>
        /// The UTF-8 length check runs first, so an overlong name reports only the length message
        /// and skips the character check; a message is kept only when none is set yet.
        /// </summary>
        private bool ValidateFieldNameTextBox(TextEdit textEdit, ref bool isCorrecting, ref string warningMessage)
        {
            if (isCorrecting)
            {
                return _canAccept;
            }

            string value = textEdit.Text ?? string.Empty;
            bool lengthExceeded = AttributeFieldNameValidator.ExceedsUtf8Limit(value);
            bool valid;
            if (lengthExceeded)
            {
                if (string.IsNullOrEmpty(warningMessage))
                {
                    warningMessage = "字段名长度不能超过64字符（UTF-8编码）";
                }
                valid = false;
            }
            else
            {
                valid = AttributeFieldNameValidator.TryValidate(value, out string invalidMessage);
                if (!valid && !string.IsNullOrEmpty(invalidMessage) && string.IsNullOrEmpty(warningMessage))
                {
                    warningMessage = invalidMessage;
                }
            }

            return valid;
        }

        private void UpdateFieldNameWarningLayout(bool showWarning)
        {
            // Gaps scale with DPI but have minimums; at scale 1.5 the label gap is max(2, 6) = 6
            // and the group gap is max(4, 9) = 9.
            float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            int labelFieldGap = Math.Max(2, (int)(DesignFieldRowGap96 * scale));
            int groupGap = Math.Max(4, (int)(DesignGroupGap96 * scale));

            labelWarning.Visible = showWarning;
            int contentLeft = panelControlBody.Padding.Left;
            int y = panelControlBody.Padding.Top;
            // A width under 200 falls back to the 448 design width, so the groups never collapse
            // while the panel is still narrow.
            int contentWidth = panelControlBody.ClientSize.Width - panelControlBody.Padding.Horizontal;
            if (contentWidth < 200)
            {
                contentWidth = 448;
            }

            groupControlFieldNames.SetBounds(
                contentLeft,
                y,
                contentWidth,
                groupControlFieldNames.Height);
            // The next group starts one gap below the field-name group; with no warning the
            // coordinate-system group sits directly under it.
            y = groupControlFieldNames.Bottom + groupGap;

            if (showWarning)
            {
                int fieldContentBottom = Math.Max(
                    txtLongitudeColumnName.Bottom,
                    txtLatitudeColumnName.Bottom);
                // The warning lines up with the text boxes' left edge, sits below the lower box,
                // and stops 8 pixels short of the group's right edge.
                int warningLeft = groupControlFieldNames.Left + txtLongitudeColumnName.Left;
                int warningTop = groupControlFieldNames.Top + fieldContentBottom + labelFieldGap;
                int warningWidth = Math.Max(
                    1,
                    groupControlFieldNames.Right - warningLeft - 8);

                labelWarning.Location = new Point(warningLeft, warningTop);
                labelWarning.Width = warningWidth;
                int warningHeight = GetWarningLabelHeight(scale, warningWidth);
                y = warningTop + warningHeight + groupGap;
            }

            groupControlCoordinateSystem.SetBounds(
                contentLeft,
                y,
                contentWidth,
                groupControlCoordinateSystem.Height);
            y = groupControlCoordinateSystem.Bottom + groupGap;

            // In projected mode the format group is hidden and left where it is, and the
            // coordinate-system group becomes the last block.
            if (groupControlCoordinateFormat.Visible)
            {
                groupControlCoordinateFormat.SetBounds(
                    contentLeft,
                    y,
                    contentWidth,
                    groupControlCoordinateFormat.Height);
                y = groupControlCoordinateFormat.Bottom + groupGap;
            }

            // The warning overlaps the gap between groups, so it is raised to stay drawn above
            // them.
            labelWarning.BringToFront();

            Control lastGroup = groupControlCoordinateFormat.Visible
                ? (Control)groupControlCoordinateFormat
                : groupControlCoordinateSystem;
            // At scale 1.5 the gap above the separator is max(2, 15) = 15; the new client height
            // adds that, the body's bottom padding and the footer height to the last group's
            // bottom.
            int footerPadding = Math.Max(2, (int)(DesignGroupToLineGap96 * scale));
            int clientH = lastGroup.Bottom + footerPadding + panelControlBody.Padding.Bottom;

            GeometryScalarFieldDialogHelper.ApplySeparatorFooter(
                separatorControl1,
                panelControlBody,
                panelControlFooter,
                btnOk,
                btnCancel);

            // Only the height changes; the width stays as set in the designer.
            ClientSize = new Size(
                ClientSize.Width,
                clientH + panelControlFooter.Height);
        }

        /// <summary>
        /// Measures the warning text wrapped to the given width, so long messages get extra lines,
        /// but never returns less than one line of 14 pixels scaled; empty text returns 0.
        /// </summary>
        private int GetWarningLabelHeight(float scale, int width)
        {
            if (string.IsNullOrEmpty(labelWarning.Text))
            {
                return 0;
            }

            int textWidth = Math.Max(1, width);
            // Uses the appearance font when set, then the control font, then the system default.
            Font font = labelWarning.Appearance.Font
                ?? labelWarning.Font
                ?? SystemFonts.DefaultFont;
            TextFormatFlags flags = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak;
            Size measured = TextRenderer.MeasureText(
                labelWarning.Text,
                font,
                new Size(textWidth, int.MaxValue),
                flags);
            return Math.Max((int)(14 * scale), measured.Height);
        }

        /// <summary>
        /// Re-runs the layout while keeping the warning's current visibility.
        /// </summary>
        private void AdjustFormHeight()
        {
            UpdateFieldNameWarningLayout(labelWarning.Visible);
        }

        private void rdoCoordinateMode_CheckedChanged(object sender, EventArgs e)
        {
            if (_suppressCoordinateModeEvents)
            {
                return;
            }

            // Both radios share a group and each raises CheckedChanged on a switch; ignoring the
            // one being unchecked applies the panels once per switch.
            if (sender is CheckEdit checkEdit && !checkEdit.Checked)
            {
                return;
            }

            ApplyCoordinateModePanels();
        }

        private void ApplyCoordinateModePanels()
        {
            // Geographic mode shows the format group; projected mode shows the projection group
            // inside the coordinate-system group.
            bool geographic = IsGeographicMode;
            groupControlCoordinateFormat.Visible = geographic;
            groupControlProjectedCoordinateSystem.Visible = !geographic;

            float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            // The group height grows with DPI but never falls below the design value; at scale
            // 1.25 it becomes 70 in geographic mode and 190 in projected mode.
            int modeHeight = geographic
                ? Math.Max(DesignCoordinateSystemGeographicHeight96, (int)(DesignCoordinateSystemGeographicHeight96 * scale))
                : Math.Max(DesignCoordinateSystemProjectedHeight96, (int)(DesignCoordinateSystemProjectedHeight96 * scale));
            if (groupControlCoordinateSystem.Height != modeHeight)
            {
                groupControlCoordinateSystem.Height = modeHeight;
            }

            // Only projected mode refreshes the workspace button and the projection label;
            // geographic mode leaves _projectCoordinateInfo as it was.
            if (!geographic)
            {
                UpdateUseProjectCoordinateButtonState();
                RefreshProjectedCoordinateDisplay();
            }

            AdjustFormHeight();
        }

        private void RefreshProjectedCoordinateDisplay()
        {
            if (IsGeographicMode)
            {
                return;
            }

            // Any stored system with a projection is shown as the current choice, with a fixed
            // fallback when its description is blank; a recommendation runs only when none is
            // stored.
            if (_projectCoordinateInfo?.Project != null)
            {
                string text = CoordinateHelper.GetCoordinfoDescription(_projectCoordinateInfo);
                if (string.IsNullOrWhiteSpace(text))
                {
                    text = "已选择投影坐标系";
                }

                SetRecommendedCoordinateLabel(text, isRecommendation: true);
            }
            else
            {
                RefreshProjectedCoordinateRecommendation();
            }
        }

        private void RefreshProjectedCoordinateRecommendation()
        {
            // On success the recommendation is shown in the blue colour and stored as the current
            // system; on failure the stored system is cleared and a grey hint asks for manual
            // selection, so OK then requires a choice.
            if (CoordinateHelper.TryRecommendCgcs2000Gauss3(
                    _minLongitude,
                    _maxLongitude,
                    out CoordinateInfo recommended,
                    out string recommendedText))
            {
                SetRecommendedCoordinateLabel(recommendedText, isRecommendation: true);
                _projectCoordinateInfo = recommended;
            }
            else
            {
                SetRecommendedCoordinateLabel(CrossZoneProjectedHintText, isRecommendation: false);
                _projectCoordinateInfo = null;
            }
        }

        private void SetRecommendedCoordinateLabel(string text, bool isRecommendation)
        {
            labelRecommendedCoordinate.Text = text;
            // Grey marks the hint and blue marks a usable system; UseForeColor must be on or the
            // colour is ignored.
            labelRecommendedCoordinate.Appearance.ForeColor = isRecommendation
                ? RecommendedLabelColor
                : SystemColors.GrayText;
            labelRecommendedCoordinate.Appearance.Options.UseForeColor = true;
        }

        private void UpdateUseProjectCoordinateButtonState()
        {
            // Hidden when any link in the chain is null, or when the workspace system has no
            // projection, so the click handler sees a projection in normal use.
            btnUseProjectCoordinate.Visible = VelviVio.Instance?.MainForm?.WorkSpaceMgr?.CurrentCoordinateInfo?.Project != null;
        }

        private void btnSelectCoordinate_Click(object sender, EventArgs e)
        {
            // A second click brings the open dialog to the front instead of creating another.
            if (_coordinateSettingForm != null && !_coordinateSettingForm.IsDisposed)
            {
                _coordinateSettingForm.BringToFront();
                _coordinateSettingForm.Activate();
                return;
            }

            _coordinateSettingForm = new FormCoordinateSetting();
            _coordinateSettingForm.ControlRibbonTreeEnable = false;
            _coordinateSettingForm.HideUserCoordBtn = false;
            // Preloads the dialog with the current recommendation or earlier choice, when one
            // exists.
            if (_projectCoordinateInfo != null)
            {
                _coordinateSettingForm.CurrentCoordinateInfo = _projectCoordinateInfo;
            }

            _coordinateSettingForm.ParentControl = this;
            _coordinateSettingForm.LocSet = EnumLocation.Center;
            _coordinateSettingForm.StartPosition = FormStartPosition.Manual;
            _coordinateSettingForm.FormClosed += CoordinateSettingForm_FormClosed;
            _coordinateSettingForm.Shown += CoordinateSettingForm_Shown;

            // Shown modelessly with this form as owner; the result arrives later in
            // CoordinateSettingForm_FormClosed.
            _coordinateSettingForm.Show(this);
        }

        private void CoordinateSettingForm_Shown(object sender, EventArgs e)
        {
            if (!(sender is FormCoordinateSetting form))
            {
                return;
            }

            // Detaches itself, so the centring below runs only on the first show.
            form.Shown -= CoordinateSettingForm_Shown;
            if (form.ParentControl == null)
            {
                form.ParentControl = this;
            }

            form.LocSet = EnumLocation.Center;
            form.LoadLoc();
        }

        private void CoordinateSettingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormCoordinateSetting form = sender as FormCoordinateSetting;
            if (form != null)
            {
                form.FormClosed -= CoordinateSettingForm_FormClosed;
                form.Shown -= CoordinateSettingForm_Shown;
            }

            // Cleared on every close, so the next click opens a fresh dialog.
            _coordinateSettingForm = null;

            // A selection is taken only when the dialog closed with OK and the chosen system has a
            // projection; cancel or a system without one keeps the previous choice.
            if (!(form?.DialogResult == DialogResult.OK) || form.CurrentCoordinateInfo?.Project == null)
            {
                return;
            }

            _projectCoordinateInfo = form.CurrentCoordinateInfo;
            RefreshProjectedCoordinateDisplay();
        }

        private void btnUseProjectCoordinate_Click(object sender, EventArgs e)
        {
            // Re-reads the workspace system at click time rather than relying on the button's
            // visibility, which was computed earlier.
            CoordinateInfo coordinateInfo = VelviVio.Instance?.MainForm?.WorkSpaceMgr?.CurrentCoordinateInfo;
            if (coordinateInfo?.Project == null)
            {
                return;
            }

            _projectCoordinateInfo = coordinateInfo;
            RefreshProjectedCoordinateDisplay();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Validates now, because Enter or a click can arrive before a pending debounce tick
            // would have updated _canAccept.
            ApplyFieldNameValidation();

            if (!_canAccept)
            {
                return;
            }

            string longitudeName = txtLongitudeColumnName.Text ?? string.Empty;
            string latitudeName = txtLatitudeColumnName.Text ?? string.Empty;

            // Rechecks the characters directly, so a stale _canAccept left by a correcting flag
            // cannot let an invalid name through.
            if (!AttributeFieldNameValidator.TryValidate(longitudeName, out _) ||
                !AttributeFieldNameValidator.TryValidate(latitudeName, out _))
            {
                return;
            }

            // Catches equal names that slipped past the first check, including both names blank,
            // and shows the warning at once.
            if (string.Equals(longitudeName, latitudeName, StringComparison.Ordinal))
            {
                labelWarning.Text = "经度列名与纬度列名不能相同";
                _canAccept = false;
                UpdateFieldNameWarningLayout(showWarning: true);
                btnOk.Enabled = false;
                return;
            }

            // Projected mode needs a system with a projection; geographic mode ignores
            // _projectCoordinateInfo here.
            if (!IsGeographicMode && _projectCoordinateInfo?.Project == null)
            {
                XtraMessageBox.Show(this, "请选择或设置投影坐标系。", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Results are published only after every check passes, so a rejected click leaves the
            // earlier values unchanged.
            LongitudeColumnName = longitudeName;
            LatitudeColumnName = latitudeName;
            GeographicFormat = (GeographicCoordinateFormat)cbxCoordinateFormat.SelectedIndex;
            DecimalPlaces = IsGeographicMode ? GeographicDecimalPlaces : ProjectedDecimalPlaces;
            DialogResult = DialogResult.OK;
            VelviVio.Instance.BuriedMgr.BuriedInfo(5173);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Copies the published values plus the live mode and stored system; called before OK, the
        /// column names are still null.
        /// </summary>
        public CoordinateGeometryAttributeSettings ToApplySettings()
        {
            return new CoordinateGeometryAttributeSettings
            {
                LongitudeColumnName = LongitudeColumnName,
                LatitudeColumnName = LatitudeColumnName,
                IsGeographicMode = IsGeographicMode,
                GeographicFormat = GeographicFormat,
                ProjectCoordinateInfo = _projectCoordinateInfo,
                DecimalPlaces = DecimalPlaces
            };
        }

        /// <summary>
        /// Decimal degrees are stored as numbers; the degree-minute and degree-minute-second forms
        /// contain symbols, so they are stored as text.
        /// </summary>
        public static AttributeType GetGeographicAttributeType(GeographicCoordinateFormat format)
        {
            return format == GeographicCoordinateFormat.DecimalDegrees
                ? AttributeType.Double
                : AttributeType.String;
        }

        /// <summary>
        /// The degree-minute forms are built by DuFenMiaoHelper and ignore decimalPlaces; only
        /// decimal degrees use it.
        /// </summary>
        public static string FormatGeographicCoordinate(
            double decimalDegrees,
            GeographicCoordinateFormat format,
            int decimalPlaces)
        {
            switch (format)
            {
                case GeographicCoordinateFormat.DegreesMinutes:
                    return DuFenMiaoHelper.FormatDmPointSpace(decimalDegrees);
                case GeographicCoordinateFormat.DegreesMinutesSeconds:
                    return DuFenMiaoHelper.FormatDmsPointSpace(decimalDegrees);
                default:
                    // Rounds halves away from zero, so 2.5 with 0 places gives 3, not 2, and
                    // formats with the current culture, which may use a comma separator.
                    return Math.Round(decimalDegrees, decimalPlaces, MidpointRounding.AwayFromZero).ToString();
            }
        }

        /// <summary>
        /// Same rounding as the decimal-degree text path, for columns of type Double.
        /// </summary>
        public static double FormatGeographicCoordinateAsDouble(double decimalDegrees, int decimalPlaces)
        {
            return Math.Round(decimalDegrees, decimalPlaces, MidpointRounding.AwayFromZero);
        }
    }
}
