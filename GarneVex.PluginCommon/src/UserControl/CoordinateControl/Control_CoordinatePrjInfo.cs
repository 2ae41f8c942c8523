/*
 * A user control that edits a Gauss-Kruger or UTM projected coordinate system: projection type,
 * datum, a named system from CoordinateHelper.coordinates, central meridian, projection-plane
 * height, false east and false north. Parameters come in through InitControls from a
 * CoordinateSQLData, an EPSG code, a .prj path or WKT text, from the catalogue when a system is
 * picked, or from a point clicked on the globe. Each pick cascades: choosing the projection type
 * refills the datum list, choosing a datum refills the system list, and choosing a system copies
 * its parameters into _currentcoordinateSqlData and the text boxes. A hand edit that changes a
 * stored value clears the system combo, which marks the data as custom. Three flags (isInitNull,
 * isChangeValue, isIgnoreTextValueChanged) let code-driven writes pass through these handlers
 * without setting off the user-edit path, so they must be set and reset around any new
 * programmatic writes.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Coordinate;
using GarneVex.Core;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Properties;

namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    public partial class Control_CoordinatePrjInfo : XtraUserControl
    {
        /// <summary>
        /// 按照当前界面信息返回坐标系统的字段
        /// </summary>
        public CoordinateInfo CurrentCoordinateInfo
        {
            // Converts the working data to a CoordinateInfo and, when a formatted meridian string
            // has been built, overwrites its FormattedCMInfo with that display text.
            get
            {
                var coordinateInfo = _currentcoordinateSqlData?.ToCoordinateInfo();
                if (!string.IsNullOrEmpty(formattedCMInfo))
                {
                    coordinateInfo.FormattedCMInfo = formattedCMInfo;
                }
                return coordinateInfo;
            }
        }
        /// <summary>
        /// 当前坐标系信息（使用--》AttributeTable.CoordinateInfo  = CurrentCoordinateInfo）
        /// </summary>
        private CoordinateSQLData _currentcoordinateSqlData = new CoordinateSQLData();

        /// <summary>
        /// Raised by the project-coordinate button; the workspace coordinate data is passed as the
        /// sender argument, so a subscriber must read it from sender rather than from the
        /// EventArgs.
        /// </summary>
        public event EventHandler ReInitControl;

        private string pickRecommendPntKey = "";
        /// <summary>
        /// Display text of the central meridian in whichever format is showing, refreshed by the
        /// meridian handlers, the format toggle and InitControls.
        /// </summary>
        private string formattedCMInfo = "";
        /// <summary>
        /// 初始化
        /// </summary>
        private bool isInitNull = true;
        /// <summary>
        /// 是系统改变值=true、人为改变值=false
        /// </summary>
        private bool isChangeValue = true;
        /// <summary>
        /// 忽略文本值发生后触发的EditChanged事件
        /// </summary>
        private bool isIgnoreTextValueChanged = false;

        public Control_CoordinatePrjInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DPI-dependent icons are assigned at load time, so they override the unscaled images set
        /// in the designer.
        /// </summary>
        private void Control_CoordinateSystemEntity_Load(object sender, EventArgs e)
        {
            if (_currentcoordinateSqlData == null)
            {
                _currentcoordinateSqlData = new CoordinateSQLData();
            }

            // Selecting the first item (Gauss-Kruger) goes through
            // radioGroupProjectType_SelectedIndexChanged when the index actually changes, which
            // loads the datum list.
            radioGroupProjectType.SelectedIndex = 0;
            lookUpEditCoordinateSystem.Properties.ShowHeader = false;
            picEditUsePrjCoord.Visible = false;
            // The button that applies the workspace coordinate system is shown only when the
            // workspace has coordinate info with a Project set.
            if (VelviVio.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo != null)
            {
                if (VelviVio.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo.Project != null)
                {
                    picEditUsePrjCoord.Visible = true;
                }

            }
            float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            pictureEditImportEpsg.Image = ImgHelper.GetImageByScale(Resources.epsg, scale);
            pictureEditImportPrj.Image = ImgHelper.GetImageByScale(Resources.prj, scale);
            picEditRecommend.Image = ImgHelper.GetImageByScale(Resources.应用_提取坐标, scale);
            pictureEditCenterLonChangeFormat.Image = ImgHelper.GetImageByScale(Resources.组_6299, scale);
            picEditUsePrjCoord.Image = ImgHelper.GetImageByScale(Resources.应用坐标系, scale);
        }

        /// <summary>
        /// 导入投影文件和EPSG 初始化控制面板
        /// </summary>
        /// <param name="prjFile">投影文件文件路径或投影wkt文字数据</param>
        /// <param name="epsg">EPSG值</param>
        public void InitControls(string prjFile, int epsg = -1)
        {
            // With no prj text, the EPSG code is looked up among Projection entries; an unknown
            // code or the default -1 yields null, and the other overload then only resets the
            // controls.
            if (string.IsNullOrWhiteSpace(prjFile))
            {
                var coordInfo = CoordinateHelper.coordinates.FirstOrDefault(item => item.type == CoordinateType.Projection && item.epsg == epsg);
                this.InitControls(coordInfo, false);
            }
            else
            {
                var str = prjFile;
                // An existing file path is read as WKT; any other string is taken to be WKT text
                // itself.
                if (File.Exists(prjFile))
                {
                    // 读取文件中的WKT字符串
                    str = File.ReadAllText(prjFile, Encoding.Default);
                }
                var coordInfo = CoordinateHelper.decodeWKTstr(str);
                this.InitControls(coordInfo, false);
            }
        }

        /// <summary>
        /// 初始化坐标系控制界面
        /// </summary>
        /// <param name="coordInfo">坐标系数据</param>
        /// <param name="hideButton">是否隐藏使用其他坐标系按钮</param>
        public void InitControls(CoordinateSQLData coordInfo, bool hideButton = false)
        {
            // Switching to UTM and back forces SelectedIndexChanged even if Gauss was already
            // selected, so every field is cleared and the Gauss datum list is reloaded.
            if (coordInfo == null)
            {
                //有时候存在坐标系和控制板子不同步的情况，采取如下措施处理
                radioGroupProjectType.SelectedIndex = 1;
                radioGroupProjectType.SelectedIndex = 0;
                return;
            }

            // While isInitNull is false, lookUpEditDatum_EditValueChanged does not auto-select the
            // first system of the datum, so the system from coordInfo is not replaced by a
            // default.
            isInitNull = false;
            if (hideButton == true)
            {
                picEditUsePrjCoord.Visible = false;
            }

            if (_currentcoordinateSqlData == null)
            {
                _currentcoordinateSqlData = new CoordinateSQLData();
            }
            // The incoming data is copied into the working object first; the combo writes below
            // fire handlers that read and partly overwrite it.
            coordInfo.CopyTo(ref _currentcoordinateSqlData);
            // Changing the index runs the projection-type handler, which clears every field,
            // writes -1 into the system combo and picks the first datum of the new type, setting
            // off the datum handler as well.
            radioGroupProjectType.SelectedIndex = coordInfo.projection_real != null && coordInfo.projection_real.Contains("UTM") ? 1 : 0;
            if (coordInfo.datum_cn_name == null)
            {
                CoordinateSQLData coordinateEntity = CoordinateHelper.coordinates.Find(item => item.type == CoordinateType.Projection && item.en_name == coordInfo.en_name);
                coordInfo.datum_cn_name = coordinateEntity?.datum_cn_name;
            }
            // Setting null first makes the following assignment raise EditValueChanged even when
            // the datum name is unchanged, so the system list is always rebuilt for this datum.
            lookUpEditDatum.EditValue = null;
            lookUpEditDatum.EditValue = coordInfo.datum_cn_name;
            lookUpEditCoordinateSystem.EditValue = null;
            // The system combo is set only when the catalogue has the en_name; with isChangeValue
            // true, that selection copies the catalogue parameters into the working data through
            // lookUpEditCoordinateSystem_EditValueChanged.
            if (CoordinateHelper.coordinates.Find(item => item.type == CoordinateType.Projection && item.en_name == coordInfo.en_name) != null)
            {
                lookUpEditCoordinateSystem.EditValue = coordInfo.en_name;
            }
            // These two writes are not guarded, so their handlers run, but they return early when
            // the value already equals the stored one.
            textEditCentralMeridian.Text = coordInfo.meridian.ToString();
            textEditDeltZ.Text = coordInfo.datum_vertical_altitude.ToString();

            // The degree, minute and second boxes are written one at a time; the flag stops each
            // write from recomputing the meridian out of a half-updated set of boxes.
            isIgnoreTextValueChanged = true;
            //度
            double meridian = coordInfo.meridian;
            setDuFenMiao(meridian);
            isIgnoreTextValueChanged = false;

            textEditFalseEast.Text = coordInfo.false_east.ToString();
            textEditFalseNorth.Text = coordInfo.false_north.ToString();
            formattedCMInfo = GetFormattedCMInfo();
            // Restores the default so later datum picks by the user again auto-select the first
            // system.
            isInitNull = true;
        }
        /// <summary>
        /// 根据EPSG代码导入 需手动输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureEditImportEpsg_MouseClick(object sender, MouseEventArgs e)
        {
            FrmInputEpsg frm = new FrmInputEpsg();
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // A result of -1 from the dialog is treated as no code entered, and nothing
                // changes.
                if (frm.epsg == -1)
                {
                    return;
                }

                // Only Projection entries are searched, so a valid EPSG code for any other kind of
                // system gets the warning.
                CoordinateSQLData coordinateEntity = CoordinateHelper.coordinates.FirstOrDefault(item => item.type == CoordinateType.Projection && item.epsg == frm.epsg);
                if (coordinateEntity == null)
                {
                    XtraMessageBox.Show("该坐标系非高斯投影或者UTM投影, 请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    this.InitControls(coordinateEntity);
                }
            }
        }


        /// <summary>
        /// prj 文件 prj(WKT) 需要手动导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureEditImportPrj_MouseClick(object sender, MouseEventArgs e)
        {
            OpenFileDialog filedialog = new OpenFileDialog();
            filedialog.Filter = "投影文件(*.prj)|*.prj";
            if (filedialog.ShowDialog() == DialogResult.OK)
            {
                var str = File.ReadAllText(filedialog.FileName, Encoding.Default);
                var coordInfo = CoordinateHelper.decodeWKTstr(str);
                if (coordInfo == null)
                {
                    XtraMessageBox.Show("该坐标系非高斯投影或者UTM投影, 请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // With isChangeValue false, selecting a system during InitControls does not
                    // copy catalogue parameters over the values decoded from the file.
                    isChangeValue = false;
                    this.InitControls(coordInfo);
                    isChangeValue = true;
                }
            }
        }

        /// <summary>
        /// 投影方式 选择时触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioGroupProjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every parameter box is cleared and the system combo gets -1 before the early return,
            // so even a cleared selection empties the form.
            textEditCentralMeridian.Text = "";
            textEditCenterLonDu.Text = "";
            textEditCenterLonFen.Text = "";
            textEditCenterLonMiao.Text = "";
            textEditDeltZ.Text = "";
            textEditFalseEast.Text = "";
            textEditFalseNorth.Text = "";
            lookUpEditCoordinateSystem.EditValue = -1;
            if (radioGroupProjectType.SelectedIndex == -1)
                return;
            // Index 0 is Gauss-Kruger and 1 is UTM, matching the designer items.
            var isGauss = radioGroupProjectType.SelectedIndex == 0;
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            var gaussDatums = CoordinateHelper.getDatumCnNameDistinct("Gauss-Kruger");
            var utmDatums = CoordinateHelper.getDatumCnNameDistinct("UTM");
            lookUpEditDatum.Properties.DataSource = isGauss ? gaussDatums : utmDatums;
            // Selecting the first datum of the list triggers lookUpEditDatum_EditValueChanged,
            // which fills the system list for that datum.
            lookUpEditDatum.EditValue = isGauss ? gaussDatums.FirstOrDefault() : utmDatums.FirstOrDefault();
            // Point recommendation snaps to Gauss meridians, so it is offered only for
            // Gauss-Kruger.
            picEditRecommend.Enabled = isGauss;
        }

        /// <summary>
        /// 参考椭球 选择时触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lookUpEditDatum_EditValueChanged(object sender, EventArgs e)
        {
            // Clearing happens before the null and blank checks, so setting the datum to null
            // still empties all parameter boxes.
            textEditCentralMeridian.Text = "";
            textEditCenterLonDu.Text = "";
            textEditCenterLonFen.Text = "";
            textEditCenterLonMiao.Text = "";
            textEditDeltZ.Text = "";
            textEditFalseEast.Text = "";
            textEditFalseNorth.Text = "";
            lookUpEditCoordinateSystem.EditValue = -1;
            if (lookUpEditDatum.EditValue == null)
                return;
            string cnName = lookUpEditDatum.EditValue.ToString();
            if (string.IsNullOrWhiteSpace(cnName))
                return;
            if (_currentcoordinateSqlData != null)
                _currentcoordinateSqlData.datum_cn_name = cnName;
            // Systems are filtered by the type value 0 and an exact match on the datum's display
            // name; the combo shows cn_name and stores en_name.
            List<CoordinateSQLData> datas = CoordinateHelper.coordinates.Where(item => item.type == 0 && cnName.Equals(item.datum_cn_name)).ToList();
            if (datas != null)
            {
                lookUpEditCoordinateSystem.Properties.DataSource = datas;
                lookUpEditCoordinateSystem.Properties.DisplayMember = "cn_name";
                lookUpEditCoordinateSystem.Properties.ValueMember = "en_name";
                lookUpEditCoordinateSystem.Properties.Columns.Clear();
                lookUpEditCoordinateSystem.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("cn_name"));
                // Auto-selecting the first system copies its parameters in; InitControls turns
                // this off by clearing isInitNull.
                if (datas.Count > 0 && isInitNull == true)
                    lookUpEditCoordinateSystem.EditValue = datas[0].en_name;
            }
        }

        /// <summary>
        /// 坐标系统 选择时发生的函数 触发事件：更新坐标系统的信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lookUpEditCoordinateSystem_EditValueChanged(object sender, EventArgs e)
        {
            // Skipped during .prj import so the decoded parameters stay as they are.
            if (isChangeValue == false)
                return;
            if (lookUpEditCoordinateSystem.EditValue != null)
            {
                //设置常用属性值
                CoordinateSQLData coordInfo = CoordinateHelper.coordinates.FirstOrDefault(item => lookUpEditCoordinateSystem.EditValue.ToString().Equals(item.en_name));

                if (coordInfo == null)
                {
                    // An unknown value is turned into null, which re-enters this handler through
                    // the else branch and marks the data as custom.
                    lookUpEditCoordinateSystem.EditValue = null;
                    return;
                }
                //设置详细属性值
                if (_currentcoordinateSqlData != null)
                {
                    _currentcoordinateSqlData.CopyCoordinateInfo(coordInfo);
                }

                // The flag stops the text handlers from reading these writes as user edits, which
                // would clear the combo again; formattedCMInfo is not refreshed here.
                isIgnoreTextValueChanged = true;
                textEditCentralMeridian.Text = coordInfo.meridian.ToString();

                setDuFenMiao(coordInfo.meridian);

                textEditDeltZ.Text = coordInfo.datum_vertical_altitude.ToString();
                textEditFalseEast.Text = coordInfo.false_east.ToString();
                textEditFalseNorth.Text = coordInfo.false_north.ToString();
                isIgnoreTextValueChanged = false;
            }
            else
            {
                // With no system selected the working data is labelled custom; every hand edit
                // that changes a stored value ends up here through the null assignment.
                if (_currentcoordinateSqlData != null)
                {
                    _currentcoordinateSqlData.cn_name = "自定义";
                }
            }
        }
        /// <summary>
        /// 中央子午线 改变触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditCentralMeridian_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreTextValueChanged)
                return;
            if (_currentcoordinateSqlData == null || textEditCentralMeridian.EditValue == null)
                return;
            double meridian;
            if (double.TryParse(textEditCentralMeridian.EditValue.ToString(), out meridian))
            {
                // Clamping rewrites the text, which re-raises this handler with the clamped value.
                // The current call then returns and leaves storing to that nested call.
                if (meridian > 180)
                {
                    textEditCentralMeridian.Text = "180";
                    return;
                }
                if (meridian < -180)
                {
                    textEditCentralMeridian.Text = "-180";
                    return;
                }

                // An unchanged value returns before formattedCMInfo is refreshed, which keeps
                // programmatic rewrites of the same number from clearing the system combo.
                if (meridian.Equals(_currentcoordinateSqlData.meridian))
                    return;
                _currentcoordinateSqlData.meridian = meridian;
                lookUpEditCoordinateSystem.EditValue = null;
            }
            // Also reached when the text does not parse, so the display string can follow text
            // that was not stored.
            formattedCMInfo = GetFormattedCMInfo();
        }

        /// <summary>
        /// Returns 0 when any of the three boxes fails to parse, so a single empty box sets the
        /// stored meridian to 0.
        /// </summary>
        private double getMeridian()
        {
            double meridian = 0;

            double D, F, Miao;
            if (double.TryParse(textEditCenterLonDu.EditValue.ToString(), out D) && double.TryParse(textEditCenterLonFen.EditValue.ToString(), out F)
                && double.TryParse(textEditCenterLonMiao.EditValue.ToString(), out Miao))
            {
                meridian = DuFenMiaoHelper.ConvertDMSToDecimal(D, F, Miao);
            }
            return meridian;
        }
        /// <summary>
        /// Seconds are written with two decimals to match the F2 display format of that box;
        /// callers set isIgnoreTextValueChanged around this call.
        /// </summary>
        private void setDuFenMiao(double meridian)
        {
            int du, fen;
            double miao;
            DuFenMiaoHelper.ConvertDecimaltoDMS(meridian, out du, out fen, out miao);
            textEditCenterLonDu.Text = du.ToString();
            textEditCenterLonFen.Text = fen.ToString();
            textEditCenterLonMiao.Text = miao.ToString("0.00");
        }

        /// <summary>
        /// 中间经度度数改变触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditCenterLonDu_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreTextValueChanged)
                return;

            if (_currentcoordinateSqlData == null || textEditCenterLonDu.EditValue == null)
                return;
            double du;
            if (double.TryParse(textEditCenterLonDu.EditValue.ToString(), out du))
            {
                // Clamping rewrites the text, which re-enters this handler with the limit value;
                // unlike the decimal handler, this call then goes on and recomputes from all three
                // boxes.
                if (du > 180)
                    textEditCenterLonDu.Text = "180";
                if (du < -180)
                    textEditCenterLonDu.Text = "-180";
                // The meridian is rebuilt from degrees, minutes and seconds together, so each of
                // the three handlers yields the same value for the same boxes.
                double d = getMeridian();


                if (d.Equals(_currentcoordinateSqlData.meridian))
                    return;
                _currentcoordinateSqlData.meridian = d;
                lookUpEditCoordinateSystem.EditValue = null;
            }
            formattedCMInfo = GetFormattedCMInfo();
        }

        /// <summary>
        /// 中间经度分改变触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditCenterLonFen_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreTextValueChanged)
                return;

            if (_currentcoordinateSqlData == null || textEditCenterLonFen.EditValue == null)
                return;
            double fen;
            if (double.TryParse(textEditCenterLonFen.EditValue.ToString(), out fen))
            {
                // For example, typing 75 minutes rewrites the box to 60 before the meridian is
                // recomputed.
                if (fen > 60)
                    textEditCenterLonFen.Text = "60";
                if (fen < 0)
                    textEditCenterLonFen.Text = "0";
                double d = getMeridian();
                if (d.Equals(_currentcoordinateSqlData.meridian))
                    return;
                _currentcoordinateSqlData.meridian = d;
                lookUpEditCoordinateSystem.EditValue = null;
            }
            formattedCMInfo = GetFormattedCMInfo();
        }

        /// <summary>
        /// 中间经度秒改变触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditCenterLonMiao_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreTextValueChanged)
                return;

            if (_currentcoordinateSqlData == null || textEditCenterLonMiao.EditValue == null)
                return;
            double miao;
            if (double.TryParse(textEditCenterLonMiao.EditValue.ToString(), out miao))
            {
                // Seconds are held to 0 through 60 by the same rewrite-and-recompute pattern as
                // minutes.
                if (miao > 60)
                    textEditCenterLonMiao.Text = "60";
                if (miao < 0)
                    textEditCenterLonMiao.Text = "0";
                double d = getMeridian();
                if (d.Equals(_currentcoordinateSqlData.meridian))
                    return;
                _currentcoordinateSqlData.meridian = d;
                lookUpEditCoordinateSystem.EditValue = null;
            }
            formattedCMInfo = GetFormattedCMInfo();
        }

        /// <summary>
        /// Switches the meridian entry between one decimal box and degree, minute and second boxes,
        /// converting the value across; the flag keeps the conversion from changing the stored
        /// meridian.
        /// </summary>
        private void pictureEditCenterLonChangeFormat_Click(object sender, EventArgs e)
        {
            isIgnoreTextValueChanged = true;
            // panelControlDu starts hidden in the designer, so the first click moves from
            // degree-minute-second to decimal.
            if (panelControlDu.Visible == true)
            {
                panelControlDu.Visible = false;
                panelControlDuFenMiao.Visible = true;
                double d;
                if (double.TryParse(textEditCentralMeridian.EditValue.ToString(), out d))
                {
                    this.setDuFenMiao(d);
                }

            }
            else
            {
                panelControlDu.Visible = true;
                panelControlDuFenMiao.Visible = false;
                var d = getMeridian();
                textEditCentralMeridian.EditValue = d;
            }
            isIgnoreTextValueChanged = false;
            formattedCMInfo = GetFormattedCMInfo();
        }

        /// <summary>
        /// Builds the string from whichever panel is visible: the decimal text plus a degree sign,
        /// or the three boxes joined with the degree, minute and second marks.
        /// </summary>
        private string GetFormattedCMInfo()
        {
            string info = "";
            if (panelControlDu.Visible == true)
            {
                info = textEditCentralMeridian.EditValue.ToString() + "°";
            }
            else
            {
                info = textEditCenterLonDu.EditValue.ToString() + "°" + textEditCenterLonFen.EditValue.ToString() + "′" + textEditCenterLonMiao.EditValue.ToString()+"″";
            }
            return info;
        }
        /// <summary>
        /// 投影面高程改变触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditDeltZ_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreTextValueChanged)
                return;
            if (_currentcoordinateSqlData == null || textEditDeltZ.EditValue == null)
                return;
            double deltZ;
            if (double.TryParse(textEditDeltZ.EditValue.ToString(), out deltZ))
            {
                // Height has no range check, and this handler does not refresh formattedCMInfo.
                if (deltZ.Equals(_currentcoordinateSqlData.datum_vertical_altitude))
                    return;
                _currentcoordinateSqlData.datum_vertical_altitude = deltZ;
                lookUpEditCoordinateSystem.EditValue = null;
            }
        }

        /// <summary>
        /// 假东改变时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditFalseEast_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Shared by the false east and false north boxes: a new value that parses to 1e10 or
            // more is cancelled before it is accepted; only the upper bound is checked.
            double falseEast;
            if (double.TryParse(e.NewValue?.ToString(), out falseEast))
            {
                if (falseEast >= 1e10)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// 使用EditValueChanged 会造成xml坐标值过大报错
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditFalseEast_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreTextValueChanged)
                return;
            if (_currentcoordinateSqlData == null)
                return;
            double falseEast;
            if (double.TryParse(textEditFalseEast.Text, out falseEast))
            {
                // A value at or above 1e10 that reaches this handler is replaced by the stored
                // false east, written under the flag so this handler does not run again.
                if (falseEast >= 1e10)
                {
                    isIgnoreTextValueChanged = true;
                    textEditFalseEast.Text = _currentcoordinateSqlData.false_east.ToString();
                    isIgnoreTextValueChanged = false;
                }
                else
                {
                    // Same pattern as the other parameters: store only a real change, then clear
                    // the system combo to mark the data as custom.
                    if (falseEast.Equals(_currentcoordinateSqlData.false_east))
                        return;
                    _currentcoordinateSqlData.false_east = falseEast;
                    lookUpEditCoordinateSystem.EditValue = null;
                }
            }
        }
        /// <summary>
        /// 假北改变时触发 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditFalseNorth_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreTextValueChanged)
                return;
            if (_currentcoordinateSqlData == null)
                return;
            double falseNorth;
            if (double.TryParse(textEditFalseNorth.Text, out falseNorth))
            {
                // The stored false north is restored without the ignore flag; the nested call this
                // raises finds the value unchanged and returns.
                if (falseNorth >= 1e10)
                {
                    textEditFalseNorth.Text = _currentcoordinateSqlData.false_north.ToString();
                    return;
                }
                else
                {
                    if (falseNorth.Equals(_currentcoordinateSqlData.false_north))
                        return;
                    _currentcoordinateSqlData.false_north = falseNorth;
                    lookUpEditCoordinateSystem.EditValue = null;
                }
            }
        }
        /// <summary>
        /// Toggles editability of every input; the recommend and project-coordinate buttons keep
        /// their state.
        /// </summary>
        public void readOnly(bool isReadOnly)
        {
            radioGroupProjectType.ReadOnly = isReadOnly;
            pictureEditImportEpsg.Enabled = !isReadOnly;
            pictureEditImportPrj.Enabled = !isReadOnly;
            lookUpEditDatum.Properties.ReadOnly = isReadOnly;
            lookUpEditCoordinateSystem.Properties.ReadOnly = isReadOnly;
            textEditFalseEast.ReadOnly = isReadOnly;
            textEditFalseNorth.ReadOnly = isReadOnly;
            textEditCentralMeridian.ReadOnly = isReadOnly;
            textEditCenterLonDu.ReadOnly = isReadOnly;
            textEditCenterLonFen.ReadOnly = isReadOnly;
            textEditCenterLonMiao.ReadOnly = isReadOnly;
            textEditDeltZ.ReadOnly = isReadOnly;
        }

        /// <summary>
        /// 推荐选点后获取中心子午线
        /// </summary>
        /// <param name="e"></param>
        private void GetPointLoc(MouseActionEventArgs e)
        {
            // Callback of the globe mouse action armed by picEditRecommend_Click; it may run off
            // the UI thread, and any exception is swallowed.
            try
            {
                if (e.Feature == null)
                {
                    return;
                }
                //选中的经纬度坐标
                double x = e.point3D.X;
                // The cast binds before the division, so x = 118.7 gives 118 / 3 = 39 in integer
                // division.
                int intPart = (int)x / 3;
                // Picks the closer of the two multiples of 3 around x: for 118.7, 117 is 1.7 away
                // and 120 is 1.3 away, so 120; a tie such as 118.5 keeps the lower one, 117.
                double centerLong = Math.Abs(intPart * 3 - x) > (Math.Abs(intPart * 3 + 3 - x)) ? (intPart + 1) * 3 : intPart * 3;

                // Only a Projection entry whose meridian equals the snapped value exactly and
                // whose datum name contains "2000" is accepted.
                CoordinateSQLData coordinateEntity = CoordinateHelper.coordinates.Find(item => item.type == CoordinateType.Projection && item.meridian == centerLong && item.datum_cn_name.Contains("2000"));
                if (coordinateEntity == null)
                {
                    XtraMessageBox.Show(this, "所选区域超出推荐边界范围，请手动选择或导入投影文件！", "提示");
                    return;
                }
                //需要在主线程中操作
                BeginInvoke(new Action(() =>
                {
                    // Setting the datum first auto-selects its first system, since isInitNull is
                    // true outside InitControls; the next line then replaces it with the matched
                    // system.
                    lookUpEditDatum.EditValue = coordinateEntity.datum_cn_name;
                    lookUpEditCoordinateSystem.EditValue = coordinateEntity.en_name;
                    VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
                }));
            }
            catch
            { }
            finally
            {
            }
        }

        private void picEditRecommend_Click(object sender, EventArgs e)
        {
            // Arms a one-shot pick on the globe whose hit result is delivered to GetPointLoc.
            VelviVio.Instance.MainForm.GlobeControl.SetAction(EnumMouseAction.GetNormalHitLoc, GetPointLoc, "", null, false);
        }

        private void picEditUsePrjCoord_Click(object sender, EventArgs e)
        {
            // Hands the workspace coordinate data to subscribers as the sender; this control does
            // not reload itself here, so a subscriber is expected to call InitControls.
            ReInitControl?.Invoke(VelviVio.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo.ToSQLCoordinateData(), new EventArgs());
        }

        private void pictureEditImportPrj_EditValueChanged(object sender, EventArgs e)
        {
        }
    }
}
