/*
 * Shows the overlay's west, south, east and north bounds as read-only degree-minute-second text
 * with hemisphere letters, and lets the user set a clockwise rotation with a slider or a numeric
 * box. Each committed angle is clamped to 0–360, rounded to two decimals and copied into both
 * editors. It is then negated and written to the rotation of the rectangle geometry from the
 * feature that ResolveOverlayFeature returns. The owner must call BindUiEvents once after
 * construction, or edits in either editor do nothing. SyncRotateFromEngine refreshes only the
 * editors and leaves the geometry as it is.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using GarneVex.CommonTools.Coordinate;
using GarneVex.Features.Properties;
using DalnoLin.Data;

namespace GarneVex.Features.Forms.GroundOverlay
{
    public partial class CtrlGroundOverlayDragMode : DevExpress.XtraEditors.XtraUserControl
    {
        private const double RotateMin = 0;
        private const double RotateMax = 360;
        /// <summary>
        /// Set while UpdateRotateUi writes the editors, so their change handlers return at once
        /// instead of committing the same value again.
        /// </summary>
        private bool _suppressRotateEvents;
        /// <summary>
        /// Keeps repeated BindUiEvents calls from attaching each handler twice, which would commit
        /// every edit twice.
        /// </summary>
        private bool _eventsBound;

        /// <summary>由容器提供的当前地面覆盖物矩形要素（含 Geometry）。</summary>
        public Func<Feature> ResolveOverlayFeature { get; set; }

        /// <summary>旋转预览写回几何时，由容器屏蔽几何变化对本面板的同步。</summary>
        public Action<bool> SetGeometryUiSyncSuppressed { get; set; }

        public CtrlGroundOverlayDragMode()
        {
            InitializeComponent();
        }

        public void BindUiEvents()
        {
            if (_eventsBound)
                return;
            _eventsBound = true;

            trackRotate.EditValueChanged += trackRotate_EditValueChanged;
            txtRotate.EditValueChanged += txtRotate_EditValueChanged;
            txtRotate.Leave += txtRotate_Leave;
        }

        /// <summary>
        /// A negative value takes the second hemisphere letter and is formatted by its absolute
        /// value, so west = -120.5 shows 120.5 with "W"; zero takes the first letter.
        /// </summary>
        public void SetBounds(double west, double south, double east, double north)
        {
            txtEast.Text = FormatCoord(east, "E", "W");
            txtWest.Text = FormatCoord(west, "E", "W");
            txtNorth.Text = FormatCoord(north, "N", "S");
            txtSouth.Text = FormatCoord(south, "N", "S");
        }

        /// <summary>
        /// 将引擎 <see cref="RectangleGeometry.Rotate"/> 同步到旋转 UI。
        /// 引擎正值表示逆时针，UI 显示为顺时针，因此 UI 显示 x° 对应引擎 <c>Rotate = -x</c>。
        /// </summary>
        public void SyncRotateFromEngine(double engineRotate)
        {
            // Engine -45 gives UI 45; engine 90 gives -90, which is out of range and wraps to 270.
            double uiCw = EngineRotateToUi(engineRotate);
            UpdateRotateUi(uiCw);
        }

        /// <summary>
        /// 由外部写入旋转角度（顺时针 0～360 度）。限幅后刷新滑块/输入框，并写回预览几何。
        /// </summary>
        public void SetRotateUi(double uiCwDegrees)
        {
            ApplyCommittedRotate(ClampRotate(uiCwDegrees));
        }

        private void trackRotate_EditValueChanged(object sender, EventArgs e)
        {
            if (_suppressRotateEvents)
                return;
            ApplyCommittedRotate(ClampRotate(trackRotate.Value));
        }

        private void txtRotate_EditValueChanged(object sender, EventArgs e)
        {
            if (_suppressRotateEvents)
                return;
            var text = Convert.ToString(txtRotate.EditValue);
            // Empty text or a lone "." is part-typed input and is skipped. Text that fails to
            // parse is skipped too, so the last committed angle stays until focus leaves.
            if (IsIncompleteNumericText(text))
                return;
            if (!TryParseDouble(text, out double value))
                return;
            ApplyCommittedRotate(ClampRotate(value));
        }

        private void txtRotate_Leave(object sender, EventArgs e)
        {
            if (_suppressRotateEvents)
                return;
            // Unlike the change handler, leaving the box always commits: empty or unparsable text
            // becomes 0.
            var text = Convert.ToString(txtRotate.EditValue);
            if (string.IsNullOrWhiteSpace(text))
                text = txtRotate.Text;
            if (!TryParseDouble(text, out double value))
                value = 0;
            ApplyCommittedRotate(ClampRotate(value));
        }

        private void ApplyCommittedRotate(double clampedValue)
        {
            UpdateRotateUi(clampedValue);
            ApplyRotateToPreview(clampedValue);
        }

        /// <summary>若 <paramref name="clampedValue"/> 已为类内 ClampRotate 后的值，则无需再 Clamp。</summary>
        private void UpdateRotateUi(double clampedValue)
        {
            string text = FormatRotateText(clampedValue);
            // The slider holds whole degrees only, so 45.67 shows "45.67" in the box but 46 on the
            // slider.
            int trackValue = (int)Math.Round(clampedValue);
            if (trackValue < trackRotate.Properties.Minimum)
                trackValue = trackRotate.Properties.Minimum;
            else if (trackValue > trackRotate.Properties.Maximum)
                trackValue = trackRotate.Properties.Maximum;

            _suppressRotateEvents = true;
            SetMaskedEditText(txtRotate, text);
            trackRotate.Value = trackValue;
            _suppressRotateEvents = false;
        }

        private void ApplyRotateToPreview(double uiCwDegrees)
        {
            // If there is no resolver, no feature or no rectangle geometry, only the editors
            // change.
            var feature = ResolveOverlayFeature?.Invoke();
            if (feature == null)
                return;
            if (!(feature.Geometry is RectangleGeometry rect))
                return;

            // The container's geometry sync is switched off while the rectangle is changed and
            // reassigned. The finally block turns it back on even if the assignment throws.
            SetGeometryUiSyncSuppressed?.Invoke(true);
            try
            {
                rect.Rotate = UiRotateToEngine(uiCwDegrees);
                feature.Geometry = rect;
            }
            finally
            {
                SetGeometryUiSyncSuppressed?.Invoke(false);
            }
        }

        /// <summary>
        /// Out-of-range input is pinned, not wrapped: -10 gives 0, 400 gives 360, and 12.3456 gives
        /// 12.35.
        /// </summary>
        private double ClampRotate(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return 0;
            if (value < 0)
                return 0;
            if (value > RotateMax)
                return RotateMax;

            return Math.Round(value, 2);
        }

        /// <summary>
        /// Wraps an angle into 0 up to but not including 360: -90 % 360 = -90, plus 360 gives 270;
        /// 720 gives 0.
        /// </summary>
        private double NormRotate(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return 0;

            value %= RotateMax;
            if (value < 0)
                value += RotateMax;

            return Math.Round(value, 2);
        }

        private double EngineRotateToUi(double engineRotate)
        {
            // 引擎(经典 CCW) -> UI(显示 CW)。例如引擎 Rotate = -45 -> UI = 45 度；0 度引擎（Rotate=0）-> UI = 0。
            var uiRotate = -engineRotate;
            // The range check is inclusive, so engine -360 maps to UI 360 instead of wrapping to
            // 0.
            if (uiRotate >= RotateMin && uiRotate <= RotateMax)
                return Math.Round(uiRotate, 2);
            return NormRotate(uiRotate);
        }

        private double UiRotateToEngine(double uiCwShow)
        {
            // UI 45 becomes engine -45, since engine rotation counts counterclockwise.
            return -ClampRotate(uiCwShow);
        }

        private string FormatRotateText(double degrees)
        {
            // Invariant culture always writes "." as the decimal point, which the first parse in
            // TryParseDouble reads. For example, 45.5 gives "45.5" and 0 gives "0".
            return degrees.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
        }

        private string FormatCoord(double value,
            string positiveHemi,
            string negativeHemi)
        {
            string hemi = value >= 0 ? positiveHemi : negativeHemi;
            return DuFenMiaoHelper.FormatDmsPointSpace(Math.Abs(value)) + hemi;
        }

        private void SetMaskedEditText(TextEdit edit, string text)
        {
            edit.EditValue = text;
            edit.Text = text;
        }

        private bool IsIncompleteNumericText(string text)
        {
            return string.IsNullOrWhiteSpace(text)
                   || text == ".";
        }

        private bool TryParseDouble(string text, out double value)
        {
            // The invariant culture is tried first, so "12.5" parses under any locale. The current
            // culture is the fallback, so "12,5" still parses where the comma is the decimal
            // separator.
            return double.TryParse(text, System.Globalization.NumberStyles.Float,
                       System.Globalization.CultureInfo.InvariantCulture, out value)
                   || double.TryParse(text, System.Globalization.NumberStyles.Float,
                       System.Globalization.CultureInfo.CurrentCulture, out value);
        }

    }
}
