/*
 * Fits a four-parameter planar or seven-parameter spatial transform from user-entered control
 * points that pair WGS84 longitude and latitude with local CAD coordinates. The load handler sets
 * the target projection string (prjInfo) from either a WKT object or a coordinate entity and
 * builds a DataTable whose column layout depends on the parameter type. The add, delete, import
 * and export handlers edit that table, and the format combo box rewrites its angle columns between
 * decimal and degree-minute-second text. The calculate button reads the table by column position,
 * fills the forward and inverse parameters in the public transParam and writes residuals back into
 * the last column. Closing decides whether transParam keeps those results or is reset.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DalnoLin.BasePlugin.Forms;
using GarneVex.CommonTools.Xml;
using DalnoLin.Controls.FormBase;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 参数计算窗体类
    /// </summary>
    public partial class FrmParamCalculate : XtraFormBase
    {
        #region ------------------参数

        /// <summary>
        /// 当前经纬度格式索引
        /// </summary>
        private int curLatLonFormat;

        /// <summary>
        /// 目标坐标系
        /// </summary>
        public EllipsoidTransParam transParam = null;

        /// <summary>
        /// WKT字符串
        /// </summary>
        WKTstring wktString { get; set; }

        /// <summary>
        /// Set only by the second constructor; when not null, the load handler takes the projection
        /// from its Proj4 string instead of a WKT.
        /// </summary>
        CoordinateEntity coordinateEntity = null;

        /// <summary>
        /// 全局控制点表格数据
        /// </summary>
        DataTable ctrlPointsData = null;

        /// <summary>
        /// 坐标
        /// </summary>
        CtrlPointInfos pointInfos = null;

        /// <summary>
        /// 是否计算四参数
        /// </summary>
        bool isCalcFourParam = false;

        /// <summary>
        /// 是否计算七参数
        /// </summary>
        bool isCalcSevenParam = false;

        /// <summary>
        /// 经纬度格式
        /// </summary>
        string coordFormat = string.Empty;

        /// <summary>
        /// 是否执行完成窗体加载初始化
        /// </summary>
        bool isLoaded = false;

        /// <summary>
        /// 是否执行了应用操作
        /// </summary>
        bool isApply = false;

        /// <summary>
        /// 坐标系WKT字符串
        /// </summary>
        string prjInfo = string.Empty;

        /// <summary>
        /// WGS84坐标系WKT字符串
        /// </summary>
        string prjWGS84 = string.Empty;

        /// <summary>
        /// 参数类型
        /// </summary>
        EllipsoidTransParamType paraType = EllipsoidTransParamType.Empty;

        #endregion

        #region ------------------构造函数

        /// <summary>
        /// 构造函数，初始化WKT字符串
        /// </summary>
        /// <param name="wktStr"></param>
        public FrmParamCalculate(WKTstring wktStr, EllipsoidTransParamType paraType = EllipsoidTransParamType.FourParam)
        {
            // Both constructors follow the same steps and differ only in which source of
            // projection data they store, so exactly one of wktString and coordinateEntity is
            // non-null.
            InitializeComponent();

            // 初始化皮肤
            this.LookAndFeel.UseDefaultLookAndFeel = true;
            this.wktString = wktStr;
            this.paraType = paraType;

            // transParam is the form's result. Callers read it after the dialog closes, and it is
            // replaced with a fresh instance on close if the user declines to apply.
            transParam = new EllipsoidTransParam(paraType);
            transParam.Enabled = 1;
        }

        /// <summary>
        /// 构造函数，初始化坐标系实体
        /// </summary>
        /// <param name="coordinateEntity"></param>
        public FrmParamCalculate(CoordinateEntity coordinateEntity, EllipsoidTransParamType paraType = EllipsoidTransParamType.FourParam)
        {
            // The controls must exist before the load handler runs, because it fills the read-only
            // text boxes and the grid.
            InitializeComponent();

            // 初始化皮肤
            this.LookAndFeel.UseDefaultLookAndFeel = true;
            this.coordinateEntity = coordinateEntity;
            this.paraType = paraType;

            // Same initial state as the WKT constructor. Enabled is set only here, not on the
            // replacement created in the FormClosing handler.
            transParam = new EllipsoidTransParam(paraType);
            transParam.Enabled = 1;
        }

        #endregion

        #region ------------------事件

        /// <summary>
        /// 窗体加载时，设置目标坐标系和数据表格
        /// 添加为数据表设置数据源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmParamCalculate_Load(object sender, EventArgs e)
        {
            // Cleared on each load so the closing prompt depends only on actions in this session.
            isApply = false;
            // This fires SelectedIndexChanged, but the handler returns early because isLoaded is
            // still false, so no rows are converted. coordFormat stays empty, and the calculations
            // treat anything other than degree-minute-second as decimal.
            cbxLatLonFormat.SelectedIndex = 1;
            this.ctrlPointsData = new DataTable();
            // Must match the index set above, or the first real switch to decimal would be skipped
            // or wrongly run a conversion.
            this.curLatLonFormat = 1;
            txtTargetCoord.Text = "WGS84";

            // The WKT branch stores the WKT text as the projection. Both branches use the WGS84
            // code for the seven-parameter geocentric step.
            if (wktString != null)
            {
                this.prjInfo = wktString.WKT;
                this.prjWGS84 = "EPSG:4326";
                txtCentralMeridian.Text = wktString.Meridian;
                txtFalseEast.Text = wktString.Easting;
                txtFalseNorth.Text = wktString.Northing;
                txtCoordinate.Text = wktString.PROJCS;
                txtSpheroid.Text = wktString.DATUM;
            }

            // If both sources were set, this branch would overwrite the WKT values, because it
            // runs second.
            if (coordinateEntity != null)
            {
                this.prjInfo = coordinateEntity.toCoordinateInfo().Project.Proj4.Proj4Str;
                this.prjWGS84 = "EPSG:4326";
                txtCentralMeridian.Text = coordinateEntity.meridian.ToString();
                txtFalseEast.Text = coordinateEntity.false_east.ToString();
                txtFalseNorth.Text = coordinateEntity.false_north.ToString();
                // An empty Chinese name is shown as a fixed placeholder label, not as blank.
                txtCoordinate.Text = string.IsNullOrEmpty(coordinateEntity.cn_name) ? "自定义" : coordinateEntity.cn_name;
                txtSpheroid.Text = coordinateEntity.datum_cn_name;
            }

            isCalcFourParam = paraType == EllipsoidTransParamType.FourParam;
            isCalcSevenParam = paraType == EllipsoidTransParamType.SevenParam;

            // Column positions are the contract for every other handler. Four-parameter rows use 0
            // number, 1 and 2 angles, 3 and 4 CAD values, 5 residual. Seven-parameter rows use 0
            // number, 1 and 2 angles, 3 height, 4 and 5 CAD values, 6 Z, 7 residual. With any
            // other type the table has no columns and the add button adds nothing.
            if (isCalcFourParam)
            {
                ctrlPointsData.Columns.Add("点号");
                ctrlPointsData.Columns.Add("经度(WGS84)");
                ctrlPointsData.Columns.Add("纬度(WGS84)");
                ctrlPointsData.Columns.Add("CAD-X(高斯-Y 东)");
                ctrlPointsData.Columns.Add("CAD-Y(高斯-X 北)");
                ctrlPointsData.Columns.Add("残差");
            }
            else if (isCalcSevenParam)
            {
                ctrlPointsData.Columns.Add("点号");
                ctrlPointsData.Columns.Add("经度(WGS84)");
                ctrlPointsData.Columns.Add("纬度(WGS84)");
                ctrlPointsData.Columns.Add("高程");
                ctrlPointsData.Columns.Add("CAD-X(高斯-Y 东)");
                ctrlPointsData.Columns.Add("CAD-Y(高斯-X 北)");
                ctrlPointsData.Columns.Add("Z(工程坐标)");
                ctrlPointsData.Columns.Add("残差");
            }

            // Binding the same table again in later handlers keeps the grid showing the edited
            // rows.
            gridControl1.DataSource = ctrlPointsData;
            gridView1.BestFitColumns();
            // From here on, combo box changes convert the grid contents.
            isLoaded = true;
        }

        #region 转换计算
        /// <summary>
        /// 计算四参数
        /// </summary>
        private void CalculateFourParam()
        {
            // Two point pairs are the minimum accepted for the four-parameter fit.
            int dataCount = ctrlPointsData.Rows.Count;
            if (dataCount < 2)
            {
                XtraMessageBox.Show("控制点个数不能少于2个！", "提示");
                return;
            }

            GSOPoint2d[] controlPoints = new GSOPoint2d[dataCount];
            GSOPoint2d[] controlSourceCAD = new GSOPoint2d[dataCount];
            // Each row is validated in order. The first bad value shows a message and returns
            // before transParam or the list box is touched, so earlier results stay in place.
            for (int i = 0; i < dataCount; i++)
            {
                double dLat = 0.0, dLon = 0.0;
                // In degree-minute-second mode, a value that fails to parse becomes 0 without any
                // message, unlike the decimal branch below.
                if (coordFormat == "度分秒")
                {
                    DMStoDecimal(ctrlPointsData.Rows[i][1].ToString(), out dLat);
                    DMStoDecimal(ctrlPointsData.Rows[i][2].ToString(), out dLon);
                }
                else
                {
                    if (!double.TryParse(ctrlPointsData.Rows[i][1].ToString(), out dLat))
                    {
                        XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据经度值[" + ctrlPointsData.Rows[i][1].ToString() + "]异常，请检查数据！", "提示");
                        return;
                    }

                    if (!double.TryParse(ctrlPointsData.Rows[i][2].ToString(), out dLon))
                    {
                        XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据纬度值[" + ctrlPointsData.Rows[i][2].ToString() + "]异常，请检查数据！", "提示");
                        return;
                    }
                }

                double dCADX = 0.0, dCADY = 0.0;
                if (!double.TryParse(ctrlPointsData.Rows[i][3].ToString(), out dCADX))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据CAD-X值[" + ctrlPointsData.Rows[i][3].ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                if (!double.TryParse(ctrlPointsData.Rows[i][4].ToString(), out dCADY))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据CAD-Y值[" + ctrlPointsData.Rows[i][4].ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                GSOPoint3d controlPtProjected = new GSOPoint3d();
                // The angles in columns 1 and 2 are passed as the first and second point
                // coordinates with height 0, and projected through prjInfo. The fit then works on
                // two sets of planar points.
                GSOGeoTransform.GeodeticToProjected(new GSOPoint3d(dLat, dLon, 0), prjInfo, out controlPtProjected);

                controlPoints[i] = new GSOPoint2d(controlPtProjected.X, controlPtProjected.Y);
                controlSourceCAD[i] = new GSOPoint2d(dCADX, dCADY);
            }

            double positiveFourParamRotation = 0.0, positiveFourParamScale = 0.0,
                    positiveFourParamDeltaX = 0.0, positiveFourParamDeltaY = 0.0;
            double redcutionFourParamRotation = 0.0, redcutionFourParamScale = 0.0,
                    redcutionFourParamDeltaX = 0.0, redcutionFourParamDeltaY = 0.0;

            // Forward parameters map CAD points onto the projected control points. The next call
            // swaps the arrays to get the inverse mapping from projected points back to CAD.
            GSOGeoTransform.Calculate4Parameters(controlSourceCAD, controlPoints,
                out positiveFourParamRotation, out positiveFourParamScale, out positiveFourParamDeltaX, out positiveFourParamDeltaY);

            GSOGeoTransform.Calculate4Parameters(controlPoints, controlSourceCAD,
                out redcutionFourParamRotation, out redcutionFourParamScale, out redcutionFourParamDeltaX, out redcutionFourParamDeltaY);

            string strPiositive = "四参数  x偏移：{0}，y偏移：{1}，旋转：{2}，缩放：{3}";
            // Offsets are shown to 4 decimal places, while rotation and scale get 6, since they
            // are much smaller quantities.
            strPiositive = string.Format(strPiositive, Math.Round(positiveFourParamDeltaX, 4),
                                          Math.Round(positiveFourParamDeltaY, 4),
                                          Math.Round(positiveFourParamRotation, 6),
                                          Math.Round(positiveFourParamScale, 6));

            string strReduction = "逆四参数  x偏移：{0}，y偏移：{1}，旋转：{2}，缩放：{3}";
            strReduction = string.Format(strReduction, Math.Round(redcutionFourParamDeltaX, 4),
                                          Math.Round(redcutionFourParamDeltaY, 4),
                                          Math.Round(redcutionFourParamRotation, 6),
                                          Math.Round(redcutionFourParamScale, 6));

            // The list box is cleared only after every row parsed, so it always shows the latest
            // successful fit. Its item count later drives the closing prompt.
            lbxParamInfos.Items.Clear();
            lbxParamInfos.Items.Add(strPiositive);
            lbxParamInfos.Items.Add(strReduction);

            // Both directions are kept on the result object, so the caller can transform either
            // way without fitting again.
            transParam.Param4 = new CLS_Four_Para(positiveFourParamDeltaX, positiveFourParamDeltaY, positiveFourParamRotation, positiveFourParamScale);
            transParam.InverseParam4 = new CLS_Four_Para(redcutionFourParamDeltaX, redcutionFourParamDeltaY, redcutionFourParamRotation, redcutionFourParamScale);
            // Residuals use the inverse parameters. Each projected control point is mapped back to
            // CAD and subtracted from the entered CAD value, and the result is written as "dx,dy"
            // into column 5. For example, entered 100.0 and mapped 99.9 gives 0.1 for that axis.
            for (int i = 0; i < dataCount; ++i)
            {
                GSOPoint2d controlSource = controlPoints[i];
                GSOPoint2d pSourceControlPntRedection = new GSOPoint2d();
                GSOGeoTransform.TransformBy4Parameters(controlSource, out pSourceControlPntRedection, redcutionFourParamDeltaX,
                                                            redcutionFourParamDeltaY, redcutionFourParamRotation, redcutionFourParamScale);
                double offX1 = controlSourceCAD[i].X - pSourceControlPntRedection.X;
                double offY1 = controlSourceCAD[i].Y - pSourceControlPntRedection.Y;
                ctrlPointsData.Rows[i][5] = Math.Round(offX1, 4).ToString() + ',' + Math.Round(offY1, 4).ToString();
            }
        }

        /// <summary>
        /// 度分秒格式转换成数值格式
        /// </summary>
        /// <param name="dms">角度（° ′ ″ ）</param>
        /// <returns>解析形式:</returns>
        private void DMStoDecimal(string dms, out double result)
        {
            // Defaults to 0 so every input that fails to parse returns 0 rather than an error.
            result = 0.0;
            // Only one part (plain decimal) or exactly three parts (degrees, minutes, seconds) are
            // handled. A two-part value such as "30:15" keeps the result at 0.
            string[] dmsStr = dms.Split(':');
            //只有小数的情况
            if (dmsStr.Length == 1)
            {
                // E and N suffixes are stripped before parsing. Other letters make TryParse fail
                // and leave 0.
                string deccStr = dms.Replace("E", "").Replace("N", "");
                double.TryParse(deccStr, out result);
            }
            else if (dmsStr.Length == 3)
            {
                string decc = dmsStr[2].Replace("E", "").Replace("N", "");
                if (double.TryParse(dmsStr[0], out double d) && double.TryParse(dmsStr[1], out double m) && double.TryParse(decc, out double f))
                {
                    // Example: "30:15:36N" splits into 30, 15 and "36N". Seconds become 36 after
                    // stripping, so 36/3600 + 15/60 + 30 = 30.26.
                    result = f / 3600 + m / 60 + d;
                }
            }
        }

        /// <summary>
        /// 将10进制的数字转换成度分秒格式
        /// </summary>
        /// <param name="lonlatitude">角度（°）</param>
        /// <returns>解析形式: [°: ′: ″]</returns>
        private void DecimaltoDMS(double lonlatitude, out string result)
        {
            int du;
            int fen;
            double miao;
            // Floor is used for the degree and minute parts, so for positive input the remainders
            // are in [0,1) and minutes fall in 0 to 59.
            du = (int)Math.Floor(lonlatitude);             //向下取整函数，下取整
            fen = (int)Math.Floor((lonlatitude - du) * 60);
            miao = ((lonlatitude - du) * 60 - fen) * 60;
            // Example: 30.26 gives 30 degrees, floor(0.26*60 = 15.6) = 15 minutes, and (15.6 - 15)
            // * 60 = about 36 seconds. Seconds are written with 10 decimals, so float error shows
            // up as values such as 35.9999999999. The colon-separated output is the form
            // DMStoDecimal reads back.
            result = du.ToString() + ":" + fen.ToString() + ":" + miao.ToString("f10");
        }

        /// <summary>
        /// 计算七参数
        /// </summary>
        private void CalculateSevenParam()
        {
            // At least four point pairs are required for the seven-parameter fit.
            int dataCount = ctrlPointsData.Rows.Count;
            if (dataCount < 4)
            {
                XtraMessageBox.Show("控制点个数不能少于4个！", "提示");
                return;
            }
            GSOPoint3d[] controlPoints = new GSOPoint3d[dataCount];
            GSOPoint3d[] controlSourceCAD = new GSOPoint3d[dataCount];

            // Validation works as in the four-parameter method. Height comes from column 3, the
            // CAD values from 4 and 5 and Z from 6, and the first bad value aborts with no state
            // change.
            for (int i = 0; i < dataCount; i++)
            {
                double dLat = 0.0, dLon = 0.0;
                if (coordFormat == "度分秒")
                {
                    DMStoDecimal(ctrlPointsData.Rows[i][1].ToString(), out dLat);
                    DMStoDecimal(ctrlPointsData.Rows[i][2].ToString(), out dLon);
                }
                else
                {
                    if (!double.TryParse(ctrlPointsData.Rows[i][1].ToString(), out dLat))
                    {
                        XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据经度值[" + ctrlPointsData.Rows[i][1].ToString() + "]异常，请检查数据！", "提示");
                        return;
                    }

                    if (!double.TryParse(ctrlPointsData.Rows[i][2].ToString(), out dLon))
                    {
                        XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据纬度值[" + ctrlPointsData.Rows[i][2].ToString() + "]异常，请检查数据！", "提示");
                        return;
                    }
                }

                double dHei = 0.0;
                if (!double.TryParse(ctrlPointsData.Rows[i][3].ToString(), out dHei))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据高程值[" + ctrlPointsData.Rows[i][3].ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                double dCADX = 0.0, dCADY = 0.0;
                if (!double.TryParse(ctrlPointsData.Rows[i][4].ToString(), out dCADX))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据CAD-X值[" + ctrlPointsData.Rows[i][4].ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                if (!double.TryParse(ctrlPointsData.Rows[i][5].ToString(), out dCADY))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据CAD-Y值[" + ctrlPointsData.Rows[i][5].ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                double dZ = 0.0;
                if (!double.TryParse(ctrlPointsData.Rows[i][6].ToString(), out dZ))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据Z值[" + ctrlPointsData.Rows[i][6].ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                GSOPoint3d controlPtProjected = new GSOPoint3d();
                // The WGS84 control point, with its entered height, is converted to geocentric X,
                // Y, Z on WGS84 rather than projected.
                GSOGeoTransform.GeodeticToGeocentic(new GSOPoint3d(dLat, dLon, dHei), prjWGS84, out controlPtProjected);

                controlPoints[i] = new GSOPoint3d(controlPtProjected.X, controlPtProjected.Y, controlPtProjected.Z); ;
                controlSourceCAD[i] = new GSOPoint3d(dCADX, dCADY, dZ);

                // The CAD point is read and overwritten in place. It is first unprojected through
                // prjInfo and then made geocentric on prjInfo's own ellipsoid, so the fit finds the
                // shift between the grid's datum and WGS84. Swapping these two calls would feed
                // projected values to the geocentric conversion.
                GSOGeoTransform.ProjectedToGeodetic(controlSourceCAD[i], prjInfo, out controlSourceCAD[i]);
                GSOGeoTransform.GeodeticToGeocentic(controlSourceCAD[i], prjInfo, out controlSourceCAD[i]);
            }

            double positiveSevenParamScale = 0.0, redcutionSevenParamScale = 0.0;

            GSOPoint3d positiveSevenParamRotation, positiveSevenParamDelta;
            GSOPoint3d redcutionSevenParamRotation, redcutionSevenParamDelta;

            // The forward fit maps the converted CAD points onto the WGS84 geocentric points. The
            // swapped call gives the inverse, the same way as in the four-parameter method.
            GSOGeoTransform.Calculate7Parameters(controlSourceCAD, controlPoints, out positiveSevenParamDelta, out positiveSevenParamRotation, out positiveSevenParamScale);
            GSOGeoTransform.Calculate7Parameters(controlPoints, controlSourceCAD, out redcutionSevenParamDelta, out redcutionSevenParamRotation, out redcutionSevenParamScale);

            // Each direction is shown over two list box lines, X and Y terms first and then Z
            // terms with scale, so the list ends up with four items.
            string strPiositive = "七参数：x偏移：{0}，x旋转：{1}，y偏移：{2}，y旋转：{3}";
            strPiositive = string.Format(strPiositive, Math.Round(positiveSevenParamDelta.X, 4),
                                         Math.Round(positiveSevenParamRotation.X, 4),
                                         Math.Round(positiveSevenParamDelta.Y, 4),
                                         Math.Round(positiveSevenParamRotation.Y, 4));
            lbxParamInfos.Items.Clear();
            lbxParamInfos.Items.Add(strPiositive);

            strPiositive = "z偏移：{0}，z旋转：{1}，缩放：{2}\r\n";
            strPiositive = string.Format(strPiositive, Math.Round(positiveSevenParamDelta.Z, 4),
                                          Math.Round(positiveSevenParamRotation.Z, 4),
                                          Math.Round(positiveSevenParamScale, 6));

            lbxParamInfos.Items.Add(strPiositive);

            string strReduction = "逆向七参数：x偏移：{0}，x旋转：{1}，y偏移：{2}，y旋转：{3}";
            strReduction = string.Format(strReduction, Math.Round(redcutionSevenParamDelta.X, 4),
                                          Math.Round(redcutionSevenParamRotation.X, 4),
                                          Math.Round(redcutionSevenParamDelta.Y, 4),
                                          Math.Round(redcutionSevenParamRotation.Y, 4));
            lbxParamInfos.Items.Add(strReduction);

            strReduction = "z偏移：{0}，z旋转：{1}，缩放：{2}";
            strReduction = string.Format(strReduction, Math.Round(redcutionSevenParamDelta.Z, 4),
                                          Math.Round(redcutionSevenParamRotation.Z, 4),
                                          Math.Round(redcutionSevenParamScale, 6));

            lbxParamInfos.Items.Add(strReduction);

            // Assigned only after all rows converted, so a failed run leaves the previous Param7
            // and InverseParam7 in place.
            transParam.Param7 = new CLS_Seven_Para(positiveSevenParamDelta, positiveSevenParamRotation, positiveSevenParamScale);
            transParam.InverseParam7 = new CLS_Seven_Para(redcutionSevenParamDelta, redcutionSevenParamRotation, redcutionSevenParamScale);

            // Residuals are taken in geocentric space. Each WGS84 point is mapped through the
            // inverse parameters and subtracted from the converted CAD point, and the result is
            // written as "dx,dy,dz" into column 7.
            for (int i = 0; i < dataCount; i++)
            {
                GSOPoint3d controlSource = controlPoints[i];
                GSOPoint3d pSourceControlPntRedection = new GSOPoint3d();
                GSOGeoTransform.TransformBy7Parameters(controlSource, out pSourceControlPntRedection, redcutionSevenParamDelta, redcutionSevenParamRotation, redcutionSevenParamScale);
                double offX1 = controlSourceCAD[i].X - pSourceControlPntRedection.X;
                double offY1 = controlSourceCAD[i].Y - pSourceControlPntRedection.Y;
                double offZ1 = controlSourceCAD[i].Z - pSourceControlPntRedection.Z;
                ctrlPointsData.Rows[i][7] = Math.Round(offX1, 4).ToString() + ',' + Math.Round(offY1, 4).ToString() + ',' + Math.Round(offZ1, 4).ToString();
            }
        }
        #endregion

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddContronPnt_Click(object sender, EventArgs e)
        {
            // The new point number is one more than the current row count. After a deletion the
            // number can repeat an existing one, for example rows 1, 2, 3, delete 2, add gives 3
            // again.
            int dataCount = ctrlPointsData.Rows.Count + 1;
            if (isCalcFourParam)
            {
                // Cells are empty strings, so a calculation run before they are filled stops at
                // the first row's parse message.
                ctrlPointsData.Rows.Add(new object[] { dataCount, "", "", "", "", "" });
            }
            else if (isCalcSevenParam)
            {
                ctrlPointsData.Rows.Add(new object[] { dataCount, "", "", "", "", "", "", "" });
            }

            gridControl1.DataSource = ctrlPointsData;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteChoose_Click(object sender, EventArgs e)
        {
            // Does nothing when no row has focus. Point numbers of the other rows are not
            // renumbered.
            DataRow dataRow = gridView1.GetFocusedDataRow();
            if (dataRow == null)
                return;
            ctrlPointsData.Rows.Remove(dataRow);
            gridControl1.DataSource = ctrlPointsData;
        }

        /// <summary>
        /// 删除所有记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // Clears the rows but keeps the columns, so the table layout for the current parameter
            // type remains.
            ctrlPointsData.Rows.Clear();
            gridControl1.DataSource = ctrlPointsData;
        }

        /// <summary>
        /// 开始计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            // Only one fit runs, chosen by the type fixed at load. The grid is rebound afterwards
            // so the residual column shows the values just written.
            if (isCalcFourParam)
            {
                CalculateFourParam();
            }
            else if (isCalcSevenParam)
            {
                CalculateSevenParam();
            }

            gridControl1.DataSource = ctrlPointsData;
            gridView1.BestFitColumns();
        }

        /// <summary>
        /// 导入坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            // Reads a ".coord" file as XML into CtrlPointInfos, the same format the export handler
            // writes.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "*.coord|*.coord";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                pointInfos = XmlHelper.ReadXml<CtrlPointInfos>(ofd.FileName);
                if (pointInfos == null) { MessageBox.Show("坐标文件解析失败！"); }
                else
                {
                    // The stored format label is matched against both the Chinese and the English
                    // name for degree-minute-second. Any other value is treated as decimal.
                    bool isDMS = pointInfos.LatLonFormat == "度分秒" || pointInfos.LatLonFormat == "DMS";
                    // Set before the table is cleared, so the format handler converts the old
                    // rows, which are then discarded. Its real effect is to set coordFormat and
                    // curLatLonFormat to the file's format.
                    cbxLatLonFormat.SelectedIndex = isDMS == true ? 0 : 1;
                    ctrlPointsData.Clear();
                    if (isCalcFourParam)
                    {
                        // Each entry must have exactly four comma-separated fields. On the first
                        // bad entry the loop returns, leaving the rows added before it in the
                        // table and the grid not refit.
                        for (int i = 0; i < pointInfos.CoordInfos.Count; i++)
                        {
                            var coordData = pointInfos.CoordInfos[i].Split(',');
                            if (coordData.Length != 4)
                            {
                                MessageBox.Show("坐标文件不是4参数据！");
                                return;
                            }
                            ctrlPointsData.Rows.Add(new object[] { (i + 1), coordData[0], coordData[1], coordData[2], coordData[3], "" });
                        }
                    }
                    else if (isCalcSevenParam)
                    {
                        for (int i = 0; i < pointInfos.CoordInfos.Count; i++)
                        {
                            var coordData = pointInfos.CoordInfos[i].Split(',');

                            // Six fields fill height and Z directly. Four fields are also
                            // accepted, with height and Z set to 0, so a four-parameter file can
                            // seed a seven-parameter table.
                            if (coordData.Length == 6)
                                ctrlPointsData.Rows.Add(new object[] { (i + 1), coordData[0], coordData[1], coordData[2], coordData[3], coordData[4], coordData[5], "" });
                            else if (coordData.Length == 4)
                                ctrlPointsData.Rows.Add(new object[] { (i + 1), coordData[0], coordData[1], 0, coordData[2], coordData[3], 0, "" });
                            else
                            {
                                MessageBox.Show("坐标文件不是7参数据！");
                                return;
                            }
                        }
                    }

                    // Values are stored as text in the file's format, ready for the calculate step
                    // to parse with the matching coordFormat.
                    gridControl1.DataSource = ctrlPointsData;
                    gridView1.BestFitColumns();
                }
            }
        }

        /// <summary>
        /// 经纬格式切换动态计算窗体正文内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxLatLonFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the change fired while the load handler sets the initial index.
            if (!isLoaded)
                return;
            // Setting the same index again converts nothing, so values already in a format are
            // never converted twice.
            if (cbxLatLonFormat.SelectedIndex == curLatLonFormat)
                return;

            if (cbxLatLonFormat.SelectedIndex == 0)
            {
                curLatLonFormat = cbxLatLonFormat.SelectedIndex;
                this.coordFormat = "度分秒";
                string result = string.Empty;
                foreach (DataRow dataRow in ctrlPointsData.Rows)
                {
                    // Only values that parse as decimal are rewritten, so cells that are empty or
                    // already in DMS stay as they are.
                    if (double.TryParse(dataRow[1].ToString(), out double lat))
                    {
                        DecimaltoDMS(lat, out result);
                        dataRow[1] = result;
                    }

                    if (double.TryParse(dataRow[2].ToString(), out double lon))
                    {
                        DecimaltoDMS(double.Parse(dataRow[2].ToString()), out result);
                        dataRow[2] = result;
                    }
                }
            }
            else
            {
                // In this direction every cell is rewritten with DMStoDecimal's result. An empty
                // or unreadable cell therefore becomes 0.
                this.coordFormat = "小数";
                curLatLonFormat = cbxLatLonFormat.SelectedIndex;
                double result = 0.0;
                foreach (DataRow dataRow in ctrlPointsData.Rows)
                {
                    DMStoDecimal(dataRow[1].ToString(), out result);
                    dataRow[1] = result;

                    DMStoDecimal(dataRow[2].ToString(), out result);
                    dataRow[2] = result;
                }
            }
            gridControl1.DataSource = ctrlPointsData;
            gridView1.BestFitColumns();
        }

        /// <summary>
        /// 导出坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportPnt_Click(object sender, EventArgs e)
        {
            // Rows are not required, so an empty table still produces a file with no coordinates.
            if (ctrlPointsData.Rows.Count < 0)
                return;
            pointInfos = new CtrlPointInfos();
            pointInfos.CoordInfos = new List<string>();
            // The combo box text is saved as the format label, which the import handler checks
            // against.
            pointInfos.LatLonFormat = cbxLatLonFormat.SelectedItem.ToString();
            // Four-parameter rows write columns 1 to 4, and seven-parameter rows write columns 1
            // to 6. Point numbers and residuals are not saved, and import numbers the rows again.
            if (isCalcFourParam)
            {
                foreach (DataRow row in ctrlPointsData.Rows)
                {
                    string strCoord = row[1].ToString() + "," + row[2].ToString() + "," + row[3].ToString() + "," + row[4].ToString();
                    pointInfos.CoordInfos.Add(strCoord);
                }
            }
            else if (isCalcSevenParam)
            {
                foreach (DataRow row in ctrlPointsData.Rows)
                {
                    string strCoord = row[1].ToString() + "," + row[2].ToString() + "," + row[3].ToString() + "," + row[4].ToString() + "," + row[5].ToString() + "," + row[6].ToString();
                    pointInfos.CoordInfos.Add(strCoord);

                }
            }
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "*.coord|*.coord";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Any error while writing or serializing is swallowed, and the handler returns
                    // with no message.
                    using (StreamWriter sw = new StreamWriter(sfd.FileName))
                    {
                        XmlSerializer xf = new XmlSerializer(typeof(CtrlPointInfos));
                        xf.Serialize(sw, pointInfos);
                    }
                }
                catch (Exception) { return; }
            }
        }

        /// <summary>
        /// isApply is set before Close so the FormClosing handler skips its prompt and transParam
        /// keeps the computed values.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            isApply = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FrmParamCalculate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only after at least one successful calculation has filled the
            // list box and the form is closing without apply, for example through the title bar
            // button.
            if (this.lbxParamInfos.Items.Count != 0 && !isApply)
            {
                if (XtraMessageBox.Show("是否应用计算结果", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    // Declining replaces the result with a new parameter object of the same type,
                    // so the caller does not receive the computed parameters.
                    transParam = new EllipsoidTransParam(paraType);
                }
                else
                {
                    // Accepting has the same effect as the apply button: the computed transParam
                    // is kept and the dialog reports OK.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        #endregion
    }
}
