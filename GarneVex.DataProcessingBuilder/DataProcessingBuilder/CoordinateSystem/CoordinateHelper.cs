/*
 * Keeps a lazily loaded, process-wide cache of coordinate system records read from a SQLite
 * catalogue under the application folder, and uses it to parse projected WKT text into a record,
 * to recommend a CGCS2000 Gauss-Kruger zone from longitudes, and to build a description of a
 * coordinate setup. Inserts, updates and deletes write to the database first and then change the
 * same cached list, so the list matches the catalogue only while every change goes through these
 * methods. Point conversions are passed to GeoTransform with a proj4 string, and some add a
 * four-parameter planar shift or a seven-parameter spatial shift taken from the CoordinateInfo. A
 * coordinate setup can also be written out as an XML file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Utility;
using DalnoLin.Data;
using System.IO;
using Path = System.IO.Path;
using System.Windows.Forms;
using GarneVex.CommonTools.DataBase;
using GarneVex.CommonTools.DataBase.Sqlite;
using GarneVex.CommonTools.Xml;
namespace GarneVex.DataProcessingBuilder.CoordinateSystem
{
    /// <summary>
    /// 坐标系统帮助类
    /// </summary>
    public class CoordinateHelper
    {
        #region 预定义坐标系

        /// <summary>
        /// Cache of predefined WKT entries, filled from SRIDReader.GetSRIDsEx on the first read of
        /// wkts and kept for the life of the process.
        /// </summary>
        private static List<WKTstring> _wkts;

        public static List<WKTstring> wkts
        {
            get
            {
                if (_wkts == null)
                {
                    _wkts = SRIDReader.GetSRIDsEx().ToList();
                }
                return _wkts;
            }
        }
        #endregion
        #region  兼容处理
        private static Dictionary<string, int> dicPorject=new Dictionary<string, int>();

        /// <summary>
        /// 坐标库文件路径
        /// </summary>
        private static string coordinateDBFilePath
        {
            get
            {
                // The catalogue is looked up under the application's startup folder; the path is
                // normalised with GetFullPath only when the file already exists, otherwise the
                // combined path is returned as built.
                string ss = Path.Combine(Application.StartupPath, @"packages\GarneVexDll\DataBuilder\EngineeringCoordinate\EngineeringCoordinate.db");
                if (File.Exists(ss))
                    return Path.GetFullPath(ss);
                else return ss;
            }
        }
        /// <summary>
        /// Lock object taken only by the coordinates getter.
        /// </summary>
        private static object coordinatesLock = new object();
        /// <summary>
        /// Shared helper, created on the first access to sqliteHelper and reused by every later
        /// query and write in this class.
        /// </summary>
        private static SQLiteHelper _sqliteHelper = null;

        public static SQLiteHelper sqliteHelper
        {
            get
            {
                if (_sqliteHelper == null)
                {
                    _sqliteHelper = new SQLiteHelper(coordinateDBFilePath);
                    // The record type is registered before the count query below, which reads the
                    // table named after that type.
                    _sqliteHelper.Register<CoordinateSQLData>();
                    // An empty catalogue (a new database) is filled from its text source beside it.
                    if (_sqliteHelper.GetCountBySql("select count(*) from " + nameof(CoordinateSQLData)) == 0)
                        SQLiteSeed.Fill<CoordinateSQLData>(_sqliteHelper, Path.ChangeExtension(coordinateDBFilePath, ".csv"));
                }
                return _sqliteHelper;
            }
        }

        /// <summary>
        /// Cached list of catalogue rows; insert, update and delete change this list in place after
        /// they write to the database.
        /// </summary>
        private static List<CoordinateSQLData> _coordinates;

        /// <summary>
        /// 坐标库数据集合
        /// </summary>
        public static List<CoordinateSQLData> coordinates
        {
            get
            {
                // The lock makes concurrent first readers run the query once and share one list;
                // it covers only the load, not later changes made to the list.
                lock (coordinatesLock)
                {
                    if (_coordinates == null)
                    {
                        _coordinates = sqliteHelper.QueryList<CoordinateSQLData, CoordinateDataSQLSearch>(new CoordinateDataSQLSearch());
                    }
                    return _coordinates;
                }
            }
        }
        //预加载数据

        public static void Init()
        {
            // Loads the same list as the coordinates getter but without taking coordinatesLock;
            // calling it early moves the database read out of the first lookup.
            if (_coordinates == null)
            {
                _coordinates = sqliteHelper.QueryList<CoordinateSQLData, CoordinateDataSQLSearch>(new CoordinateDataSQLSearch());
            }
        }

        /// <summary>
        /// 从坐标库获取椭球基准名称
        /// </summary>
        /// <param name="projection_real"></param>
        /// <returns></returns>
        public static List<string> getDatumCnNameDistinct(string projection_real)
        {
            // Blank input returns an empty list, not null.
            if (string.IsNullOrWhiteSpace(projection_real))
                return new List<string>();
            // Only rows with type 0 whose projection_real equals the argument exactly contribute;
            // other rows map to null and are dropped on the next line. Example: rows
            // (0,"UTM","A"), (0,"UTM","A"), (1,"UTM","B") queried with "UTM" give ["A"].
            var v1 = coordinates.Select(item => (item.type == 0 && projection_real.Equals(item.projection_real)) ? item.datum_cn_name : null).ToList();
            return v1.Where(item => item != null).Distinct().ToList();
        }
        /// <summary>
        /// 墨卡托投影坐标(WKT)字符串解析为坐标信息
        /// </summary>
        /// <param name="strWKT"></param>
        /// <returns></returns>
        public static CoordinateSQLData decodeWKTstr(string strWKT)
        {
            if (string.IsNullOrWhiteSpace(strWKT))
                return null;
            // Only projected WKT is accepted; geographic text starting with GEOGCS, or text with
            // leading whitespace, returns null because StartsWith is an exact prefix test.
            if (!strWKT.StartsWith("PROJCS["))
                return null;

            // Splitting on every comma breaks the nested brackets apart, so each keyword and its
            // quoted name end up in one piece and its numbers follow in the next pieces; the loop
            // below reads values by that position. Example:
            // SPHEROID["GRS_1980",6378137.0,298.257222101] becomes SPHEROID["GRS_1980", then
            // 6378137.0, then 298.257222101].
            string[] wktSplits = strWKT.Split(',');
            // Text that splits into fewer than ten pieces is rejected as too short to hold the
            // needed parts.
            if (wktSplits.Length < 10)
                return null;

            // These empty and zero defaults stay in the result for any part the text does not
            // contain.
            string zonename = "";
            string zone = "";
            string projection = "";
            double semimajor = 0;
            double semiminor = 0;
            double flattening = 0;
            string datum = "";
            string projection_en = "";
            string projection_real = "";
            string projection_proj4 = "";
            string unit = "";
            string ellipsoid_proj4 = "";
            double unit_value = 0;
            double lat = 0;
            double mer = 0;
            double fe = 0, fn = 0;
            double scaleFactor = 0;

            long epsg = 0;

            for (int i = 0; i < wktSplits.Length; ++i)
            {
                string spt = wktSplits[i].Trim();

                // The keyword tests use Contains and run in this order, so the first match wins;
                // pieces with none of the keywords, such as GEOGCS or PRIMEM and their values, are
                // skipped.
                if (spt.Contains("PROJCS"))
                {
                    // CleanWktValue removes the keyword, brackets and quotes, so
                    // PROJCS["WGS_1984_UTM_Zone_50N" yields WGS_1984_UTM_Zone_50N.
                    zonename = CleanWktValue(spt,"PROJCS");
                }
                else if (spt.Contains("DATUM"))
                {
                    datum = CleanWktValue(spt,"DATUM");
                }
                else if (spt.Contains("SPHEROID"))
                {
                    projection = CleanWktValue(spt, "SPHEROID");
                    // Both following pieces must exist before the axis and the third SPHEROID
                    // value are read.
                    if (i < wktSplits.Length - 2)
                    {
                        // TryParse leaves 0 on failure; CleanWktValue with an empty key strips the
                        // closing brackets that stick to the last number of a group.
                        double.TryParse(CleanWktValue(wktSplits[i + 1], "").Trim(), out semimajor);
                        double.TryParse(CleanWktValue(wktSplits[i + 2], "").Trim(), out flattening);

                        // The third SPHEROID value is the inverse flattening in WKT; 0 means a
                        // sphere, so b is set to a, which also keeps the division below from
                        // running with zero.
                        if(flattening==0)
                        {
                            semiminor = semimajor;
                        }
                        else
                        {
                            // b = a - a/rf rounded to 9 decimals. Example: a = 6378137 and rf =
                            // 298.257222101 give b of about 6356752.31414.
                            semiminor = Math.Round(semimajor - semimajor / flattening, 9);
                        }
                    }
                }
                else if (spt.Contains("PROJECTION"))
                {
                    projection_en = CleanWktValue(spt,"PROJECTION");
                }
                else if (spt.Contains("PARAMETER"))
                {
                    // The parameter name is lowercased so the matching below ignores case; the
                    // value is taken from the next piece.
                    string ParaPurpose = CleanWktValue(spt, "PARAMETER").ToLower();
                    if (i < wktSplits.Length - 1)
                    {
                        string value = CleanWktValue(wktSplits[i + 1], "").Trim();

                        // Each test uses Contains and the first match wins; parameters not listed
                        // here, such as standard_parallel_1, are ignored.
                        if (ParaPurpose.Contains("central_meridian"))
                        {
                            double.TryParse(value, out mer);
                        }
                        else if (ParaPurpose.Contains("latitude_of_origin"))
                        {
                            double.TryParse(value, out lat);
                        }
                        else if (ParaPurpose.Contains("scale_factor"))
                        {
                            double.TryParse(value, out scaleFactor);
                        }
                        else if (ParaPurpose.Contains("false_easting"))
                        {
                            double.TryParse(value, out fe);
                        }
                        else if (ParaPurpose.Contains("false_northing"))
                        {
                            double.TryParse(value, out fn);
                        }
                    }
                }
                else if (spt.Contains("UNIT"))
                {
                    // Each UNIT piece overwrites unit and unit_value, so when the angular unit of
                    // GEOGCS comes first and the linear unit of PROJCS later, the last UNIT in the
                    // text is what is kept.
                    unit = CleanWktValue(spt, "UNIT");
                    if (i < wktSplits.Length - 1)
                    {
                        string value = CleanWktValue(wktSplits[i + 1], "").Trim();
                        double.TryParse(value, out unit_value);
                    }
                }
                else if (spt.Contains("AUTHORITY"))
                {
                    // Each AUTHORITY piece whose name contains epsg overwrites epsg, so the last
                    // such piece in the text decides the code.
                    string ParaPurpose = CleanWktValue(spt,"AUTHORITY").ToLower();
                    if(i<wktSplits.Length - 1)
                    {
                        string value = CleanWktValue(wktSplits[i + 1], "").Trim();
                        if (ParaPurpose.Contains("epsg"))
                        {
                            long.TryParse(value, out epsg);
                        }
                    }
                }
            }

            // A result with central meridian, false easting and false northing all zero is
            // rejected as null, even if every other value was parsed.
            if (mer == 0 && fe == 0 && fn == 0)
                return null;

            // Transverse_Mercator is split by the PROJCS name: names containing "UTM"
            // (case-sensitive) become UTM/utm and all others Gauss-Kruger/tmerc. Any projection
            // name other than the two tested here leaves projection_real and projection_proj4
            // empty, so the catalogue can fill them below.
            if (projection_en == "Transverse_Mercator")
            {
                if (zonename.Contains("UTM"))
                {
                    projection_real = "UTM";
                    projection_proj4 = "utm";
                }
                else
                {
                    projection_real = "Gauss-Kruger";
                    projection_proj4 = "tmerc";
                }
            }
            else if (projection_en == "Gauss_Kruger")
            {
                projection_en = "Gauss-Kruger";
                projection_real = "Gauss-Kruger";
                projection_proj4 = "tmerc";
            }

            // Two datum spellings are mapped to the catalogue's names before the lookup; any other
            // datum text is kept as written.
            if (datum == "D_WGS84")
            {
                datum = "WGS_1984";
            }
            else if (datum == "D_BEIJING_1954")
            {
                datum = "Beijing_1954";
            }

            string datumCnName = "";
            //坐标库存在就使用坐标库中预定义参数
            var coordDatabase = coordinates.FirstOrDefault(item => datum.Contains(item.datum));
            if (coordDatabase != null)
            {
                // Parsed projection names win and the row only fills empty ones, while datum,
                // datum Chinese name, ellipsoid name and ellipsoid proj4 always come from the row,
                // replacing the SPHEROID name read above; the parsed axis values are kept.
                projection_en = string.IsNullOrEmpty(projection_en) ? coordDatabase.projection : projection_en;
                projection_real = string.IsNullOrEmpty(projection_real) ? coordDatabase.projection_real : projection_real;
                projection_proj4 = string.IsNullOrEmpty(projection_proj4) ? coordDatabase.projection_proj4 : projection_proj4;
                datum = coordDatabase.datum;
                datumCnName = coordDatabase.datum_cn_name;
                projection = coordDatabase.ellipsoid;
                ellipsoid_proj4 = coordDatabase.ellipsoid_proj4;
            }

            if (zonename.ToLower().Contains("zone"))
            {
                // The zone is the text after the first "zone" in the lowercased name, trimmed and
                // with underscores removed. Example: WGS_1984_UTM_Zone_50N gives "50n", lowercase.
                zone = zonename.ToLower().Substring(zonename.ToLower().IndexOf("zone") + "zone".Length).Trim().Replace("_", "");
            }

            // Fields not assigned below, such as id, cn_name and type, keep whatever the
            // CoordinateSQLData constructor gives them; the original WKT text is stored too.
            CoordinateSQLData sqlData = new CoordinateSQLData();

            sqlData.en_name = zonename;
            sqlData.zone = zone;
            sqlData.ellipsoid = projection;
            sqlData.ellipsoid_a = semimajor;
            sqlData.ellipsoid_b = semiminor;
            sqlData.ellipsoid_alpha = flattening;
            sqlData.datum = datum;
            sqlData.datum_cn_name = datumCnName;
            sqlData.projection = projection_en;
            sqlData.projection_real = projection_real;
            sqlData.projection_proj4 = projection_proj4;
            sqlData.unit = unit;
            sqlData.unit_value = unit_value;
            sqlData.latitude = lat;
            sqlData.meridian = mer;
            sqlData.false_east = fe;
            sqlData.false_north = fn;
            sqlData.epsg = epsg;
            sqlData.scale_factor = scaleFactor;
            sqlData.ellipsoid_proj4 = ellipsoid_proj4;
            sqlData.wkt = strWKT;
            return sqlData;
        }

        /// <summary>
        /// 去除WKT片段中的关键字、括号和引号
        /// </summary>
        /// <param name="strSource"></param>
        /// <param name="replaceKey"></param>
        /// <param name="isLower"></param>
        /// <returns></returns>
        internal static string CleanWktValue(string strSource, string replaceKey, bool isLower = false)
        {
            // With a blank key only brackets and quotes are stripped; this is how the numeric
            // pieces are cleaned.
            if (string.IsNullOrWhiteSpace(replaceKey))
                return strSource.Replace("[", "").Replace("]", "").Replace("\"", "").Trim();
            // Key removal is case-sensitive and takes out every occurrence, so a name that itself
            // contains the keyword loses that text as well.
            return strSource.Replace(replaceKey, "").Replace("[", "").Replace("]", "").Replace("\"", "").Trim();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entity"></param>
        public static void update(CoordinateSQLData entity)
        {
            if (entity == null)
                return;
            // The database is written first; the cached slot holding the same id is then replaced
            // by the passed object, stopping at the first match, and the list is left unchanged
            // when no cached row has that id.
            bool effect = sqliteHelper.Update(entity);
            for (int i = 0; i < coordinates.Count; i++)
            {
                // The null-conditional skips null entries in the list; ids are compared with
                // Equals.
                if (entity.id.Equals(coordinates[i]?.id))
                {
                    coordinates[i]= entity;
                    return;
                }
            }
        }

        public static void insert(CoordinateSQLData entity)
        {
            if (entity == null)
                return;
            bool effect = sqliteHelper.Insert(entity);

            // The entity is appended to the cache whatever the database call returned.
            coordinates.Add(entity);
        }

        public static void delete(CoordinateSQLData entity)
        {
            if (entity == null)
                return;
            bool effect = sqliteHelper.Delete(entity);
            // The cache loses the entity only if List.Remove finds a cached item equal to it;
            // otherwise the list stays as it was.
            coordinates.Remove(entity);
        }
        /// <summary>
        /// 椭球间转换
        /// </summary>
        /// <param name="point_lonlat"></param>
        /// <param name="coordInfo"></param>
        /// <returns></returns>
        public static Point3d LocalLatLon2WGS84LatLon(Point3d point_lonlat, CoordinateInfo coordInfo)
        {
            Point3d point = new Point3d(0, 0);

            // Without a setup, a point built from (0, 0) is returned.
            if (coordInfo == null)
                return point;

            Point3d pnt = new Point3d();
            Point2d pnt2d = new Point2d();

            // This method checks only Type, not Enabled or Param. The four-parameter path projects
            // with the setup's proj4, applies the planar shift in projected units, then unprojects
            // with the same proj4, so the result is geodetic again.
            if (coordInfo.EllipsoidTransParam?.Type == EllipsoidTransParamType.FourParam)
            {
                CLS_Four_Para four_Para = coordInfo.EllipsoidTransParam.Param4;
                GeoTransform.GeodeticToProjected(new GeoPoint(point_lonlat.X, point_lonlat.Y, point_lonlat.Z), coordInfo.Project.Proj4.Proj4Str, ref pnt);

                pnt2d.X = pnt.X;
                pnt2d.Y = pnt.Y;

                GeoTransform.TransformBy4Parameters(pnt2d, ref pnt2d, four_Para.rotate, four_Para.scale, four_Para.deltaX, four_Para.deltaY);

                pnt.X = pnt2d.X;
                pnt.Y = pnt2d.Y;

                GeoPoint gpnt = new GeoPoint();
                GeoTransform.ProjectedToGeodetic(pnt, coordInfo.Project.Proj4.Proj4Str, ref gpnt);
                point.X = gpnt.Longitude;
                point.Y = gpnt.Latitude;
                point.Z = gpnt.Height;
            }
            else if (coordInfo.EllipsoidTransParam?.Type == EllipsoidTransParamType.SevenParam)
            {
                CLS_Seven_Para seven_Para = coordInfo.EllipsoidTransParam.Param7;
                // The seven-parameter path goes geodetic to geocentric on the CGCS2000 definition,
                // applies the shift, and returns to geodetic on WGS84; both ellipsoids come from
                // CLS_WKTS, not from the setup's proj4.
                GeoTransform.GeodeticToGeocentic(new GeoPoint(point_lonlat.X, point_lonlat.Y, point_lonlat.Z), CLS_WKTS.CGCS2000_WKT_STRING, ref pnt);
                GeoTransform.TransformBy7Parameters(pnt, ref pnt, seven_Para.delta, seven_Para.rotate, seven_Para.scale);

                GeoPoint gpnt = new GeoPoint();
                GeoTransform.GeocenticToGeodetic(pnt, CLS_WKTS.WGS84_WKT_STRING, ref gpnt);
                point.X = gpnt.Longitude;
                point.Y = gpnt.Latitude;
                point.Z = gpnt.Height;
            }
            else
            {
                // A null parameter object or any other type returns the input point unchanged.
                point = point_lonlat;
            }
            return point;
        }
        /// <summary>
        /// 经纬度转平面坐标
        /// </summary>
        /// <param name="point_lonlat"></param>
        /// <param name="coordInfo"></param>
        /// <returns></returns>
        public static Point3d LonLat2Local(GeoPoint point_lonlat, CoordinateInfo coordInfo)
        {
            Point3d pnt3d = new Point3d();
            // A missing setup or projection returns a default Point3d.
            if (coordInfo == null || coordInfo.Project == null)
                return pnt3d;
            Point3d pnt = new Point3d();
            Point2d pnt2d = new Point2d();
            // A shift is applied only when the type matches, Param text is non-null and Enabled is
            // 1; every other case falls through to plain projection.
            if (coordInfo.EllipsoidTransParam?.Type == EllipsoidTransParamType.FourParam && coordInfo.EllipsoidTransParam?.Param!=null && coordInfo.EllipsoidTransParam.Enabled == 1)
            {
                CLS_Four_Para four_Para = coordInfo.EllipsoidTransParam.Param4;
                GeoTransform.GeodeticToProjected(new GeoPoint(point_lonlat.Longitude, point_lonlat.Latitude, point_lonlat.Height), coordInfo.Project.Proj4.Proj4Str, ref pnt);

                pnt2d.X = pnt.X;
                pnt2d.Y = pnt.Y;

                GeoTransform.TransformBy4Parameters(pnt2d, ref pnt2d, four_Para.rotate, four_Para.scale, four_Para.deltaX, four_Para.deltaY);

                pnt3d.X = pnt2d.X;
                pnt3d.Y = pnt2d.Y;
                // Z is the input height, because the planar shift changes only X and Y.
                pnt3d.Z = point_lonlat.Height;
            }
            else if (coordInfo.EllipsoidTransParam?.Type == EllipsoidTransParamType.SevenParam && coordInfo.EllipsoidTransParam?.Param != null && coordInfo.EllipsoidTransParam.Enabled == 1)
            {
                CLS_Seven_Para seven_Para = coordInfo.EllipsoidTransParam.Param7;
                // Here the seven-parameter path runs WGS84 to CGCS2000, the reverse of
                // LocalLatLon2WGS84LatLon, but with the same forward Param7 values; the shifted
                // geodetic point is then projected with the setup's proj4.
                GeoTransform.GeodeticToGeocentic(new GeoPoint(point_lonlat.Longitude, point_lonlat.Latitude, point_lonlat.Height), CLS_WKTS.WGS84_WKT_STRING, ref pnt);
                GeoTransform.TransformBy7Parameters(pnt, ref pnt, seven_Para.delta, seven_Para.rotate, seven_Para.scale);

                GeoPoint gpnt = new GeoPoint();
                GeoTransform.GeocenticToGeodetic(pnt, CLS_WKTS.CGCS2000_WKT_STRING, ref gpnt);

                GeoTransform.GeodeticToProjected(new GeoPoint(gpnt.Longitude, gpnt.Latitude, gpnt.Height), coordInfo.Project.Proj4.Proj4Str, ref pnt);
                pnt3d.X = pnt.X;
                pnt3d.Y = pnt.Y;
                pnt3d.Z = pnt.Z;
            }
            else
            {
                // Plain projection; Z is whatever GeodeticToProjected writes.
                GeoTransform.GeodeticToProjected(new GeoPoint(point_lonlat.Longitude, point_lonlat.Latitude, point_lonlat.Height), coordInfo.Project.Proj4.Proj4Str, ref pnt);
                pnt3d.X = pnt.X;
                pnt3d.Y = pnt.Y;
                pnt3d.Z = pnt.Z;
            }

            return pnt3d;
        }

        public static bool LatLong2Prj(CoordinateInfo coordinateInfo, GeoPoint latlongPnt, out Point3d XYZPnt)
        {
            XYZPnt = new Point3d();
            if (null != coordinateInfo?.Project)
            {
                string prj4Str = coordinateInfo.Project.Proj4.Proj4Str;

                EllipsoidTransParam ellipTransPara = coordinateInfo.EllipsoidTransParam;
                // The no-shift case covers a null parameter object, Empty type, Enabled 0, a
                // four-parameter set whose deltaX and deltaY are both 0, and a seven-parameter set
                // whose translation X, Y and rotation X, Y are all 0; scale and the Z parts are
                // not checked. Example: FourParam with zero deltas but rotate 0.5 is still
                // projected with no shift.
                if (ellipTransPara == null || ellipTransPara.Type == EllipsoidTransParamType.Empty || ellipTransPara.Enabled == 0 || (ellipTransPara.Param4.deltaX == 0 && ellipTransPara.Param4.deltaY == 0 && ellipTransPara.Type == EllipsoidTransParamType.FourParam)
                    || ((ellipTransPara.Param7.delta.X == 0 && ellipTransPara.Param7.delta.Y == 0 && ellipTransPara.Param7.rotate.X == 0 && ellipTransPara.Param7.rotate.Y == 0 && ellipTransPara.Type == EllipsoidTransParamType.SevenParam)))
                {
                    GeoTransform.GeodeticToProjected(latlongPnt, prj4Str, ref XYZPnt);
                    XYZPnt.Z = latlongPnt.Height;

                }
                else if (ellipTransPara.Type == EllipsoidTransParamType.FourParam)
                {

                    Point2d srcPnt = new Point2d();
                    Point3d proPnt = new Point3d();
                    GeoTransform.GeodeticToProjected(latlongPnt, prj4Str, ref proPnt);


                    // The inverse four-parameter values are applied after projection, the reverse
                    // order of Prj2LatLong, which applies Param4 before unprojecting.
                    GeoTransform.TransformBy4Parameters(
                        new Point2d(proPnt.X, proPnt.Y), ref srcPnt,
                        ellipTransPara.InverseParam4.rotate, ellipTransPara.InverseParam4.scale,
                        ellipTransPara.InverseParam4.deltaX, ellipTransPara.InverseParam4.deltaY);
                    XYZPnt = new Point3d(srcPnt.X, srcPnt.Y, latlongPnt.Height);

                    XYZPnt.Z = latlongPnt.Height;
                }
                else if (ellipTransPara.Type == EllipsoidTransParamType.SevenParam)
                {
                    Point3d geocPnt = new Point3d(), srcPnt = new Point3d();
                    // The seven-parameter path uses the setup's proj4 for the geocentric, geodetic
                    // and projected steps alike, with the inverse Param7 values; Z comes from the
                    // final projection.
                    GeoTransform.GeodeticToGeocentic(latlongPnt, prj4Str, ref geocPnt);
                    GeoTransform.TransformBy7Parameters(geocPnt, ref srcPnt, ellipTransPara.InverseParam7.delta, ellipTransPara.InverseParam7.rotate, ellipTransPara.InverseParam7.scale);
                    GeoPoint rstPnt = new GeoPoint();
                    GeoTransform.GeocenticToGeodetic(srcPnt, prj4Str, ref rstPnt);
                    GeoTransform.GeodeticToProjected(rstPnt, prj4Str, ref XYZPnt);
                }
                // True only says a projection was present, not that the transform changed the
                // point.
                return true;
            }
            else
                return false;
        }


        public static bool Prj2LatLong(CoordinateInfo coordinateInfo, Point3d XYZPnt, out GeoPoint latlongPnt)
        {
            latlongPnt = new GeoPoint();
            if (null != coordinateInfo.Project)
            {
                string prj4Str = coordinateInfo.Project.Proj4.Proj4Str;

                EllipsoidTransParam ellipTransPara = coordinateInfo.EllipsoidTransParam;
                // Same no-shift test as in LatLong2Prj, so both directions agree on when a shift
                // applies.
                if (ellipTransPara == null || ellipTransPara.Type == EllipsoidTransParamType.Empty || ellipTransPara.Enabled == 0 || (ellipTransPara.Param4.deltaX == 0 && ellipTransPara.Param4.deltaY == 0 && ellipTransPara.Type == EllipsoidTransParamType.FourParam)
                    || ((ellipTransPara.Param7.delta.X == 0 && ellipTransPara.Param7.delta.Y == 0 && ellipTransPara.Param7.rotate.X == 0 && ellipTransPara.Param7.rotate.Y == 0 && ellipTransPara.Type == EllipsoidTransParamType.SevenParam)))
                {
                    GeoTransform.ProjectedToGeodetic(XYZPnt, prj4Str, ref latlongPnt);
                }
                else if (ellipTransPara.Type == EllipsoidTransParamType.FourParam)
                {
                    Point2d srcPnt = new Point2d();
                    GeoPoint gpnt = new GeoPoint();
                    // The forward four-parameter values are applied in the projected plane before
                    // unprojecting; the input Z is passed through as the height.
                    GeoTransform.TransformBy4Parameters(
                        new Point2d(XYZPnt.X, XYZPnt.Y), ref srcPnt,
                        ellipTransPara.Param4.rotate, ellipTransPara.Param4.scale,
                        ellipTransPara.Param4.deltaX, ellipTransPara.Param4.deltaY);
                    GeoTransform.ProjectedToGeodetic(new Point3d(srcPnt.X, srcPnt.Y, XYZPnt.Z), prj4Str, ref gpnt);

                    latlongPnt = gpnt;
                }
                else if (ellipTransPara.Type == EllipsoidTransParamType.SevenParam)
                {
                    GeoPoint gpnt = new GeoPoint();
                    Point3d geocPnt = new Point3d(), srcPnt = new Point3d();
                    // Unprojects, converts to geocentric, applies the forward Param7 values and
                    // converts back to geodetic, all with the setup's proj4.
                    GeoTransform.ProjectedToGeodetic(XYZPnt, prj4Str, ref gpnt);
                    GeoTransform.GeodeticToGeocentic(gpnt, prj4Str, ref geocPnt);
                    GeoTransform.TransformBy7Parameters(geocPnt, ref srcPnt, ellipTransPara.Param7.delta, ellipTransPara.Param7.rotate, ellipTransPara.Param7.scale);
                    GeoTransform.GeocenticToGeodetic(srcPnt, prj4Str, ref latlongPnt);
                }
                return true;
            }
            else
                return false;
        }


        public static bool Prj2LatLong(string prj4Str, Point3d XYZPnt, out GeoPoint latlongPnt)
        {
            latlongPnt = new GeoPoint();
            try
            {
                // Any exception from GeoTransform reaches the caller, so this overload never
                // returns false.
                GeoTransform.ProjectedToGeodetic(XYZPnt, prj4Str, ref latlongPnt);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        public static bool LatLong2Prj(string prj4Str, GeoPoint latlongPnt, out Point3d XYZPnt)
        {
            XYZPnt = new Point3d();
            try
            {
                // Like the overload above, errors reach the caller and only true is returned.
                GeoTransform.GeodeticToProjected(latlongPnt, prj4Str, ref XYZPnt);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 经纬度转换为系统投影坐标
        /// </summary>
        /// <param name="point2d"></param>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public static Point2d Latlon_2_XYZ(Point3d point2d, int projectID = -1)
        {
            try
            {
                return new Point2d(0, 0);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 投影坐标点转经纬度
        /// </summary>
        /// <param name="point2d"></param>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public static Point2d XYZ_2_Latlon(Point2d point2d, int projectID = -1)
        {
            try
            {
                return new Point2d(0, 0);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 投影坐标点转经纬度
        /// EPSG为-1 或者字符串IO操作
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="prjFilePath"></param>
        /// <returns></returns>
        public static Point2d XYZ_2_Latlon(double x, double y, string prjFilePath)
        {
            try
            {
                int projectID = -1;
                if (!string.IsNullOrEmpty(prjFilePath))
                {
                }
                Point2d point = new Point2d(x, y);
                return point;
            }
            catch (Exception e)
            {
                return new Point2d(0, 0);
            }
        }
        /// <summary>
        /// 投影坐标点转经纬度
        /// EPSG
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="epsg"></param>
        /// <returns></returns>
        public static Point2d XYZ_2_Latlon(double x, double y, int epsg)
        {
            try
            {
                Point2d point = new Point2d(x, y);
                return point;
            }
            catch (Exception e)
            {
                return new Point2d(0, 0);
            }
        }
        /// <summary>
        /// 经纬度转换为系统投影坐标
        /// EPSG为-1 或者字符串IO操作
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <param name="prjFilePath"></param>
        /// <returns></returns>
        public static Point2d Latlon_2_XYZ(double lon, double lat, string prjFilePath)
        {
            try
            {
                string proj4 = "";
                int projectID = GetProjectID(proj4);
                return Latlon_2_XYZ(new Point3d(lon, lat), projectID);
            }
            catch (Exception e)
            {
                return new Point2d(0, 0);
            }
        }

        public static int GetProjectID(string proj4)
        {
            int ID = -1;
            return ID;
        }

        public static int GetProjectIDByPrj(string esriPrjFilePath)
        {
            string proj4 = "";
            return GetProjectID(proj4);
        }
        /// <summary>
        /// 增加坐标系统，并且生成工参文件
        /// </summary>
        /// <param name="txprjFilePath"></param>
        /// <param name="coordinateInfo"></param>
        /// <returns></returns>
        public static bool GenerateTxprjFile(string txprjFilePath, CoordinateInfo coordinateInfo)
        {
            // Returns true only when the file exists after writing; any exception gives false.
            bool ret = false;

            if (coordinateInfo == null)
            {
                return ret;
            }
            try
            {
                // A fresh object is written, so only the parts copied below reach the file.
                CoordinateInfo CoordinateInfo_toWrite = new CoordinateInfo();
                // A centre point takes precedence: when it is set, only the centre point is copied
                // and projection, origin and shift parameters are left out.
                if (coordinateInfo.CenterPnt.HasValue)
                {
                    CoordinateInfo_toWrite.CenterPnt = coordinateInfo.CenterPnt;
                }
                else if (coordinateInfo.CoordType == EnumCoordType.LonLat)
                {
                    // A longitude/latitude setup without a centre point is always written as EPSG
                    // 4326 WGS84, whatever projection it had.
                    CoordinateInfo_toWrite.Project = new Project();
                    CoordinateInfo_toWrite.Project.Type = EnumProjectType.EPSG;
                    CoordinateInfo_toWrite.Project.Param = "4326";
                    CoordinateInfo_toWrite.Project.SubBand = "WGS84";
                    CoordinateInfo_toWrite.CoordType = EnumCoordType.LonLat;
                }
                else
                {
                    switch (coordinateInfo.CoordType)
                    {
                        case EnumCoordType.Project:
                            CoordinateInfo_toWrite.Project = coordinateInfo.Project;
                            break;
                        case EnumCoordType.LonLat:
                            break;
                        case EnumCoordType.Geocentic:
                            break;
                    }

                    // The origin is copied only when it has a position and its type matches the
                    // setup's coordinate type.
                    if (null != coordinateInfo.SRSOrigin && coordinateInfo.SRSOrigin.OriginPostion.HasValue && coordinateInfo.SRSOrigin.Type == coordinateInfo.CoordType)
                    {
                        CoordinateInfo_toWrite.SRSOrigin = coordinateInfo.SRSOrigin;
                    }


                    // Shift parameters are written only when enabled, not Empty, and both the
                    // forward and inverse texts are non-empty.
                    if (coordinateInfo.EllipsoidTransParam?.Enabled == 1 &&
                        coordinateInfo.EllipsoidTransParam.Type != EllipsoidTransParamType.Empty)
                    {
                        if (!string.IsNullOrEmpty(coordinateInfo.EllipsoidTransParam.Param) &&
                            !string.IsNullOrEmpty(coordinateInfo.EllipsoidTransParam.InversParam))
                        {

                            CoordinateInfo_toWrite.EllipsoidTransParam = coordinateInfo.EllipsoidTransParam;
                        }
                    }
                }

                XmlHelper.WriteXml(CoordinateInfo_toWrite, txprjFilePath);
                // Success is judged only by the file existing after the write.
                if (File.Exists(txprjFilePath))
                {
                    ret = true;
                }
                return ret;
            }
            catch (Exception e)
            {
                return ret;
            }
        }

        /// <summary>
        /// 根据经纬度获取最推荐的坐标系统
        /// </summary>
        /// <param name="longitude"></param>
        /// <returns></returns>
        public static CoordinateInfo RecommendedCoordinateByMeridian(double longitude)
        {
            // The cast truncates, so for positive longitudes num*3 is the multiple of 3 at or
            // below, and the nearer of it and the next multiple is chosen, a tie keeping the
            // lower. Example: 118.6 gives 117 vs 120 with distances 1.6 and 1.4, so 120; 118.5
            // ties and stays 117.
            int num = (int)(longitude / 3);
            double centerLong = num * 3;
            if (Math.Abs(centerLong - longitude) > Math.Abs(centerLong + 3 - longitude))
                centerLong = (num + 1) * 3;

            // Picks the first type 0 row whose meridian equals the centre exactly and whose datum
            // Chinese name contains "2000"; rows with a zone are allowed here, and null is
            // returned when none matches.
            var tempInfo=coordinates.Find(item => (item.type == 0 && item.meridian == centerLong && item.datum_cn_name.Contains("2000")));
            return tempInfo?.ToCoordinateInfo();
        }



        /// <summary>
        /// 根据经度范围推荐 CGCS2000 三度带高斯-克吕格坐标系（与带号约定一致，忽略 zone）
        /// </summary>
        public static bool TryRecommendCgcs2000Gauss3(double minLongitude, double maxLongitude, out CoordinateInfo coordinateInfo, out string recommendedCaption)
        {
            coordinateInfo = null;
            recommendedCaption = null;
            // NaN or infinite bounds are rejected before any lookup.
            if (double.IsNaN(minLongitude) || double.IsNaN(maxLongitude) || double.IsInfinity(minLongitude) || double.IsInfinity(maxLongitude))
                return false;

            // Each edge is resolved to its own zone, and success requires both to give the same
            // meridian within 0.001, that is, the range fits in one zone. Example: 116.0 and 118.0
            // both give 117 and succeed; 116.0 and 119.0 give 117 and 120 and fail.
            CoordinateInfo low = RecommendCgcs2000Gauss3NoZoneByMeridian(minLongitude);
            CoordinateInfo high = RecommendCgcs2000Gauss3NoZoneByMeridian(maxLongitude);
            if (low?.Project == null || high?.Project == null)
                return false;

            var ld = low.ToSQLCoordinateData();
            var hd = high.ToSQLCoordinateData();
            if (ld == null || hd == null || Math.Abs(ld.meridian - hd.meridian) >= 0.001)
                return false;

            coordinateInfo = low;
            string desc = GetCoordinfoDescription(coordinateInfo);
            // The fallback caption formats the meridian with the invariant culture, so the decimal
            // separator does not depend on the user's locale.
            if (string.IsNullOrWhiteSpace(desc))
                desc = string.Format(System.Globalization.CultureInfo.InvariantCulture, "CGCS2000 高斯-克吕格 3° 带 中央东经 {0}°", ld.meridian);

            // The recommendation marker is added once; a description that already starts with it
            // is kept as is.
            recommendedCaption = desc.StartsWith("[推荐]", StringComparison.Ordinal)
                ? desc
                : "[推荐] " + desc;
            return true;
        }

        /// <summary>
        /// 在坐标库中查找与推荐逻辑一致、且**无 zone** 的 CGCS2000 高斯三度带 + 中央子午线离目标最近的带。
        /// 若用 <see cref="RecommendedCoordinateByMeridian"/> 再裁剪，有带号库项会被整行排除，推荐会失败或误报「区域跨越多个带」。
        /// </summary>
        private static CoordinateInfo RecommendCgcs2000Gauss3NoZoneByMeridian(double longitude)
        {
            if (double.IsNaN(longitude) || double.IsInfinity(longitude))
                return null;

            // Same rounding to the nearest multiple of 3 as RecommendedCoordinateByMeridian, so
            // both agree on the centre meridian.
            int num = (int)(longitude / 3);
            double centerLong = num * 3;
            if (Math.Abs(centerLong - longitude) > Math.Abs(centerLong + 3 - longitude))
                centerLong = (num + 1) * 3;

            // Filters on a meridian within 0.001, a non-empty datum Chinese name containing
            // "2000", a blank zone, and a 3-degree but not 6-degree classification; the first
            // matching row is returned.
            var tempInfo = coordinates.Find(item =>
                item.type == 0 &&
                Math.Abs(item.meridian - centerLong) < 0.001 &&
                !string.IsNullOrEmpty(item.datum_cn_name) &&
                item.datum_cn_name.Contains("2000") &&
                string.IsNullOrWhiteSpace(item.zone) &&
                IsCgcs2000Gauss3DegreeCoordinate(item) &&
                !IsCgcs2000Gauss6DegreeCoordinate(item));
            return tempInfo?.ToCoordinateInfo();
        }

        private static bool IsCgcs2000Gauss3DegreeCoordinate(CoordinateSQLData item)
        {
            if (item == null)
                return false;

            // Null text fields are treated as empty so the searches below run on every row.
            string cn = item.cn_name ?? string.Empty;
            string en = item.en_name ?? string.Empty;
            string proj = item.projection ?? string.Empty;
            string proj4 = item.projection_proj4 ?? string.Empty;
            string real = item.projection_real ?? string.Empty;

            // Tests run in order: 3-degree markers in the Chinese name, then a case-insensitive
            // "3-degree" in the English name, projection or proj4 text, then a fallback.
            if (cn.IndexOf("3度", StringComparison.Ordinal) >= 0 ||
                cn.IndexOf("三度", StringComparison.Ordinal) >= 0 ||
                cn.IndexOf("3°", StringComparison.Ordinal) >= 0)
                return true;

            if (en.IndexOf("3-degree", StringComparison.OrdinalIgnoreCase) >= 0 ||
                proj.IndexOf("3-degree", StringComparison.OrdinalIgnoreCase) >= 0 ||
                proj4.IndexOf("3-degree", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            // Fallback: a Gauss-Kruger row with no degree marker counts as 3-degree unless it
            // carries a 6-degree marker.
            return string.Equals(real, "Gauss-Kruger", StringComparison.OrdinalIgnoreCase) &&
                   !IsCgcs2000Gauss6DegreeCoordinate(item);
        }

        private static bool IsCgcs2000Gauss6DegreeCoordinate(CoordinateSQLData item)
        {
            if (item == null)
                return false;

            string cn = item.cn_name ?? string.Empty;
            string en = item.en_name ?? string.Empty;
            string proj = item.projection ?? string.Empty;
            string proj4 = item.projection_proj4 ?? string.Empty;

            // Any 6-degree marker in the Chinese name, or a case-insensitive "6-degree" in the
            // English name, projection or proj4 text, classifies the row; projection_real is not
            // consulted.
            return cn.IndexOf("6度", StringComparison.Ordinal) >= 0 ||
                   cn.IndexOf("六度", StringComparison.Ordinal) >= 0 ||
                   cn.IndexOf("6°", StringComparison.Ordinal) >= 0 ||
                   en.IndexOf("6-degree", StringComparison.OrdinalIgnoreCase) >= 0 ||
                   proj.IndexOf("6-degree", StringComparison.OrdinalIgnoreCase) >= 0 ||
                   proj4.IndexOf("6-degree", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// 读取图层经度范围（度）
        /// </summary>
        public static bool TryGetLonBoundsFromLayer(DalnoLin.Scene.Layer layer, out double minLongitude, out double maxLongitude)
        {
            minLongitude = double.NaN;
            maxLongitude = double.NaN;
            // A layer whose BoundingRegion equals the default value is treated as having no
            // bounds, and both outputs stay NaN.
            if (layer == null || layer.BoundingRegion.Equals(default(DalnoLin.Data.BoundingRegion)))
                return false;

            var rec = layer.BoundingRegion.Rectangle;
            // West and East are returned as stored, without reordering.
            minLongitude = rec.West;
            maxLongitude = rec.East;
            return true;
        }


        /// <summary>
        /// 根据图层推荐坐标系统
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public static CoordinateInfo RecommendedCoordinateByLayerBounds(DalnoLin.Scene.Layer layer)
        {
            var rec = layer.BoundingRegion.Rectangle;//数据的边界矩形

            // Midpoint of West and East. Example: West 116 and East 119 give 117.5, which rounds
            // to the 117 meridian.
            double midLongitude = (rec.West + rec.East) / 2.0;//区域中心经度

            return RecommendedCoordinateByMeridian(midLongitude);
        }
        /// <summary>
        /// 计算最底部工参状态文本描述
        /// </summary>
        /// <param name="_currentCoordinateInfo"></param>
        /// <returns></returns>
        public static string GetCoordinfoDescription(CoordinateInfo _currentCoordinateInfo)
        {
            // A setup without a projection, or one whose record conversion yields null, is
            // described as CGCS2000.
            if (_currentCoordinateInfo?.Project != null)
            {
                var coordinfo = _currentCoordinateInfo.ToSQLCoordinateData();
                if (coordinfo != null)
                {
                    // Without a Chinese name the text is built from the datum Chinese name, a
                    // custom-system label and the formatted central meridian; otherwise the stored
                    // name is used with one wording for the central meridian swapped for the
                    // other.
                    if (string.IsNullOrEmpty(coordinfo.cn_name))
                    {
                        return coordinfo.datum_cn_name + "  自定义坐标系  中央子午线 " + _currentCoordinateInfo.FormattedCMInfo;
                    }
                    else
                    {
                        return coordinfo.cn_name.Replace("中央经线", "中央子午线");
                    }
                }
                else
                {
                    return "CGCS2000";
                }
            }
            else
            {
                return "CGCS2000";
            }
        }
        #endregion
    }
}
