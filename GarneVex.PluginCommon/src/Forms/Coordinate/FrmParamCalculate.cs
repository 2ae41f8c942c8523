/*
 * Fits four-parameter or seven-parameter transformation parameters between WGS84
 * longitude/latitude control points and the grid coordinates of a source projection, and shows the
 * forward and inverse results. Load fills the read-only source fields from the given WKTstring or
 * CoordinateInfo and builds the control point table for the chosen parameter type. The user fills
 * that table by adding rows, importing an XML .coord file or typing, and the lat/lon format combo
 * rewrites its longitude and latitude cells between d:m:s text and decimals. The start button runs
 * the matching calculator, which parses every row, converts the points, stores both parameter sets
 * in the public transParam and writes a residual per row. Closing keeps transParam after Apply or
 * a confirmation, and otherwise replaces it with a new instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;

using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.CommonTools.Xml;

using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Data;
using DalnoLin.Utility;
using GarneVex.Controls.FormBase;
using System.Xml.Serialization;

namespace GarneVex.PluginCommon.Forms.Coordinate
{
    /// <summary>
    /// Callers read the public transParam after the dialog closes; DialogResult is OK after Apply
    /// or after confirming the prompt shown on close.
    /// </summary>
    public class FrmParamCalculate : XtraFormBase
    {
        /// <summary>
        /// Index of the combo item the grid's lon/lat cells are currently written in: 0 is 度分秒 and
        /// 1 is 小数, following the combo's Items order.
        /// </summary>
        private int curLatLonFormat = 1;
        /// <summary>
        /// Source projection from the first constructor; it stays null when the CoordinateInfo
        /// constructor is used.
        /// </summary>
        private WKTstring wktString { get; set; }
        /// <summary>
        /// 用于返回的椭球参数
        /// </summary>
        public EllipsoidTransParam transParam = null;
        /// <summary>
        /// Source projection from the second constructor; Load reads it after wktString, so its
        /// values win if both are set.
        /// </summary>
        private CoordinateInfo coordinateInfo = null;
        /// <summary>
        /// Table bound to the grid, with columns built in Load; both calculators, import and export
        /// read cells by column index, so inserting or reordering columns shifts every index.
        /// </summary>
        private DataTable ctrlPointsData = null;
        /// <summary>
        /// Rebuilt on every import and export; nothing else reads it.
        /// </summary>
        private CtrlPointInfos pointInfos = null;
        /// <summary>
        /// Set from paraType in Load, and at most one of the two flags is true; if neither is true,
        /// no columns are added and the add, import and calculate handlers do nothing.
        /// </summary>
        private bool isCalcFourParam = false;
        private bool isCalcSevenParam = false;
        /// <summary>
        /// Only the exact value "度分秒" makes the calculators parse lon/lat with DMStoDecimal; any
        /// other value, including the initial empty string, uses double.TryParse.
        /// </summary>
        private string coordFormat = string.Empty;
        /// <summary>
        /// Guards the format handler during Load, where SelectedIndex is set before ctrlPointsData
        /// exists.
        /// </summary>
        private bool isLoaded = false;
        /// <summary>
        /// Set by Apply so that FormClosing skips its confirmation prompt.
        /// </summary>
        private bool isApply = false;

        /// <summary>
        /// Projection definition passed to GeoTransform: WKT text from wktString or a Proj4 string
        /// from coordinateInfo.
        /// </summary>
        private string prjInfo = string.Empty;
        /// <summary>
        /// Definition used to turn WGS84 lon/lat/height into geocentric XYZ in the seven-parameter
        /// fit; it is set only when a source projection is present.
        /// </summary>
        private string prjWGS84 = string.Empty;

        /// <summary>
        /// Fixed at construction; it decides the table layout, which calculator runs and the type
        /// of the new EllipsoidTransParam created on discard.
        /// </summary>
        private EllipsoidTransParamType paraType;

        public FrmParamCalculate(WKTstring wktStr, EllipsoidTransParamType paraType = EllipsoidTransParamType.FourParam)
        {
            InitializeComponent();
            this.LookAndFeel.UseDefaultLookAndFeel = true;

            wktString = wktStr;
            this.paraType = paraType;
            // transParam exists from construction with Enabled = 1, so a caller that reads it
            // without any calculation still gets an object of the requested type.
            transParam = new EllipsoidTransParam(paraType);
            transParam.Enabled = 1;
            //设置主面板树菜单不可用
            ControlRibbonTreeEnable = false;
        }

        public FrmParamCalculate(CoordinateInfo _coordinateInfo, EllipsoidTransParamType paraType = EllipsoidTransParamType.FourParam)
        {
            InitializeComponent();
            this.LookAndFeel.UseDefaultLookAndFeel = true;

            // Leaves wktString null, so Load takes the CoordinateInfo branch.
            coordinateInfo = _coordinateInfo;
            this.paraType = paraType;
            transParam = new EllipsoidTransParam(paraType);
            transParam.Enabled = 1;
            //设置主面板树菜单不可用
            ControlRibbonTreeEnable = false;
        }

        /// <summary>
        /// Order matters: the format combo is set before the table exists, which is why isLoaded is
        /// only raised at the end.
        /// </summary>
        private void FrmParamCalculate_Load(object sender, EventArgs e)
        {
            isApply = false;

            // Index 1 (小数) raises SelectedIndexChanged, which returns at once because isLoaded is
            // still false; coordFormat stays empty, so decimal parsing is used.
            this.cbxLatLonFormat.SelectedIndex = 1;
            ctrlPointsData = new DataTable();
            //初始化本地表格数据
            curLatLonFormat = 1;

            txtTargetCoord.Text = "WGS84";
            if (wktString != null)
            {
                prjInfo = wktString.WKT;
                // The target system shown is WGS84 whichever source is given.
                prjWGS84 = "EPSG:4326";

                txtCentralMeridian.Text = wktString.Meridian;
                txtFalseEast.Text = wktString.Easting;
                txtFalseNorth.Text = wktString.Northing;
                txtCoordinate.Text = wktString.PROJCS;
                txtSpheroid.Text = wktString.DATUM;
            }

            if (coordinateInfo != null && coordinateInfo.Project != null)
            {
                // For CoordinateInfo the Proj4 string is passed to GeoTransform instead of WKT
                // text.
                prjInfo = coordinateInfo.Project.Proj4.Proj4Str;
                prjWGS84 = "EPSG:4326";

                txtCentralMeridian.Text = coordinateInfo.Project.Proj4.Meridian.ToString();
                txtFalseEast.Text = coordinateInfo.Project.Proj4.Easting.ToString();
                txtFalseNorth.Text = coordinateInfo.Project.Proj4.Northing.ToString();
                // A null ToSQLCoordinateData result or an empty cn_name both show "自定义".
                txtCoordinate.Text = string.IsNullOrEmpty(coordinateInfo.ToSQLCoordinateData()?.cn_name) ?
                    "自定义" : coordinateInfo.ToSQLCoordinateData().cn_name;
                txtSpheroid.Text = coordinateInfo.ToSQLCoordinateData()?.datum_cn_name;
            }

            // Any other paraType leaves both flags false.
            isCalcFourParam = paraType == EllipsoidTransParamType.FourParam;
            isCalcSevenParam = paraType == EllipsoidTransParamType.SevenParam;

            if (isCalcFourParam)
            {
                // Four-parameter layout by index: 0 number, 1 lon, 2 lat, 3 east, 4 north, 5
                // residual.
                ctrlPointsData.Columns.Add("点号");
                ctrlPointsData.Columns.Add("经度(WGS84)");
                ctrlPointsData.Columns.Add("纬度(WGS84)");
                ctrlPointsData.Columns.Add("CAD-X(高斯-Y 东)");
                ctrlPointsData.Columns.Add("CAD-Y(高斯-X 北)");
                ctrlPointsData.Columns.Add("残差");

            }
            else if (isCalcSevenParam)
            {
                // Seven-parameter layout by index: 0 number, 1 lon, 2 lat, 3 height, 4 east, 5
                // north, 6 Z, 7 residual.
                ctrlPointsData.Columns.Add("点号");
                ctrlPointsData.Columns.Add("经度(WGS84)");
                ctrlPointsData.Columns.Add("纬度(WGS84)");
                ctrlPointsData.Columns.Add("高程");
                ctrlPointsData.Columns.Add("CAD-X(高斯-Y 东)");
                ctrlPointsData.Columns.Add("CAD-Y(高斯-X 北)");
                ctrlPointsData.Columns.Add("Z(工程坐标)");
                ctrlPointsData.Columns.Add("残差");
            }

            this.gridControl1.DataSource = ctrlPointsData;
            this.gridView1.BestFitColumns();

            isLoaded = true;
        }

        /// <summary>
        /// 计算四参数
        /// </summary>
        private void CalculateFourParam()
        {
            int nPnts = ctrlPointsData.Rows.Count;
            // A plane similarity transform has four unknowns and each point gives two equations,
            // so two points are the minimum accepted.
            if (nPnts < 2)
            {
                XtraMessageBox.Show("控制点个数不能少于2个！", "提示");
                return;
            }
            Point2d[] srcPts = new Point2d[nPnts];
            Point2d[] tarPts = new Point2d[nPnts];

            for (int i = 0; i < nPnts; i++)
            {
                double lon = 0;
                double lat = 0;
                // The DMS branch shows no message; a cell DMStoDecimal cannot parse becomes 0.
                if (coordFormat == "度分秒")
                {
                    DMStoDecimal(ctrlPointsData.Rows[i][1].ToString(), out lon);
                    DMStoDecimal(ctrlPointsData.Rows[i][2].ToString(), out lat);
                }
                else
                {
                    string sLon = ctrlPointsData.Rows[i][1]?.ToString();
                    // The first cell that fails to parse shows its 1-based row number and stops
                    // the method before transParam or any residual is touched.
                    if (!double.TryParse(sLon, out lon))
                    {
                        XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据经度值["
                            + ctrlPointsData.Rows[i][1]?.ToString() + "]异常，请检查数据！", "提示");
                        return;
                    }
                    string sLat = ctrlPointsData.Rows[i][2]?.ToString();
                    if (!double.TryParse(sLat, out lat))
                    {
                        XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据纬度值["
                            + ctrlPointsData.Rows[i][2]?.ToString() + "]异常，请检查数据！", "提示");
                        return;
                    }
                }


                double caddx = 0;
                // Column 3 holds the grid easting and column 4 the northing.
                string sCaddx = ctrlPointsData.Rows[i][3]?.ToString();
                if (!double.TryParse(sCaddx, out caddx))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据CAD-X值["
                        + ctrlPointsData.Rows[i][3]?.ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                double caddy = 0;
                string sCaddy = ctrlPointsData.Rows[i][4]?.ToString();
                if (!double.TryParse(sCaddy, out caddy))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据CAD-Y值["
                        + ctrlPointsData.Rows[i][4]?.ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                Point3d tmpPt = new Point3d();
                // Projects the WGS84 point with prjInfo at height 0, so srcPts and tarPts lie in
                // the same projected plane.
                GeoTransform.GeodeticToProjected(new GeoPoint(lon, lat, 0), prjInfo, ref tmpPt);
                srcPts[i] = new Point2d(tmpPt.X, tmpPt.Y);

                tarPts[i] = new Point2d(caddx, caddy);
            }

            double rotate = 0;
            double scale = 0;
            double offsetX = 0;
            double offsetY = 0;
            double crotate = 0;
            double cscale = 0;
            double coffsetX = 0;
            double coffsetY = 0;
            //计算参数
            GeoTransform.Calculate4Parameters(tarPts, srcPts, ref rotate, ref scale, ref offsetX, ref offsetY);
            // The fit above passes (tarPts, srcPts) and becomes Param4; this one passes the arrays
            // swapped and becomes InverseParam4, so argument order alone tells the two results
            // apart.
            GeoTransform.Calculate4Parameters(srcPts, tarPts, ref crotate, ref cscale, ref coffsetX, ref coffsetY);

            // Offsets are rounded to 4 decimals and rotation and scale to 6, but only for display;
            // transParam keeps the unrounded values.
            string info = "四参数  x偏移：{0}，y偏移：{1}，旋转：{2}，缩放：{3}";
            info = string.Format(info, Math.Round(offsetX, 4),
                Math.Round(offsetY, 4), Math.Round(rotate, 6), Math.Round(scale, 6));
            string cInfo = "逆四参数  x偏移：{0}，y偏移：{1}，旋转：{2}，缩放：{3}";
            cInfo = string.Format(cInfo, Math.Round(coffsetX, 4),
                Math.Round(coffsetY, 4), Math.Round(crotate, 6), Math.Round(cscale, 6));
            // Clearing keeps only the latest result in the list, and FormClosing uses a non-empty
            // list as the sign that a result exists.
            lbxParamInfos.Items.Clear();
            lbxParamInfos.Items.Add(info);
            lbxParamInfos.Items.Add(cInfo);

            transParam.Param4 = new CLS_Four_Para(offsetX, offsetY, rotate, scale);
            transParam.InverseParam4 = new CLS_Four_Para(coffsetX, coffsetY, crotate, cscale);
            //计算改正数
            for (int i = 0; i < nPnts; i++)
            {
                Point2d src = srcPts[i];
                Point2d out1 = new Point2d();
                // The residual applies the swapped (c-prefixed) parameters to srcPts and subtracts
                // the result from the entered grid values; for example tarPts (500100.0,
                // 3000200.0) and transformed (500099.9876, 3000200.0123) give "0.0124,-0.0123".
                GeoTransform.TransformBy4Parameters(src, ref out1, crotate, cscale, coffsetX, coffsetY);

                double dx = tarPts[i].X - out1.X;
                double dy = tarPts[i].Y - out1.Y;
                ctrlPointsData.Rows[i][5] = Math.Round(dx, 4).ToString() + "," + Math.Round(dy, 4).ToString();
            }
        }

        /// <summary>
        /// Accepts a plain number or "d:m:s", with E or N stripped; for example "116:23:30E" gives
        /// 30/3600 + 23/60 + 116 ≈ 116.391667.
        /// </summary>
        private void DMStoDecimal(string dms, out double result)
        {
            // Input with two or more than three colon-separated parts leaves the result at 0.
            result = 0;
            string[] dms_str = dms.Split(':');
            if (dms_str.Length == 1)
            {
                string str = dms.Replace("E", "").Replace("N", "");
                // On failure TryParse sets result to 0, so an unparseable value becomes 0 with no
                // error.
                double.TryParse(str, out result);
            }
            else if (dms_str.Length == 3)
            {
                // Hemisphere letters are stripped only from the seconds part, so the letter is
                // expected at the end of the text.
                string str_s = dms_str[2].Replace("E", "").Replace("N", "");
                double d, f, m;
                if (double.TryParse(dms_str[0], out d)
                 && double.TryParse(dms_str[1], out f)
                 && double.TryParse(str_s, out m))
                {
                    result = m / 3600 + f / 60 + d;
                }
            }
        }

        /// <summary>
        /// Splits the value into whole degrees, whole minutes and seconds; for example 116.5 gives
        /// d=116, f=30, m=0 and the text "116:30:0.0000000000".
        /// </summary>
        private void DecimaltoDMS(double lonlatitude, out string result)
        {
            int d = (int)Math.Floor(lonlatitude);
            int f = (int)Math.Floor((lonlatitude - d) * 60);
            double m = ((lonlatitude - d) * 60 - f) * 60;
            // Ten decimals on the seconds keep the round trip through DMStoDecimal close to the
            // original value; no E/N letter is added.
            result = d.ToString() + ":" + f.ToString() + ":" + m.ToString("f10");
        }

        /// <summary>
        /// 七参数计算
        /// </summary>
        private void CalculateSevenParam()
        {
            int nPnts = ctrlPointsData.Rows.Count;
            // The code rejects fewer than four points before any parsing.
            if (nPnts < 4)
            {
                XtraMessageBox.Show("控制点个数不能少于4个！", "提示");
                return;
            }
            Point3d[] srcPts = new Point3d[nPnts];//源坐标系地心坐标
            GeoPoint[] tarLLH = new GeoPoint[nPnts];//目标坐标经纬度
            Point3d[] tarPts = new Point3d[nPnts];//目标坐标系地心坐标

            for (int i = 0; i < nPnts; i++)
            {
                double lon = 0;
                double lat = 0;
                if (coordFormat == "度分秒")
                {
                    DMStoDecimal(ctrlPointsData.Rows[i][1].ToString(), out lon);
                    DMStoDecimal(ctrlPointsData.Rows[i][2].ToString(), out lat);
                }
                else
                {
                    string sLon = ctrlPointsData.Rows[i][1]?.ToString();
                    if (!double.TryParse(sLon, out lon))
                    {
                        XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据经度值["
                            + ctrlPointsData.Rows[i][1]?.ToString() + "]异常，请检查数据！", "提示");
                        return;
                    }
                    string sLat = ctrlPointsData.Rows[i][2]?.ToString();
                    if (!double.TryParse(sLat, out lat))
                    {
                        XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据纬度值["
                            + ctrlPointsData.Rows[i][2]?.ToString() + "]异常，请检查数据！", "提示");
                        return;
                    }
                }

                double height = 0;
                // Column 3 is the WGS84 height; columns 4 to 6 are the grid east, north and Z.
                string sHeight = ctrlPointsData.Rows[i][3]?.ToString();
                if (!double.TryParse(sHeight, out height))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据高程值["
                        + ctrlPointsData.Rows[i][3]?.ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                double caddx = 0;
                string sCaddx = ctrlPointsData.Rows[i][4]?.ToString();
                if (!double.TryParse(sCaddx, out caddx))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据CAD-X值["
                        + ctrlPointsData.Rows[i][4]?.ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                double caddy = 0;
                string sCaddy = ctrlPointsData.Rows[i][5]?.ToString();
                if (!double.TryParse(sCaddy, out caddy))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据CAD-Y值["
                        + ctrlPointsData.Rows[i][5]?.ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                double caddH = 0;
                string sCaddH = ctrlPointsData.Rows[i][6]?.ToString();
                if (!double.TryParse(sCaddH, out caddH))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据Z值["
                        + ctrlPointsData.Rows[i][6]?.ToString() + "]异常，请检查数据！", "提示");
                    return;
                }


                Point3d tmpPt = new Point3d();
                // The source side is the WGS84 point converted to geocentric XYZ with the
                // EPSG:4326 definition.
                GeoTransform.GeodeticToGeocentic(new GeoPoint(lon, lat, height), prjWGS84, ref tmpPt);
                srcPts[i] = new Point3d(tmpPt.X, tmpPt.Y, tmpPt.Z);

                // Pre-filled with the grid values, then passed by ref to ProjectedToGeodetic as
                // its output, giving lon/lat/height on prjInfo.
                tarLLH[i] = new GeoPoint(caddx, caddy, caddH);
                GeoTransform.ProjectedToGeodetic(new Point3d(caddx, caddy, caddH), prjInfo, ref tarLLH[i]);
                // Pre-filled and then passed by ref as the output of GeodeticToGeocentic below.
                Point3d tmpPt1 = new Point3d(tarLLH[i].Longitude, tarLLH[i].Latitude, tarLLH[i].Height);
                // The XYZ is taken on prjInfo's own ellipsoid, so the fit finds the shift between
                // the grid's datum and WGS84.
                GeoTransform.GeodeticToGeocentic(tarLLH[i], prjInfo, ref tmpPt1);
                tarPts[i] = tmpPt1;
            }

            double scale = 0;
            double cscale = 0;
            var offset = new Point3d();
            var rotate = new Point3d();
            var coffset = new Point3d();
            var crotate = new Point3d();
            // As in the four-parameter case, (tarPts, srcPts) becomes Param7 and the swapped call
            // becomes InverseParam7.
            GeoTransform.Calculate7Parameters(tarPts, srcPts, ref offset, ref rotate, ref scale);
            GeoTransform.Calculate7Parameters(srcPts, tarPts, ref coffset, ref crotate, ref cscale);

            // Each parameter set is shown on two list lines: x and y first, then z and scale;
            // offsets and rotations are rounded to 4 decimals and scale to 6.
            string info = "七参数：x偏移：{0}，x旋转：{1}，y偏移：{2}，y旋转：{3}";
            info = string.Format(info, Math.Round(offset.X, 4), Math.Round(rotate.X, 4),
                Math.Round(offset.Y, 4), Math.Round(rotate.Y, 4));
            lbxParamInfos.Items.Clear();
            lbxParamInfos.Items.Add(info);
            // The trailing line break exists only in the forward set's second line.
            info = "z偏移：{0}，z旋转：{1}，缩放：{2}\r\n";
            info = string.Format(info, Math.Round(offset.Z, 4), Math.Round(rotate.Z, 4),
                Math.Round(scale, 6));
            lbxParamInfos.Items.Add(info);

            string cInfo = "逆向七参数：x偏移：{0}，x旋转：{1}，y偏移：{2}，y旋转：{3}";
            cInfo = string.Format(cInfo, Math.Round(coffset.X, 4), Math.Round(crotate.X, 4),
                Math.Round(coffset.Y, 4), Math.Round(crotate.Y, 4));
            lbxParamInfos.Items.Add(cInfo);
            cInfo = "z偏移：{0}，z旋转：{1}，缩放：{2}";
            cInfo = string.Format(cInfo, Math.Round(coffset.Z, 4), Math.Round(crotate.Z, 4),
                Math.Round(cscale, 6));
            lbxParamInfos.Items.Add(cInfo);
            transParam.Param7 = new CLS_Seven_Para(offset, rotate, scale);
            transParam.InverseParam7 = new CLS_Seven_Para(coffset, crotate, cscale);
            //计算改正数
            for (int i = 0; i < nPnts; i++)
            {
                Point3d src = srcPts[i];
                Point3d out1 = new Point3d();
                // The residual applies the inverse (c-prefixed) set to the WGS84 XYZ and compares
                // it with the grid-side XYZ; the three differences go into column 7 as "dx,dy,dz".
                GeoTransform.TransformBy7Parameters(src, ref out1, coffset, crotate, cscale);

                double dx = tarPts[i].X - out1.X;
                double dy = tarPts[i].Y - out1.Y;
                double dz = tarPts[i].Z - out1.Z;
                ctrlPointsData.Rows[i][7] = Math.Round(dx, 4).ToString() + "," + Math.Round(dy, 4).ToString()
                    + "," + Math.Round(dz, 4).ToString();
            }
        }

        /// <summary>
        /// 添加控制点
        /// </summary>
        private void btnAddContronPnt_Click(object sender, EventArgs e)
        {
            // The point number is the row count plus one when the row is added; rows are never
            // renumbered, so after deleting row 2 of 3, the next added row is numbered 3 again.
            var count = ctrlPointsData.Rows.Count + 1;
            if (isCalcFourParam)
            {
                // Empty cells fail the decimal parse, so a calculation stops at the first row left
                // blank.
                ctrlPointsData.Rows.Add(count, "", "", "", "", "");
            }
            else if (isCalcSevenParam)
            {
                ctrlPointsData.Rows.Add(count, "", "", "", "", "", "", "");
            }
            gridControl1.DataSource = ctrlPointsData;
        }

        /// <summary>
        /// 删除选中行
        /// </summary>
        private void btnDeleteChoose_Click(object sender, EventArgs e)
        {
            // Returns null when no row is focused, and then nothing is removed.
            DataRow dataRow = gridView1.GetFocusedDataRow();
            if (dataRow == null)
            {
                return;
            }
            ctrlPointsData.Rows.Remove(dataRow);
            gridControl1.DataSource = ctrlPointsData;
        }

        /// <summary>
        /// 删除所有行
        /// </summary>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // Removes rows only; the column layout from Load stays.
            ctrlPointsData.Rows.Clear();
            gridControl1.DataSource = ctrlPointsData;
        }

        /// <summary>
        /// 开始计算
        /// </summary>
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            // A calculator that stops on bad input leaves the list box and transParam as the
            // previous run left them.
            if (isCalcFourParam)
            {
                CalculateFourParam();
            }
            else if (isCalcSevenParam)
            {
                CalculateSevenParam();
            }
            gridControl1.DataSource = ctrlPointsData;
            this.gridView1.BestFitColumns();
        }

        /// <summary>
        /// Imports control points from an XML .coord file into the table, replacing its rows.
        /// </summary>
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "*.coord|*.coord";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // ReadXml returning null is taken as a parse failure, and the table is left
                // unchanged.
                pointInfos = XmlHelper.ReadXml<CtrlPointInfos>(openFileDialog1.FileName);
                if (pointInfos == null)
                {
                    MessageBox.Show("坐标文件解析失败！");
                    return;
                }
                // "度分秒" or "DMS" selects the DMS format; any other value selects decimal.
                bool degree = pointInfos.LatLonFormat == "度分秒" || pointInfos.LatLonFormat == "DMS";
                // Changing the index runs the format handler first, converting the rows still in
                // the table and setting coordFormat; those rows are then cleared and the file's
                // values are added unconverted, so they must already be in the stated format.
                cbxLatLonFormat.SelectedIndex = degree ? 0 : 1;
                //初始化本地表格数据
                ctrlPointsData.Clear();
                if (isCalcFourParam)
                {
                    for (int i = 0; i < pointInfos.CoordInfos.Count; i++)
                    {
                        string[] dataItems = pointInfos.CoordInfos[i].Split(',');
                        // A four-parameter line must be lon,lat,east,north; the first bad line
                        // stops the import and keeps the rows already added.
                        if (dataItems.Length != 4)
                        {
                            MessageBox.Show("坐标文件不是4参数据！");
                            return;
                        }
                        ctrlPointsData.Rows.Add(i + 1, dataItems[0], dataItems[1],
                            dataItems[2], dataItems[3], "");
                    }
                }
                else if (isCalcSevenParam)
                {
                    for (int i = 0; i < pointInfos.CoordInfos.Count; i++)
                    {
                        string[] dataItems = pointInfos.CoordInfos[i].Split(',');
                        // Six fields are lon,lat,height,east,north,Z; four fields are
                        // lon,lat,east,north, with height and Z set to 0; for example
                        // "116.5,39.9,500000,4400000" becomes the row (1, 116.5, 39.9, 0, 500000,
                        // 4400000, 0, "").
                        if (dataItems.Length == 6)
                        {
                            ctrlPointsData.Rows.Add(i + 1, dataItems[0], dataItems[1], dataItems[2],
                                dataItems[3], dataItems[4], dataItems[5], "");
                        }
                        else if (dataItems.Length == 4)
                        {
                            ctrlPointsData.Rows.Add(i + 1, dataItems[0], dataItems[1], 0,
                                dataItems[2], dataItems[3], 0, "");
                        }
                        else
                        {
                            // Any other field count stops here and keeps the rows added so far.
                            MessageBox.Show("坐标文件不是7参数据！");
                            return;
                        }
                    }
                }
                gridControl1.DataSource = ctrlPointsData;
                this.gridView1.BestFitColumns();
            }
        }

        /// <summary>
        /// Rewrites the lon/lat cells (columns 1 and 2) of every row into the newly selected format
        /// and sets coordFormat for the calculators.
        /// </summary>
        private void cbxLatLonFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isLoaded)
            {
                return;
            }
            // Reselecting the current format returns early, so cells are never converted twice.
            if (cbxLatLonFormat.SelectedIndex == curLatLonFormat)
            {
                return;
            }
            if (cbxLatLonFormat.SelectedIndex == 0)
            {
                curLatLonFormat = cbxLatLonFormat.SelectedIndex;
                coordFormat = "度分秒";
                string result = string.Empty;
                foreach (DataRow dataRow in ctrlPointsData.Rows)
                {
                    double tmp;
                    // Only cells that parse as decimal numbers become d:m:s text; any other cell
                    // stays as it is.
                    if (double.TryParse(dataRow[1].ToString(), out tmp))
                    {
                        DecimaltoDMS(tmp, out result);
                        dataRow[1] = result;
                    }
                    if (double.TryParse(dataRow[2].ToString(), out tmp))
                    {
                        DecimaltoDMS(double.Parse(dataRow[2].ToString()), out result);
                        dataRow[2] = result;
                    }
                }
            }
            else
            {
                // Every cell goes through DMStoDecimal, so "116:30:0.0000000000" becomes 116.5 and
                // an unparseable cell becomes 0.
                coordFormat = "小数";
                curLatLonFormat = cbxLatLonFormat.SelectedIndex;
                double tmp = 0;
                foreach (DataRow dataRow in ctrlPointsData.Rows)
                {
                    DMStoDecimal(dataRow[1].ToString(), out tmp);
                    dataRow[1] = tmp;
                    DMStoDecimal(dataRow[2].ToString(), out tmp);
                    dataRow[2] = tmp;
                }
            }

            this.gridControl1.DataSource = ctrlPointsData;
            gridView1.BestFitColumns();
        }

        /// <summary>
        /// Exports the table to an XML .coord file in the layout the import handler reads back.
        /// </summary>
        private void btnImportPnt_Click(object sender, EventArgs e)
        {
            if (ctrlPointsData.Rows.Count < 0)
            {
                return;
            }
            pointInfos = new CtrlPointInfos();
            pointInfos.CoordInfos = new List<string>();
            // The combo text, "度分秒" or "小数", is saved so that the import handler restores the
            // format.
            pointInfos.LatLonFormat = cbxLatLonFormat.SelectedItem.ToString();

            if (isCalcFourParam)
            {
                foreach (DataRow dataRow in ctrlPointsData.Rows)
                {
                    // Four fields per line, lon,lat,east,north; the point number and residual
                    // columns are not saved.
                    string info = dataRow[1].ToString() + "," + dataRow[2].ToString() + ","
                        + dataRow[3].ToString() + "," + dataRow[4].ToString();
                    pointInfos.CoordInfos.Add(info);
                }
            }
            else if (isCalcSevenParam)
            {
                foreach (DataRow dataRow in ctrlPointsData.Rows)
                {
                    // Six fields per line, lon,lat,height,east,north,Z, matching the import's
                    // six-field case.
                    string info = dataRow[1].ToString() + "," + dataRow[2].ToString() + "," + dataRow[3].ToString()
                        + "," + dataRow[4].ToString() + "," + dataRow[5].ToString() + "," + dataRow[6].ToString();
                    pointInfos.CoordInfos.Add(info);
                }
            }

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "*.coord|*.coord";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The using block closes the file even when Serialize throws, and the catch
                    // below shows the exception message.
                    using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
                    {
                        XmlSerializer xmlSer = new XmlSerializer(typeof(CtrlPointInfos));
                        xmlSer.Serialize(sw, pointInfos);
                    }
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show("导出失败：" + ex.Message, "提示");
                }
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Setting isApply first keeps FormClosing from prompting while Close runs.
            isApply = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The prompt appears only when results are listed and Apply was not used; the close is
        /// never cancelled, so choosing Cancel only discards the results.
        /// </summary>
        private void FrmParamCalculate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (lbxParamInfos.Items.Count != 0 && !isApply)
            {
                if (XtraMessageBox.Show("是否应用计算结果", "提示", MessageBoxButtons.OKCancel)
                    != DialogResult.OK)
                {
                    // A new instance replaces the computed parameters, so the caller gets none of
                    // them.
                    transParam = new EllipsoidTransParam(paraType);
                }
                else
                {
                    // Confirming makes the dialog return OK just as Apply does.
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Load, FormClosing, button and combo events; the combo's
        /// Items order defines the meaning of indexes 0 and 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.txtFalseNorth = new DevExpress.XtraEditors.TextEdit();
            this.txtFalseEast = new DevExpress.XtraEditors.TextEdit();
            this.txtCentralMeridian = new DevExpress.XtraEditors.TextEdit();
            this.txtCoordinate = new DevExpress.XtraEditors.TextEdit();
            this.txtSpheroid = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.txtTargetCoord = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.cbxLatLonFormat = new System.Windows.Forms.ComboBox();
            this.btnAddContronPnt = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteChoose = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportPnt = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.lbxParamInfos = new System.Windows.Forms.ListBox();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFalseNorth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFalseEast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCentralMeridian.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoordinate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpheroid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTargetCoord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtFalseNorth);
            this.groupBox1.Controls.Add(this.txtFalseEast);
            this.groupBox1.Controls.Add(this.txtCentralMeridian);
            this.groupBox1.Controls.Add(this.txtCoordinate);
            this.groupBox1.Controls.Add(this.txtSpheroid);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBox1.Location = new System.Drawing.Point(14, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(729, 84);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "源坐标系";
            // 
            // txtFalseNorth
            // 
            this.txtFalseNorth.Enabled = false;
            this.txtFalseNorth.Location = new System.Drawing.Point(554, 50);
            this.txtFalseNorth.Name = "txtFalseNorth";
            this.txtFalseNorth.Size = new System.Drawing.Size(150, 20);
            this.txtFalseNorth.TabIndex = 12;
            // 
            // txtFalseEast
            // 
            this.txtFalseEast.Enabled = false;
            this.txtFalseEast.Location = new System.Drawing.Point(321, 50);
            this.txtFalseEast.Name = "txtFalseEast";
            this.txtFalseEast.Size = new System.Drawing.Size(150, 20);
            this.txtFalseEast.TabIndex = 11;
            // 
            // txtCentralMeridian
            // 
            this.txtCentralMeridian.Enabled = false;
            this.txtCentralMeridian.Location = new System.Drawing.Point(79, 50);
            this.txtCentralMeridian.Name = "txtCentralMeridian";
            this.txtCentralMeridian.Size = new System.Drawing.Size(150, 20);
            this.txtCentralMeridian.TabIndex = 10;
            // 
            // txtCoordinate
            // 
            this.txtCoordinate.Enabled = false;
            this.txtCoordinate.Location = new System.Drawing.Point(321, 21);
            this.txtCoordinate.Name = "txtCoordinate";
            this.txtCoordinate.Size = new System.Drawing.Size(383, 20);
            this.txtCoordinate.TabIndex = 9;
            // 
            // txtSpheroid
            // 
            this.txtSpheroid.Enabled = false;
            this.txtSpheroid.Location = new System.Drawing.Point(79, 20);
            this.txtSpheroid.Name = "txtSpheroid";
            this.txtSpheroid.Size = new System.Drawing.Size(150, 20);
            this.txtSpheroid.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(707, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(12, 14);
            this.label8.TabIndex = 7;
            this.label8.Text = "米";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(477, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(12, 14);
            this.label7.TabIndex = 6;
            this.label7.Text = "米";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(232, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(12, 14);
            this.label6.TabIndex = 5;
            this.label6.Text = "度";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(510, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 14);
            this.label5.TabIndex = 4;
            this.label5.Text = "假北：";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(273, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 14);
            this.label4.TabIndex = 3;
            this.label4.Text = "假东：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "中央子午线：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(261, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "坐标系：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "椭球参数：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtTargetCoord);
            this.groupBox2.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBox2.Location = new System.Drawing.Point(750, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(143, 84);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.Text = "目标坐标系";
            // 
            // txtTargetCoord
            // 
            this.txtTargetCoord.Enabled = false;
            this.txtTargetCoord.Location = new System.Drawing.Point(8, 33);
            this.txtTargetCoord.Name = "txtTargetCoord";
            this.txtTargetCoord.Size = new System.Drawing.Size(125, 20);
            this.txtTargetCoord.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gridControl1);
            this.panel1.Location = new System.Drawing.Point(15, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(878, 248);
            this.panel1.TabIndex = 2;
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(7, 12);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(863, 227);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(22, 361);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 14);
            this.label9.TabIndex = 3;
            this.label9.Text = "经纬度格式：";
            // 
            // cbxLatLonFormat
            // 
            this.cbxLatLonFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLatLonFormat.FormattingEnabled = true;
            this.cbxLatLonFormat.Items.AddRange(new object[] {
            "度分秒",
            "小数"});
            this.cbxLatLonFormat.Location = new System.Drawing.Point(106, 357);
            this.cbxLatLonFormat.Name = "cbxLatLonFormat";
            this.cbxLatLonFormat.Size = new System.Drawing.Size(79, 22);
            this.cbxLatLonFormat.TabIndex = 4;
            this.cbxLatLonFormat.SelectedIndexChanged += new System.EventHandler(this.cbxLatLonFormat_SelectedIndexChanged);
            // 
            // btnAddContronPnt
            // 
            this.btnAddContronPnt.Location = new System.Drawing.Point(24, 389);
            this.btnAddContronPnt.Name = "btnAddContronPnt";
            this.btnAddContronPnt.Size = new System.Drawing.Size(87, 27);
            this.btnAddContronPnt.TabIndex = 5;
            this.btnAddContronPnt.Text = "添加控制点";
            this.btnAddContronPnt.Click += new System.EventHandler(this.btnAddContronPnt_Click);
            // 
            // btnDeleteChoose
            // 
            this.btnDeleteChoose.Location = new System.Drawing.Point(178, 389);
            this.btnDeleteChoose.Name = "btnDeleteChoose";
            this.btnDeleteChoose.Size = new System.Drawing.Size(87, 27);
            this.btnDeleteChoose.TabIndex = 6;
            this.btnDeleteChoose.Text = "删除选中";
            this.btnDeleteChoose.Click += new System.EventHandler(this.btnDeleteChoose_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Location = new System.Drawing.Point(332, 389);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(87, 27);
            this.btnDeleteAll.TabIndex = 7;
            this.btnDeleteAll.Text = "全部删除";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnImportPnt
            // 
            this.btnImportPnt.Location = new System.Drawing.Point(640, 389);
            this.btnImportPnt.Name = "btnImportPnt";
            this.btnImportPnt.Size = new System.Drawing.Size(87, 27);
            this.btnImportPnt.TabIndex = 8;
            this.btnImportPnt.Text = "导出";
            this.btnImportPnt.Click += new System.EventHandler(this.btnImportPnt_Click);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Appearance.BackColor = System.Drawing.Color.White;
            this.simpleButton5.Appearance.Options.UseBackColor = true;
            this.simpleButton5.Location = new System.Drawing.Point(796, 389);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(87, 27);
            this.simpleButton5.TabIndex = 9;
            this.simpleButton5.Text = "开始计算";
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Location = new System.Drawing.Point(486, 389);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(87, 27);
            this.simpleButton6.TabIndex = 10;
            this.simpleButton6.Text = "导入";
            this.simpleButton6.Click += new System.EventHandler(this.simpleButton6_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lbxParamInfos);
            this.groupBox3.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBox3.Location = new System.Drawing.Point(14, 427);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(880, 96);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.Text = "计算结果";
            // 
            // lbxParamInfos
            // 
            this.lbxParamInfos.FormattingEnabled = true;
            this.lbxParamInfos.ItemHeight = 14;
            this.lbxParamInfos.Location = new System.Drawing.Point(10, 24);
            this.lbxParamInfos.Name = "lbxParamInfos";
            this.lbxParamInfos.Size = new System.Drawing.Size(858, 60);
            this.lbxParamInfos.TabIndex = 0;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(798, 532);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(87, 27);
            this.btnApply.TabIndex = 12;
            this.btnApply.Text = "应用";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // FrmParamCalculate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(906, 568);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.simpleButton6);
            this.Controls.Add(this.simpleButton5);
            this.Controls.Add(this.btnImportPnt);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.btnDeleteChoose);
            this.Controls.Add(this.btnAddContronPnt);
            this.Controls.Add(this.cbxLatLonFormat);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmParamCalculate";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "参数计算器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmParamCalculate_FormClosing);
            this.Load += new System.EventHandler(this.FrmParamCalculate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFalseNorth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFalseEast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCentralMeridian.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoordinate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpheroid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTargetCoord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created in InitializeComponent; the handlers above reach them by these names.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.TextEdit txtCentralMeridian;
        private DevExpress.XtraEditors.TextEdit txtCoordinate;
        private DevExpress.XtraEditors.TextEdit txtSpheroid;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.TextEdit txtFalseNorth;
        private DevExpress.XtraEditors.TextEdit txtFalseEast;
        private DevExpress.XtraEditors.TextEdit txtTargetCoord;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.LabelControl label9;
        /// <summary>
        /// Item 0 is 度分秒 and item 1 is 小数; both curLatLonFormat and the import handler rely on this
        /// order.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxLatLonFormat;
        private DevExpress.XtraEditors.SimpleButton btnAddContronPnt;
        private DevExpress.XtraEditors.SimpleButton btnDeleteChoose;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAll;
        /// <summary>
        /// Its text is 导出, and its click handler writes the table to a file.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnImportPnt;
        /// <summary>
        /// Its text is 开始计算, and its click handler runs the calculator chosen by paraType.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        /// <summary>
        /// Its text is 导入, and its click handler loads a .coord file into the table.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Holds the latest result lines; FormClosing checks its item count.
        /// </summary>
        private System.Windows.Forms.ListBox lbxParamInfos;
    }
}
