/*
 * Keeps one angle, stored as a decimal-degree string, in four synchronized editors: decimal
 * degrees, degrees plus decimal minutes, degrees-minutes-seconds, and a projected plane
 * coordinate. Only the panel chosen by BoxType is shown, but every editor holds the same value.
 * SetEditValue fills all boxes at once. Typing in any box runs its EditValueChanging handler,
 * which range-checks the new text, rebuilds the decimal-degree value, and rewrites the other
 * boxes. The handlers are detached while boxes are written and reattached afterwards, so the
 * writes do not re-enter them. The plane box needs SetPoint3D to have supplied a point and the
 * workspace to have a current coordinate system.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DalnoLin.Feature.UserControl
{
    public partial class CtrlLatLonTextBox : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Point supplied through SetPoint3D; read and written only through its X and Y members,
        /// late-bound, so any object exposing them is accepted.
        /// </summary>
        dynamic Point3D;
        private LonTextBoxType _boxType = LonTextBoxType.SmallNumber;
        /// <summary>
        /// Current value in decimal degrees as text; each degree-based handler parses it to keep
        /// the part of the angle that is not being edited.
        /// </summary>
        private string _editValue = "";

        public CtrlLatLonTextBox()
        {
            InitializeComponent();
            // All four panels fill the same area and overlap, so the one left visible by BoxType
            // is the only one seen.
            this.panelSmallNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDuFen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDuFenMiao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPlane.Dock = System.Windows.Forms.DockStyle.Fill;
            // Runs the setter so only the SmallNumber panel is visible at start.
            BoxType = LonTextBoxType.SmallNumber;
        }

        public bool IsLat
        {
            get;
            set;
        }

        public LonTextBoxType BoxType
        {
            get => _boxType;
            set
            {
                // Every panel is hidden first and then one is shown, so exactly one stays visible.
                // A value not listed in the switch leaves all four hidden.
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
        /// <summary>
        /// 编辑值改变触发事件
        /// </summary>
        public event EventHandler EditValueChanged;

        public string EditValue
        {
            get => _editValue;
            private set
            {
                // EditValueChanged fires only when the text really changes; setting the same
                // string again raises nothing.
                if (_editValue!= value)
                {
                    _editValue = value;
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public string Text
        {
            get
            {
                // Builds the display from the visible format's boxes, adding the degree, minute
                // and second marks between the fields. For a type outside the four cases it falls
                // back to the stored value.
                if (BoxType == LonTextBoxType.SmallNumber)
                    return txtOneDu.Text;
                else if (BoxType == LonTextBoxType.DuFen)
                    return texttwoDu.Text + '°' + texttwoFen.Text + '′';
                else if (BoxType== LonTextBoxType.DuFenMiao)
                    return textthreeDu.Text + '°' + textthreeFen.Text + '′' + textthreeMiao.Text + '″';
                else if (BoxType == LonTextBoxType.Plane)
                    return textPlane.Text;
                else
                    return _editValue;
            }
        }
        /// <summary>
        /// 为控件设置三维坐标用于赋值经纬度
        /// </summary>
        public void SetPoint3D(object position)
        {
            Point3D = position;
        }

        public void SetEditValue(string value)
        {
            // Null or empty input is ignored and leaves every box as it was.
            if (string.IsNullOrEmpty(value))
                return;
            // Handlers come off before any box is written, so the writes below neither trigger
            // range checks nor cascade into further updates.
            RemoveEvent();
            // The field is written directly, not through EditValue, so loading a value does not
            // raise EditValueChanged.
            _editValue = value;
            txtOneDu.Text = _editValue;
            ConvertDecimaltoDM(double.Parse(value), out int tempeast, out double tempeasttwo);
            texttwoDu.Text = tempeast.ToString();
            texttwoFen.Text = tempeasttwo.ToString("f7");
            ConvertDecimaltoDMS(double.Parse(value), out tempeast, out int tempeastthremin, out double tempeastthresecond);
            textthreeDu.Text = tempeast.ToString();
            textthreeFen.Text = tempeastthremin.ToString();
            textthreeMiao.Text = global::GarneVex.CommonTools.StringHelper.ToFormatSecond(tempeastthresecond);
            // The plane box is filled only when a coordinate system is current; then the parsed
            // value goes into Point3D's Y (latitude) or X before projection, so SetPoint3D must
            // have been called first.
            if (Core.GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo != null)
            {
                if (IsLat)
                    Point3D.Y = double.Parse(value);
                else
                    Point3D.X = double.Parse(value);
                var planeData = DataProcessingBuilder.CoordinateSystem.CoordinateHelper.LonLat2Local(Point3D, Core.GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo);
                if (IsLat)
                    textPlane.Text = global::GarneVex.CommonTools.StringHelper.ToFormatMetre((double)planeData.Y);
                else
                    textPlane.Text = global::GarneVex.CommonTools.StringHelper.ToFormatMetre((double)planeData.X);
            }
            // Reattaches the handlers removed at the start; each RemoveEvent must be paired with
            // one InitEvent, or a handler would be attached twice.
            InitEvent();
        }

        #region 事件
        #region 各种方式编辑值
        private void InitEvent()
        {
            this.txtOneDu.EditValueChanging += txtOneDu_EditValueChanging;
            this.texttwoDu.EditValueChanging += texttwoDu_EditValueChanging;
            this.texttwoFen.EditValueChanging += texttwoFen_EditValueChanging;
            this.textthreeDu.EditValueChanging += textthreeDu_EditValueChanging;
            this.textthreeFen.EditValueChanging += textthreeFen_EditValueChanging;
            this.textthreeMiao.EditValueChanging += textthreeMiao_EditValueChanging;
            this.textPlane.EditValueChanging += textPlane_EditValueChanging;
        }

        private void RemoveEvent()
        {
            this.txtOneDu.EditValueChanging -= txtOneDu_EditValueChanging;
            this.texttwoDu.EditValueChanging -= texttwoDu_EditValueChanging;
            this.texttwoFen.EditValueChanging -= texttwoFen_EditValueChanging;
            this.textthreeDu.EditValueChanging -= textthreeDu_EditValueChanging;
            this.textthreeFen.EditValueChanging -= textthreeFen_EditValueChanging;
            this.textthreeMiao.EditValueChanging -= textthreeMiao_EditValueChanging;
            this.textPlane.EditValueChanging -= textPlane_EditValueChanging;
        }

        private void txtOneDu_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Bounds are ±180 for longitude and ±90 for latitude; a value that does not parse or
            // lies outside them is refused through e.Cancel, which keeps the old text.
            double max = 180, min = -180;
            if (IsLat)
            {
                max = 90;
                min = -90;
            }
            if (!double.TryParse(e.NewValue.ToString(), out double value) || value > max || value < min)
            {
                e.Cancel = true;
                return;
            }
            // Only the two degree formats are refreshed afterwards; the plane box is written only
            // by SetEditValue.
            EditValue = e.NewValue.ToString();
            UpDateTworee();
        }
        /// <summary>
        /// 修改第一种格式后修改后两种
        /// </summary>
        private void UpDateTworee()
        {
            RemoveEvent();
            ConvertDecimaltoDM(double.Parse(EditValue), out int tempeast, out double tempeasttwo);
            texttwoDu.Text = tempeast.ToString();
            texttwoFen.Text = tempeasttwo.ToString("f7");
            ConvertDecimaltoDMS(double.Parse(EditValue), out tempeast, out int tempeastthremin, out double tempeastthresecond);
            textthreeDu.Text = tempeast.ToString();
            textthreeFen.Text = tempeastthremin.ToString();
            textthreeMiao.Text = global::GarneVex.CommonTools.StringHelper.ToFormatSecond(tempeastthresecond);
            InitEvent();
        }

        private void texttwoDu_EditValueChanging(object sender, ChangingEventArgs e)
        {
            double max = 179, min = -179;
            if (IsLat)
            {
                max = 89.99999;
                min = -89.99999;
            }
            if (!double.TryParse(e.NewValue.ToString(), out double value) || value > max || value < min)
            {
                e.Cancel = true;
                return;
            }
            // Keeps the fraction of the old value and replaces the whole degrees; for example an
            // old 120.5 with 121 typed gives 121.5.
            double oldtempdu = double.Parse(_editValue);
            double tempodu2 = oldtempdu - Math.Floor(oldtempdu);
            EditValue = global::GarneVex.CommonTools.StringHelper.ToFormatDegree(double.Parse(e.NewValue.ToString()) + tempodu2);
            UpDateOneThree();
        }

        private void texttwoFen_EditValueChanging(object sender, ChangingEventArgs e)
        {
            double max = 59.99999999, min = 0;
            if (!double.TryParse(e.NewValue.ToString(), out double value) || value > max || value < min)
            {
                e.Cancel = true;
                return;
            }
            // Keeps the old whole degrees and adds the typed minutes over 60; for example an old
            // 120.5 with 15 typed gives 120.25.
            double oldtempdu = double.Parse(_editValue);
            double tempodu2 = Math.Floor(oldtempdu);
            EditValue = global::GarneVex.CommonTools.StringHelper.ToFormatDegree(double.Parse(e.NewValue.ToString()) / 60.0+ tempodu2);
            UpDateOneThree();
        }
        /// <summary>
        /// 修改第二种格式后修改其余两种
        /// </summary>
        private void UpDateOneThree()
        {
            RemoveEvent();
            txtOneDu.Text = EditValue.ToString();
            // Rebuilds the degrees-minutes-seconds boxes from the new decimal value; the
            // degrees-minutes boxes are left alone because they hold the edit in progress.
            ConvertDecimaltoDMS(double.Parse(EditValue), out int tempeast, out int tempeastthremin, out double tempeastthresecond);
            textthreeDu.Text = tempeast.ToString();
            textthreeFen.Text = tempeastthremin.ToString();
            textthreeMiao.Text = global::GarneVex.CommonTools.StringHelper.ToFormatSecond(tempeastthresecond);
            InitEvent();
        }
        private void textthreeDu_EditValueChanging(object sender, ChangingEventArgs e)
        {
            double max = 179, min = -179;
            if (IsLat)
            {
                max = 89;
                min = -89;
            }
            if (!double.TryParse(e.NewValue.ToString(), out double value) || value > max || value < min)
            {
                e.Cancel = true;
                return;
            }
            // Same rule as the degrees-minutes degrees box: the old fractional part stays and the
            // typed whole degrees replace the integer part.
            double oldtempdu = double.Parse(_editValue);
            double tempodu2 = oldtempdu - Math.Floor(oldtempdu);
            EditValue = global::GarneVex.CommonTools.StringHelper.ToFormatDegree(double.Parse(e.NewValue.ToString()) + tempodu2);
            UpDateOneTwo();
        }

        /// <summary>
        /// 分
        /// </summary>
        private void textthreeFen_EditValueChanging(object sender, ChangingEventArgs e)
        {
            double max = 59, min = 0;
            if (!double.TryParse(e.NewValue.ToString(), out double value) || value > max || value < min)
            {
                e.Cancel = true;
                return;
            }
            double oldtempdu = double.Parse(_editValue);
            double tempodu2 = Math.Floor(oldtempdu);

            // The value named fen holds the current seconds box text and miao holds the new
            // minutes, so the sum is (seconds / 60 + minutes) / 60 added to the old whole degrees.
            double fen = double.Parse(textthreeMiao.Text);
            double miao = double.Parse(e.NewValue.ToString());
            EditValue = global::GarneVex.CommonTools.StringHelper.ToFormatDegree((fen/60.0+ miao)/60.0 + tempodu2);
            UpDateOneTwo();
        }

        private void textthreeMiao_EditValueChanging(object sender, ChangingEventArgs e)
        {
            double max = 59.999999, min = 0;
            if (!double.TryParse(e.NewValue.ToString(), out double value) || value > max || value < min)
            {
                e.Cancel = true;
                return;
            }
            double oldtempdu = double.Parse(_editValue);
            double tempodu2 = Math.Floor(oldtempdu);

            // With minutes 30 and seconds 45 typed over an old 120.x, the result is 120 + (45 / 60
            // + 30) / 60 = 120.5125.
            double miao = double.Parse(e.NewValue.ToString());
            double fen = double.Parse(textthreeFen.Text);
            EditValue = global::GarneVex.CommonTools.StringHelper.ToFormatDegree((miao/60.0+fen)/60.0 + tempodu2);
            UpDateOneTwo();
        }
        /// <summary>
        /// 修改第三种格式后修改前两种
        /// </summary>
        private void UpDateOneTwo()
        {
            RemoveEvent();
            // Refreshes the decimal and degrees-minutes boxes only, leaving the
            // degrees-minutes-seconds boxes the user is typing in.
            txtOneDu.Text = EditValue.ToString();
            ConvertDecimaltoDM(double.Parse(EditValue), out int tempeast, out double tempeasttwo);
            texttwoDu.Text = tempeast.ToString();
            texttwoFen.Text = tempeasttwo.ToString("f7");
            InitEvent();
        }

        private void textPlane_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var coordinateInfo = Core.GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo;
            // Without a current coordinate system that has a projection, the edit is accepted in
            // the box but the stored value and Point3D stay unchanged.
            if (coordinateInfo?.Project != null)
            {
                // Reads e.NewValue, since during EditValueChanging textPlane.Text is still the
                // text before the edit; an empty box leaves the value as it was.
                if (!double.TryParse(e.NewValue?.ToString(), out double plandData))
                    return;
                // The point is taken into the plane, the typed coordinate put in, and the plane
                // point turned back into longitude and latitude (the inverse of LonLat2Local for
                // a coordinate system without shift parameters).
                GeoScene.Data.GSOPoint3d plane = DataProcessingBuilder.CoordinateSystem.CoordinateHelper.LonLat2Local(Point3D, coordinateInfo);
                if (IsLat)
                    plane.Y = plandData;
                else
                    plane.X = plandData;
                // Converts with the projection's Proj4 string. The assignment inside the cast
                // stores the new longitude or latitude in Point3D and also passes it on to be
                // formatted. The degree boxes are not rewritten here.
                GeoScene.Globe.GSOGeoTransform.ProjectedToGeodetic(plane, coordinateInfo.Project.Proj4.Proj4Str, out GeoScene.Data.GSOPoint3d lonlat);
                if (IsLat)
                    EditValue = global::GarneVex.CommonTools.StringHelper.ToFormatDegree((double)(Point3D.Y = lonlat.Y));
                else
                    EditValue = global::GarneVex.CommonTools.StringHelper.ToFormatDegree((double)(Point3D.X = lonlat.X));
            }
        }
        #endregion
        /// <summary>
        /// 转换格式，短转长
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="d"></param>
        /// <param name="m"></param>
        public void ConvertDecimaltoDM(double temp, out int d, out double m)
        {
            // Minutes are the fractional part times 60; scaling by 10000000 before subtracting
            // changes nothing in exact arithmetic. For example 120.5 gives d = 120 and m = 30.
            d = (int)Math.Floor(temp);
            double mTemp = (temp * 10000000) - d * 10000000;
            double s = mTemp * 60 / 10000000;
            m = s;
        }

        /// <summary>
        /// double转度分秒
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="d"></param>
        /// <param name="m"></param>
        /// <param name="s"></param>
        public void ConvertDecimaltoDMS(double temp, out int d, out int m, out double s)
        {
            // Minutes are rounded to 7 decimals before splitting, and seconds to 5 decimals. For
            // example 120.5125 gives a fraction of 0.5125, which is 30.75 minutes, so d = 120, m =
            // 30 and s = round(0.75 × 60 × 100000) / 100000 = 45.
            d = (int)Math.Floor(temp);
            double mTemp = temp;
            double sTemp = (mTemp - d);
            double tempmin = Math.Round(sTemp * 60 * 10000000) / 10000000;
            m = (int)Math.Floor(tempmin);
            double tempmis = Math.Round((tempmin - m) * 60 * 100000);
            s = tempmis / 100000;
        }
        #endregion
    }
}
