/*
 * Edits one coordinate of a geographic point, latitude or longitude as IsLat selects, in four
 * synchronized forms: decimal degrees, degrees with decimal minutes, degrees-minutes-seconds, and
 * a projected plane value in metres. SetPoint3D loads a point and fills every editor. An edit in
 * any editor is range-checked in its EditValueChanging handler and rejected through e.Cancel, or
 * else written to EditValue, which updates the held point and raises EditValueChanged. The handler
 * then recomputes the plane value and rewrites the sibling editors. Every programmatic write is
 * wrapped in RemoveEvent/InitEvent so those writes do not re-enter the handlers.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DalnoLin.Data;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Coordinate;
using GarneVex.Core;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.Controls.UserControl
{
    /// <summary>
    ///文本拆分控件
    /// </summary>
    public partial class CtrlLatLonTextBox : XtraUserControl
    {
        /// <summary>
        /// Point being edited. SetPoint3D and the plane handler replace it, and the EditValue
        /// setter writes only its latitude or its longitude.
        /// </summary>
        private GeoPoint LatLonPoint3D;
        /// <summary>
        /// Read once from the main form's workspace manager when the control is constructed;
        /// SetLocalPs and the plane handler read it on every call.
        /// </summary>
        public CoordinateInfo CurrentCoordinateInfo { get; set; } = VelviVio.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo;

        /// <summary>
        /// Starts as SmallNumber rather than None, so the constructor's assignment of None counts
        /// as a change and the setter hides all four panels.
        /// </summary>
        private LonTextBoxType _boxType = LonTextBoxType.SmallNumber;

        private string _editValue = "";
        /// <summary>
        /// Projected counterpart of LatLonPoint3D. SetLocalPs fills it, and plane edits overwrite
        /// its X or Y before converting back.
        /// </summary>
        private Point3d LocalPoint3D;

        public CtrlLatLonTextBox()
        {
            InitializeComponent();
            // All four panels fill the control and overlap, so the BoxType setter decides which
            // one is seen by keeping exactly one visible.
            panelSmallNumber.Dock = DockStyle.Fill;
            panelDuFen.Dock = DockStyle.Fill;
            panelDuFenMiao.Dock = DockStyle.Fill;
            panelPlane.Dock = DockStyle.Fill;
            BoxType = LonTextBoxType.None;
            // This is the only subscription not preceded by RemoveEvent. Each later InitEvent
            // follows a RemoveEvent, so every editor keeps a single handler.
            InitEvent();
        }

        /// <summary>
        /// Chooses latitude or longitude, and with it the range limits and whether the plane value
        /// is Y or X. SetLatLon reads it, so set it before SetPoint3D.
        /// </summary>
        public bool IsLat { get; set; }

        public LonTextBoxType BoxType
        {
            get => _boxType;
            set
            {
                // Unchanged values are ignored. Otherwise every panel is hidden first and only the
                // matching one is shown, so None leaves nothing visible.
                if (_boxType != value)
                {
                    _boxType = value;
                    panelSmallNumber.Visible = false;
                    panelDuFen.Visible = false;
                    panelDuFenMiao.Visible = false;
                    panelPlane.Visible = false;
                    switch (_boxType)
                    {
                        case LonTextBoxType.SmallNumber:
                            panelSmallNumber.Visible = true;
                            break;
                        case LonTextBoxType.DuFen:
                            panelDuFen.Visible = true;
                            break;
                        case LonTextBoxType.DuFenMiao:
                            panelDuFenMiao.Visible = true;
                            break;
                        case LonTextBoxType.Plane:
                            panelPlane.Visible = true;
                            break;
                    }
                }
            }
        }

        public event EventHandler EditValueChanged;

        public string EditValue
        {
            get => _editValue;
            // Writing a different string parses it and stores it into the latitude or longitude of
            // LatLonPoint3D. The event is raised only on an actual change, after the point is
            // updated. A string double.Parse rejects throws here.
            private set
            {
                if (_editValue != value)
                {
                    _editValue = value;
                    if (IsLat)
                    {
                        LatLonPoint3D.Latitude = double.Parse(_editValue);
                    }
                    else
                    {
                        LatLonPoint3D.Longitude = double.Parse(_editValue);
                    }
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Builds the text from the visible form's editors, for example "30°15.5000000′" for DuFen.
        /// With None it falls back to the stored edit value.
        /// </summary>
        public override string Text
        {
            get
            {
                if (BoxType == LonTextBoxType.SmallNumber)
                {
                    return txtOneDu.Text;
                }
                if (BoxType == LonTextBoxType.DuFen)
                {
                    return texttwoDu.Text + "°" + texttwoFen.Text + "′";
                }
                if (BoxType == LonTextBoxType.DuFenMiao)
                {
                    return textthreeDu.Text + "°" + textthreeFen.Text + "′" + textthreeMiao.Text + "″";
                }
                if (BoxType == LonTextBoxType.Plane)
                {
                    return textPlane.Text;
                }
                return _editValue;
            }
        }

        /// <summary>
        /// Stores the point, then fills the degree editors first and the plane editor second.
        /// SetLocalPs projects LatLonPoint3D, so it must run after the assignment.
        /// </summary>
        public void SetPoint3D(GeoPoint position)
        {
            LatLonPoint3D = position;
            SetLatLon();
            SetLocalPs();
        }

        private void SetLatLon()
        {
            RemoveEvent();
            var value = LatLonPoint3D.Longitude;
            if (IsLat)
            {
                value = LatLonPoint3D.Latitude;
            }
            // Written to the field directly, skipping the setter, so loading a point neither
            // raises EditValueChanged nor writes back into the point.
            _editValue = value.ToString();
            txtOneDu.Text = value.ToString("f9");
            ConvertDecimaltoDM(value, out var d1, out var m1);
            texttwoDu.Text = d1.ToString();
            texttwoFen.Text = m1.ToString("f7");
            ConvertDecimaltoDMS(value, out var d2, out var m2, out var s);
            textthreeDu.Text = d2.ToString();
            textthreeFen.Text = m2.ToString();
            // The degree-minute and DMS fields come from the DuFenMiaoHelper conversions, so any
            // change to their splitting shows up here and in every refresh method.
            textthreeMiao.Text = s.ToFormatSecond();
            InitEvent();
        }

        private void SetLocalPs()
        {
            RemoveEvent();
            // Without a projection, the plane editor and LocalPoint3D keep their previous
            // contents.
            if (CurrentCoordinateInfo?.Project != null)
            {
                CoordinateHelper.LatLong2Prj(CurrentCoordinateInfo, LatLonPoint3D, out LocalPoint3D);
                if (IsLat)
                {
                    // A latitude maps to the projected Y and a longitude to X.
                    textPlane.Text = LocalPoint3D.Y.ToFormatMetre();
                }
                else
                {
                    textPlane.Text = LocalPoint3D.X.ToFormatMetre();
                }
            }
            InitEvent();
        }

        /// <summary>
        /// Must always be paired with a preceding RemoveEvent. Calling it alone subscribes each
        /// handler a second time, so one edit would run twice.
        /// </summary>
        private void InitEvent()
        {
            txtOneDu.EditValueChanging += txtOneDu_EditValueChanging;
            texttwoDu.EditValueChanging += texttwoDu_EditValueChanging;
            texttwoFen.EditValueChanging += texttwoFen_EditValueChanging;
            textthreeDu.EditValueChanging += textthreeDu_EditValueChanging;
            textthreeFen.EditValueChanging += textthreeFen_EditValueChanging;
            textthreeMiao.EditValueChanging += textthreeMiao_EditValueChanging;
            textPlane.EditValueChanging += textPlane_EditValueChanging;
        }

        private void RemoveEvent()
        {
            txtOneDu.EditValueChanging -= txtOneDu_EditValueChanging;
            texttwoDu.EditValueChanging -= texttwoDu_EditValueChanging;
            texttwoFen.EditValueChanging -= texttwoFen_EditValueChanging;
            textthreeDu.EditValueChanging -= textthreeDu_EditValueChanging;
            textthreeFen.EditValueChanging -= textthreeFen_EditValueChanging;
            textthreeMiao.EditValueChanging -= textthreeMiao_EditValueChanging;
            textPlane.EditValueChanging -= textPlane_EditValueChanging;
        }

        private void txtOneDu_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var maxA = 180.0;
            var minA = -180.0;
            if (IsLat)
            {
                maxA = 90;
                minA = -90;
            }

            // Inclusive limits of ±180 for longitude and ±90 for latitude. For example 95 typed
            // for a latitude is cancelled and the editor keeps its old value.
            if (!double.TryParse(e.NewValue.ToString(), out var temp) || temp > maxA ||
                 temp < minA)
            {
                e.Cancel = true;
            }
            else
            {
                EditValue = e.NewValue.ToString();
                SetLocalPs();
                // Refreshes only the DM and DMS editors; the decimal editor is the one being
                // edited.
                UpDateTworee();
            }
        }

        private void UpDateTworee()
        {
            RemoveEvent();
            ConvertDecimaltoDM(double.Parse(EditValue), out int d, out double m);
            texttwoDu.Text = d.ToString();
            texttwoFen.Text = m.ToString("f7");
            ConvertDecimaltoDMS(double.Parse(EditValue), out int dd, out int ff, out double ss);
            textthreeDu.Text = dd.ToString();
            textthreeFen.Text = ff.ToString();
            textthreeMiao.Text = ss.ToFormatSecond();
            InitEvent();
        }

        /// <summary>
        /// The degree limits are tighter than the decimal editor's: ±179 for longitude and
        /// ±89.99999 for latitude.
        /// </summary>
        private void texttwoDu_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var maxA = 179.0;
            var minA = -179.0;
            if (IsLat)
            {
                maxA = 89.99999;
                minA = -89.99999;
            }
            if (!double.TryParse(e.NewValue.ToString(), out var temp) || temp > maxA ||
                 temp < minA)
            {
                e.Cancel = true;
            }
            else
            {
                var value = double.Parse(_editValue);
                // Keeps the current fractional degrees. With a current value of 30.25 and 31
                // typed, EditValue becomes 31.25 before ToFormatDegree formats it.
                var temp_sub = value - Math.Floor(value);
                EditValue = (double.Parse(e.NewValue.ToString()) + temp_sub).ToFormatDegree();
                SetLocalPs();
                UpDateOneThree();
            }
        }

        /// <summary>
        /// Minutes are accepted from 0 to 59.99999999.
        /// </summary>
        private void texttwoFen_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var maxA = 59.99999999;
            var minA = 0.0;
            if (!double.TryParse(e.NewValue.ToString(), out var temp) || temp > maxA ||
                 temp < minA)
            {
                e.Cancel = true;
            }
            else
            {
                var value = double.Parse(_editValue);
                var temp_sub = Math.Floor(value);
                // Drops the old fraction and rebuilds it from the minutes. For a current value of
                // 30.7 and 15 typed, the result is 30 + 15/60 = 30.25.
                EditValue = (double.Parse(e.NewValue.ToString()) / 60 + temp_sub).ToFormatDegree();
                SetLocalPs();
                UpDateOneThree();
            }
        }

        /// <summary>
        /// Run after a DM edit, so it rewrites the decimal and DMS editors but leaves the DM pair
        /// alone.
        /// </summary>
        private void UpDateOneThree()
        {
            RemoveEvent();
            txtOneDu.Text = EditValue.ToString();
            ConvertDecimaltoDMS(double.Parse(EditValue), out int d, out int m, out double s);
            textthreeDu.Text = d.ToString();
            textthreeFen.Text = m.ToString();
            textthreeMiao.Text = s.ToFormatSecond();
            InitEvent();
        }

        /// <summary>
        /// Limits are whole degrees: ±179 for longitude and ±89 for latitude. As in the DM degree
        /// handler, the current fraction is carried over.
        /// </summary>
        private void textthreeDu_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var maxA = 179.0;
            var minA = -179.0;
            if (IsLat)
            {
                maxA = 89.0;
                minA = -89.0;
            }
            if (!double.TryParse(e.NewValue.ToString(), out var temp) || temp > maxA ||
                 temp < minA)
            {
                e.Cancel = true;
            }
            else
            {
                var value = double.Parse(_editValue);
                var temp_sub = value - Math.Floor(value);
                EditValue = (double.Parse(e.NewValue.ToString()) + temp_sub).ToFormatDegree();
                SetLocalPs();
                UpDateOneTwo();
            }
        }

        /// <summary>
        /// Minutes are limited to whole values from 0 to 59. The seconds are taken from the seconds
        /// editor's current text.
        /// </summary>
        private void textthreeFen_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var maxA = 59.0;
            var minA = 0.0;
            if (!double.TryParse(e.NewValue.ToString(), out var temp) || temp > maxA ||
                 temp < minA)
            {
                e.Cancel = true;
            }
            else
            {
                var value = double.Parse(_editValue);
                var temp_sub = Math.Floor(value);
                var miao = double.Parse(textthreeMiao.Text);
                var fen = double.Parse(e.NewValue.ToString());
                // With floor 30, minutes 15 and seconds 36: (36/60 + 15)/60 = 0.26, so the value
                // becomes 30.26.
                EditValue = ((miao / 60 + fen) / 60 + temp_sub)
                     .ToFormatDegree();
                SetLocalPs();
                UpDateOneTwo();
            }
        }

        /// <summary>
        /// Seconds are limited to 0 through 59.999999 and combined with the minutes editor's
        /// current text, using the same formula as the minutes handler.
        /// </summary>
        private void textthreeMiao_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var maxA = 59.999999;
            var minA = 0.0;
            if (!double.TryParse(e.NewValue.ToString(), out var temp) || temp > maxA ||
                 temp < minA)
            {
                e.Cancel = true;
            }
            else
            {
                var value = double.Parse(_editValue);
                var temp_sub = Math.Floor(value);
                var miao = double.Parse(e.NewValue.ToString());
                var fen = double.Parse(textthreeFen.Text);
                EditValue = ((miao / 60 + fen) / 60 + temp_sub)
                     .ToFormatDegree();
                SetLocalPs();
                UpDateOneTwo();
            }
        }

        /// <summary>
        /// Run after a DMS edit, so it rewrites the decimal and DM editors but leaves the DMS
        /// fields alone.
        /// </summary>
        private void UpDateOneTwo()
        {
            RemoveEvent();
            txtOneDu.Text = EditValue.ToString();
            ConvertDecimaltoDM(double.Parse(EditValue), out int d, out double m);
            texttwoDu.Text = d.ToString();
            texttwoFen.Text = m.ToString("f7");
            InitEvent();
        }

        /// <summary>
        /// Edits are ignored entirely when no coordinate info is set. Text that does not parse as a
        /// number is cancelled.
        /// </summary>
        private void textPlane_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (CurrentCoordinateInfo != null)
            {
                if (!double.TryParse(e.NewValue.ToString(), out var val))
                {
                    e.Cancel = true;
                    return;
                }
                if (IsLat)
                {
                    LocalPoint3D.Y = val;
                }
                else
                {
                    LocalPoint3D.X = val;
                }
                // Converts the updated projected point back and replaces LatLonPoint3D as a whole.
                // The other geographic component therefore also comes from this conversion.
                CoordinateHelper.Prj2LatLong(CurrentCoordinateInfo, new Point3d(LocalPoint3D.X, LocalPoint3D.Y, LocalPoint3D.Z), out LatLonPoint3D);
                if (IsLat)
                {
                    EditValue = LatLonPoint3D.Latitude.ToFormatDegree();
                }
                else
                {
                    EditValue = LatLonPoint3D.Longitude.ToFormatDegree();
                }
                // Refreshes all degree editors but not the plane editor being typed in. It also
                // overwrites _editValue with the unformatted value.
                SetLatLon();
            }
        }

        /// <summary>
        /// Public wrappers over DuFenMiaoHelper, used by every refresh path so all editors split
        /// values the same way.
        /// </summary>
        public void ConvertDecimaltoDM(double temp, out int d, out double m)
        {
            DuFenMiaoHelper.ConvertDecimalToDmPointSpace(temp, out d, out m);
        }

        public void ConvertDecimaltoDMS(double temp, out int d, out int m, out double s)
        {
            DuFenMiaoHelper.ConvertDecimalToDmsPointSpace(temp, out d, out m, out s);
        }
    }

    /// <summary>
    /// Each value except None shows the panel of the same name through the BoxType setter.
    /// </summary>
    public enum LonTextBoxType
    {
        SmallNumber,
        DuFen,
        DuFenMiao,
        Plane,
        None
    }
}
