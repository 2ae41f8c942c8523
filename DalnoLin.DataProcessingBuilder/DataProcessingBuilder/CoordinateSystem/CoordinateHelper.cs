/*
 * Keeps process-wide caches, filled on first use, of coordinate systems, and converts points with
 * them. The SQLite database sits at a fixed path under the application folder. On first access it
 * is opened and the CoordinateEntity table registered, and if the file did not exist beforehand,
 * it is seeded from the CSV file of the same name. The coordinates list is read from it once;
 * insert, update and delete write to the database first and then mirror the change in that list.
 * decodeWKTstr turns projected WKT into a CoordinateEntity enriched from a matching cached row,
 * and the two transform methods move points between WGS84 longitude/latitude and a local system
 * using its four- or seven-parameter shift.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarneVex.CommonTools.DataBase.Sqlite;

namespace DalnoLin.DataProcessingBuilder.CoordinateSystem
{
    public class CoordinateHelper
    {
        private static List<WKTstring> _wkts;
        public static List<WKTstring> wkts
        {
            get
            {
                // Filled once from SRIDReader.GetSRIDsEx on first read and then kept for the life
                // of the process.
                if (_wkts == null)
                {
                    _wkts = SRIDReader.GetSRIDsEx().ToList();
                }
                return _wkts;
            }
        }

        private static string coordinateDBFilePath
        {
            get
            {
                // The path is relative to the application start folder. When the file exists, its
                // full, normalized path is returned; otherwise the combined path is returned as it
                // is.
                string dbFilePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "packages\\DalnoLinDll\\DataBuilder\\EngineeringCoordinate\\EngineeringCoordinate.db");
                if (File.Exists(dbFilePath))
                {
                    return Path.GetFullPath(dbFilePath);
                }
                else
                    return dbFilePath;
            }
        }

        private static SQLiteHelper _sqliteHelper;
        public static SQLiteHelper sqliteHelper
        {
            get
            {
                if (_sqliteHelper == null)
                {
                    // Existence is checked before the helper is constructed, so the CSV seed runs
                    // only when the file was absent at first access. An existing but empty
                    // database is not seeded.
                    bool newDataBase = !File.Exists(coordinateDBFilePath);
                    _sqliteHelper = new SQLiteHelper(coordinateDBFilePath);
                    _sqliteHelper.Register<CoordinateEntity>();
                    // The seed file is the database path with .csv in place of .db, in the same
                    // folder.
                    if (newDataBase) SQLiteSeed.Fill<CoordinateEntity>(_sqliteHelper, Path.ChangeExtension(coordinateDBFilePath, ".csv"));
                }
                return _sqliteHelper;
            }
        }

        private static List<CoordinateEntity> _coordinates;
        public static List<CoordinateEntity> coordinates
        {
            get
            {
                if (_coordinates == null)
                {
                    // Loaded once through an empty search and never reloaded in this class.
                    // insert, update and delete below keep it in step with the database.
                    _coordinates = sqliteHelper.QueryList<CoordinateEntity, CoordinateEntitySearch>(new CoordinateEntitySearch() { });
                }
                return _coordinates;
            }
        }

        public static List<string> getDatumCnNameDistinct(string projection_real)
        {
            // Returns the Chinese datum names of preset rows (type 0) whose projection_real equals
            // the argument exactly. Other rows map to null and are dropped, and duplicates are
            // removed. Blank input gives an empty list.
            if (string.IsNullOrWhiteSpace(projection_real)) return new List<string>();
            var temp = coordinates.Select(item => item.type == 0 && projection_real.Equals(item.projection_real) ? item.datum_cn_name : null).ToList();
            return temp.Where(item => item != null).Distinct().ToList();
        }

        public static CoordinateEntity decodeWKTstr(string strWKT)
        {
            string datum;
            // Only projected WKT is accepted, and a string with fewer than 10 comma parts is
            // rejected.
            if (string.IsNullOrWhiteSpace(strWKT) || !strWKT.StartsWith("PROJCS[")) return null;
            // The bracket tree is not parsed. The string is cut at commas, each part is checked
            // for a keyword, and values come from the one or two parts after it. For example,
            // SPHEROID["WGS_1984",6378137.0,298.257223563] gives the parts SPHEROID["WGS_1984",
            // 6378137.0 and 298.257223563].
            string[] results = strWKT.Split(',');
            if (results.Length < 10) return null;
            string n1 = "", n2 = "", n3 = "", unit1 = ""; datum = ""; string n5 = ""; double n6 = 0, n7 = 0, n10 = 0, n11 = 0, n12 = 0;
            double false_easting_value = 0, false_northing_value = 0, scale_value = 0, unit1_value = 0; long epsg_auth_value = 0;

            for (int i = 0; i < results.Length; i++)
            {
                // The keyword checks run in the order listed, and the first keyword found in a
                // part wins. A keyword that appears several times, such as UNIT for both degrees
                // and metres, ends with the value from its last occurrence.
                string strKey = results[i].Trim();
                if (strKey.Contains("PROJCS"))//名称
                {
                    n1 = h(strKey, "PROJCS");
                }
                else if (strKey.Contains("DATUM"))//基准面名称
                {
                    datum = h(strKey, "DATUM");
                }
                else if (strKey.Contains("SPHEROID"))//长半轴，短半轴
                {
                    n3 = h(strKey, "SPHEROID");
                    if (i < results.Length - 2)
                    {
                        // The two numbers are the semi-major axis and the inverse flattening. For
                        // example, 6378137 − 6378137/298.257223563 rounded to 9 decimals gives b =
                        // 6356752.314245179.
                        double.TryParse(h(results[i + 1], "").Trim(), out n10);
                        double.TryParse(h(results[i + 2], "").Trim(), out n12);//扁率
                        if (n12 == 0)//如果扁率为0，则是圆球体，短半轴和长半轴相等
                        {
                            n11 = n10;
                        }
                        else//否则正常计算
                        {
                            n11 = Math.Round(n10 - (n10 / n12), 9);//短轴=长轴-扁率系数(是个小数，不过按照WKT实际需求应该转换成长度值，保留小数点9位）
                        }
                    }
                }
                else if (strKey.Contains("PROJECTION"))//投影类型
                {
                    n5 = h(strKey, "PROJECTION");
                }
                else if (strKey.Contains("PARAMETER"))//一些参数
                {
                    // Parameter names are lowercased and matched by substring, for example
                    // False_Easting becomes false_easting. The value comes from the next part with
                    // its brackets removed.
                    string flagParam = h(strKey, "PARAMETER").ToLower();
                    if (i < results.Length - 1)
                    {
                        string param_value = h(results[i + 1], "").Trim();
                        if (flagParam.Contains("central_meridian")) //中央子午线经度（本初子午线和中央子午线之间的角度）
                        {
                            double.TryParse(param_value, out n6);
                        }
                        else if (flagParam.Contains("latitude_of_origin"))//投影坐标系的原点纬度
                        {
                            double.TryParse(param_value, out n7);
                        }
                        else if (flagParam.Contains("scale_factor"))//比例系数
                        {
                            double.TryParse(param_value, out scale_value);
                        }
                        else if (flagParam.Contains("false_easting"))// 投影坐标原点的东距（返回x轴坐标）
                        {
                            double.TryParse(param_value, out false_easting_value);
                        }
                        else if (flagParam.Contains("false_northing"))//投影坐标原点的北距（返回y轴坐标）
                        {
                            double.TryParse(param_value, out false_northing_value);
                        }
                    }
                }
                else if (strKey.Contains("UNIT"))//UNIT["Degree",0.0174532925199433]
                {
                    unit1 = h(strKey, "UNIT");
                    if (i < results.Length - 1)
                    {
                        string unit_value = h(results[i + 1], "").Trim();
                        double.TryParse(unit_value, out unit1_value);
                    }
                }
                else if (strKey.Contains("AUTHORITY"))
                {
                    string flagAuthority = h(strKey, "AUTHORITY").ToLower();
                    // Only an AUTHORITY part naming EPSG is read, and each later one overwrites
                    // the earlier, so the last EPSG authority in the string is kept.
                    if (i < results.Length - 1 && flagAuthority.Contains("epsg"))
                    {
                        string epsg_value = h(results[i + 1], "").Trim();
                        long.TryParse(epsg_value, out epsg_auth_value);
                    }
                }
            }
            //中央经线、假东、假北都为0则无效
            if (n6 == 0 && false_easting_value == 0 && false_northing_value == 0)
            {
                return null;
            }
            string n8_real = "", n7_proj4 = "", n9_ellipsoidProj4 = "";
            // Sets the display name (projection_real) and the proj4 name. Transverse_Mercator
            // counts as UTM only when the name contains upper-case "UTM"; otherwise it becomes
            // Gauss-Kruger with tmerc. Other projections leave both names empty for the cache
            // lookup below to fill.
            if (n5 == "Transverse_Mercator")
            {
                if (n1.Contains("UTM"))
                {
                    n8_real = "UTM";
                    n7_proj4 = "utm";
                }
                else
                {
                    n8_real = "Gauss-Kruger";
                    n7_proj4 = "tmerc";
                }
            }
            else if (n5 == "Gauss_Kruger")
            {
                n5 = "Gauss-Kruger";
                n8_real = "Gauss-Kruger";
                n7_proj4 = "tmerc";
            }
            // These renames happen before the cache lookup, which needs a cached datum to occur
            // inside this name. Any other name is kept as parsed.
            if (datum == "D_WGS84")
            {
                datum = "WGS_1984";
            }
            else if (datum == "D_BEIJING_1954")
            {
                datum = "Beijing_1954";
            }

            string datum_cn_name = "";
            // The first cached row whose datum is a substring of the parsed datum supplies the
            // ellipsoid and Chinese datum names, and the projection names only where none was
            // parsed above. A null datum on a cached row would throw here.
            CoordinateEntity temp = coordinates.FirstOrDefault(item => datum.Contains(item.datum));
            if (temp != null)
            {
                n5 = string.IsNullOrEmpty(n5) ? temp.projection : n5;
                n8_real = string.IsNullOrEmpty(n8_real) ? temp.projection_real : n8_real;
                n7_proj4 = string.IsNullOrEmpty(n7_proj4) ? temp.projection_proj4 : n7_proj4;
                datum = temp.datum;
                datum_cn_name = temp.datum_cn_name;

                n3 = temp.ellipsoid;
                n9_ellipsoidProj4 = temp.ellipsoid_proj4;
            }

            if (n1.ToLower().Contains("zone"))//获取带号
            {
                // The zone is cut from the lowercased name: WGS_1984_UTM_Zone_50N leaves "_50n"
                // after "zone", which becomes "50n".
                n2 = n1.ToLower().Substring(n1.ToLower().IndexOf("zone") + "zone".Length).Trim().Replace("_", "");
            }

            // The new entity gets a fresh tick id and keeps type 1. srid, wkid and proj4 stay
            // unset.
            CoordinateEntity coordinate = new CoordinateEntity();
            coordinate.en_name = n1;
            coordinate.zone = n2;
            coordinate.ellipsoid = n3;
            coordinate.ellipsoid_a = n10;
            coordinate.ellipsoid_b = n11;
            coordinate.ellipsoid_alpha = n12;
            coordinate.datum = datum;
            coordinate.datum_cn_name = datum_cn_name;
            coordinate.projection = n5;
            coordinate.projection_real = n8_real;
            coordinate.projection_proj4 = n7_proj4;
            coordinate.unit = unit1;
            coordinate.unit_value = unit1_value;
            coordinate.latitude = n7;
            coordinate.meridian = n6;
            coordinate.false_east = false_easting_value;
            coordinate.false_north = false_northing_value;
            coordinate.epsg = epsg_auth_value;
            coordinate.scale_factor = scale_value;
            coordinate.ellipsoid_proj4 = n9_ellipsoidProj4;
            coordinate.wkt = strWKT;

            return coordinate;
        }

        public static void update(CoordinateEntity entity)
        {
            if (entity == null) return;
            // The database is written first, and then the cached row with the same id is replaced
            // by this object. If no cached row has that id, the cache is left as it is.
            sqliteHelper.Update(entity);
            for (int i = 0; i < coordinates.Count; i++)
            {
                if (entity.id.Equals(coordinates[i]?.id))
                {
                    coordinates[i] = entity;
                    return;
                }
            }
        }

        public static void insert(CoordinateEntity entity)
        {
            if (entity == null) return;
            // Added to the cache without checking for an existing row with the same id.
            sqliteHelper.Insert(entity);
            coordinates.Add(entity);
        }

        public static void delete(CoordinateEntity entity)
        {
            if (entity == null) return;
            sqliteHelper.Delete(entity);
            // The cache entry is removed through List.Remove, which matches by Equals, whereas
            // update matches by id. With no match, the list is unchanged.
            coordinates.Remove(entity);
        }

        /// <summary>
        /// 本地平面坐标到球面的经纬度坐标（该方法是在局部使用，返回可能不是wgs84）
        /// </summary>
        /// <param name="point_lonlat">本地平面坐标点</param>
        /// <param name="coordInfo">坐标系信息</param>
        /// <returns>返回值可能是wgs84，也可能是其他的，给Wgs84MapView使用必须外部后处理转wgs84</returns>
        public static GSOPoint3d LocalLatLon2WGS84LatLon(GSOPoint3d point_lonlat, CoordinateInfo coordInfo)
        {
            // If coordInfo is null, the result is the zero point. If the shift type is neither four
            // nor seven parameters, the local point is taken as WGS84 as it is.
            GSOPoint3d point = GSOPoint3d.Zero;
            if (coordInfo == null) return point;

            GSOPoint3d temp = new GSOPoint3d();

            //先带带转经纬度是没问题的，但是经纬度转带带就有问题！！！

            if (coordInfo.EllipsoidTransParam?.Type == EllipsoidTransParamType.FourParam)
            {
                // The same Proj4Str is used to project and to unproject, so the shift is applied
                // in that plane and the result is longitude/latitude on the same ellipsoid.
                var param = coordInfo.EllipsoidTransParam.Param4;
                // On the four-parameter path the point is projected first, shifted in the plane
                // and then turned back into longitude and latitude.
                GSOGeoTransform.GeodeticToProjected(point_lonlat, coordInfo.Project.Proj4.Proj4Str, out temp);
                //需要先进行4参数，然后带带转经纬度
                GSOPoint2d result2d = new GSOPoint2d();
                result2d.X = temp.X;
                result2d.Y = temp.Y;
                // TransformBy4Parameters works on 2D points, so X and Y are copied out and back,
                // and the Z from the projection is kept.
                GSOGeoTransform.TransformBy4Parameters(result2d, out result2d, param.deltaX, param.deltaY, param.rotate, param.scale);
                temp.X = result2d.X;
                temp.Y = result2d.Y;
                GSOGeoTransform.ProjectedToGeodetic(temp, coordInfo.Project.Proj4.Proj4Str, out temp);
                point.X = temp.X;
                point.Y = temp.Y;
                point.Z = temp.Z;
            }
            else if (coordInfo.EllipsoidTransParam?.Type == EllipsoidTransParamType.SevenParam)
            {
                var param = coordInfo.EllipsoidTransParam.Param7;
                // The geocentric conversion uses the coordinate system's own ellipsoid on the way in
                // and WGS84 on the way out, which is the reverse of the order LonLat2Local uses.
                GSOGeoTransform.GeodeticToGeocentic(point_lonlat, coordInfo.Project.Proj4.Proj4Str, out temp);
                GSOGeoTransform.TransformBy7Parameters(temp, out temp, param.delta, param.rotate, param.scale);
                //经纬度转地心后打7参数，然后地心转经纬度（经纬度就是wgs84经纬度了）
                GSOGeoTransform.GeocenticToGeodetic(temp, CLS_WKTS.WGS84_WKT_STRING, out temp);
                point.X = temp.X;
                point.Y = temp.Y;
                point.Z = temp.Z;
            }
            else
            {
                // This branch also covers a null EllipsoidTransParam, because the ?. comparisons
                // above are then false.
                point = point_lonlat;
            }

            return point;
        }

        /// <summary>
        /// WGS84经纬度到本地投影坐标
        /// </summary>
        /// <param name="point_lonlat"></param>
        /// <param name="coordInfo"></param>
        /// <returns></returns>
        public static GSOPoint3d LonLat2Local(GSOPoint3d point_lonlat, CoordinateInfo coordInfo)
        {
            GSOPoint3d point = new GSOPoint3d();
            // A missing coordInfo or Project gives a default-constructed point.
            if (coordInfo == null || coordInfo.Project == null) return point;

            GSOPoint3d temp = new GSOPoint3d();

            //先带带转经纬度是没问题的，但是经纬度转带带就有问题！！！

            if (coordInfo.EllipsoidTransParam?.Type == EllipsoidTransParamType.FourParam && coordInfo.EllipsoidTransParam?.Param != null)
            {
                // Besides the type, the Param text must be non-null for either shift to apply.
                // Otherwise the point is only projected, in the last branch.
                var param = coordInfo.EllipsoidTransParam.Param4;
                GSOGeoTransform.GeodeticToProjected(point_lonlat, coordInfo.Project.Proj4.Proj4Str, out temp);
                //需要先进行4参数，然后带带转经纬度
                GSOPoint2d result2d = new GSOPoint2d();
                result2d.X = temp.X;
                result2d.Y = temp.Y;
                GSOGeoTransform.TransformBy4Parameters(result2d, out result2d, param.deltaX, param.deltaY, param.rotate, param.scale);
                point.X = result2d.X;
                point.Y = result2d.Y;
                // Z is taken from the input, not from the projection.
                point.Z = point_lonlat.Z;
            }
            else if (coordInfo.EllipsoidTransParam?.Type == EllipsoidTransParamType.SevenParam && coordInfo.EllipsoidTransParam?.Param != null)
            {
                var param = coordInfo.EllipsoidTransParam.Param7;
                // The point goes from WGS84 to geocentric, is shifted by seven parameters, comes
                // back on the coordinate system's own ellipsoid, and is then projected. The order
                // matters because the shift is defined on geocentric coordinates.
                GSOGeoTransform.GeodeticToGeocentic(point_lonlat, CLS_WKTS.WGS84_WKT_STRING, out temp);
                GSOGeoTransform.TransformBy7Parameters(temp, out temp, param.delta, param.rotate, param.scale);
                //经纬度转地心后打7参数，然后地心转经纬度，再投影到本地平面
                GSOGeoTransform.GeocenticToGeodetic(temp, coordInfo.Project.Proj4.Proj4Str, out temp);
                GSOGeoTransform.GeodeticToProjected(temp, coordInfo.Project.Proj4.Proj4Str, out temp);
                point.X = temp.X;
                point.Y = temp.Y;
                point.Z = temp.Z;
            }
            else
            {
                // With no shift, the point is only projected with the system's proj4 string.
                GSOGeoTransform.GeodeticToProjected(point_lonlat, coordInfo.Project.Proj4.Proj4Str, out temp);
                point.X = temp.X;
                point.Y = temp.Y;
                point.Z = temp.Z;
            }

            return point;
        }

        /// <summary>
        /// Removes the key, square brackets and double quotes, then trims. For example,
        /// PARAMETER["False_Easting" with key PARAMETER gives False_Easting, and 500000.0]] with an
        /// empty key gives 500000.0. The key is removed wherever it occurs, not only at the start.
        /// </summary>
        internal static string h(string strSource, string replaceKey, bool isLower = false)
        {
            if (string.IsNullOrWhiteSpace(replaceKey))
                return strSource.Replace("[", "").Replace("]", "").Replace("\"", "").Trim();
            else
                return strSource.Replace(replaceKey, "").Replace("[", "").Replace("]", "").Replace("\"", "").Trim();
        }
    }
}
