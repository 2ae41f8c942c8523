/*
 * Converts between coordinate system descriptions. WKTstring turns its stored WKT, PROJCS and
 * parameter strings into a proj4 transverse Mercator string, and maps between WKID ranges, datum
 * name prefixes, proj4 ellps names and Chinese display names. Proj4Entity splits a proj4 string
 * into typed fields and builds a string back from them. CLS_WKTS holds four geographic WKT texts.
 * The English names returned by getPrjEnNameByWKID and getPrjEnName are the prefixes
 * getProj4EllpsByPrjDatum matches and the keys getPrjCnName takes, so these lookups chain.
 * Proj4Str's getter and setter are the two directions of one conversion, with decodeProj4Str doing
 * the parsing.
 */
using System;
using System.Linq;

namespace DalnoLin.DataProcessingBuilder.CoordinateSystem
{
    /// <summary>
    /// WKT
    /// </summary>
    public class WKTstring : LSEntity
    {
        /// <summary>
        /// 空间参考描述ID
        /// </summary>
        public int WKID { get; set; }
        /// <summary>
        /// Prj
        /// </summary>
        public string WKT { get; set; }
        /// <summary>
        /// PROJCS
        /// </summary>
        public string PROJCS { get; set; }
        /// <summary>
        /// DATUM
        /// </summary>
        public string DATUM { get; set; }
        /// <summary>
        /// These are kept as text. ToProj4String reads only Meridian, Easting and Northing and
        /// places them as-is, while k and lat_0 are fixed in its templates.
        /// </summary>
        public string Factor { get; set; }
        public string Latitude { get; set; }
        public string Meridian { get; set; }
        public string Easting { get; set; }
        public string Northing { get; set; }
        /// <summary>
        /// 转Proj4
        /// </summary>
        /// <returns></returns>
        public string ToProj4String()
        {
            string proj4String = string.Empty;
            // A WKT that mentions UTM anywhere takes the UTM template with scale 0.9996 on the
            // WGS84 datum. Any other text, or a null or blank WKT, goes to the else branch.
            if (!string.IsNullOrWhiteSpace(this.WKT) && this.WKT.Contains("UTM"))
            {
                proj4String =
                    string.Format("+proj=tmerc +lat_0=0 +lon_0={0} +k=0.9996 +x_0={1} +y_0={2} +datum=WGS84 +units=m +no_defs",
                        Meridian, Easting, Northing);
            }
            else
            {
                // Takes the PROJCS text before its first slash, trimmed, as the datum name; for
                // example "Xian 1980 / 3-degree Gauss-Kruger CM 114E" gives "Xian 1980", which
                // maps to iau76. PROJCS must not be null on this branch, or calling Split on it
                // throws.
                string ellps =
                    WKTstring.getProj4EllpsByPrjDatum(this.PROJCS.Split('/')[0].Trim());

                // The non-UTM template uses scale 1 and the ellps found above; a prefix matching
                // none of the known names puts an empty ellps value into the string.
                proj4String =
                    string.Format("+proj=tmerc +lat_0=0 +lon_0={0} +k=1 +x_0={1} +y_0={2} +ellps={3}" +
                                  " +units=m +no_defs", Meridian, Easting, Northing, ellps);
            }
            return proj4String;
        }
        /// <summary>
        /// 根据Proj4Ellps定义的Ellps到国家坐标
        /// </summary>
        /// <param name="proj4Ellps"></param>
        /// <returns></returns>
        public static string getPrjDatumByProj4Ellps(string proj4Ellps)
        {
            // Exact, case-sensitive match on the proj4 ellps name. Any other value, null included,
            // reaches default and gives WGS_1984, so the result is never empty.
            string datumLocal = "";
            switch (proj4Ellps)
            {
                case "GRS80":
                    datumLocal = "China_2000";
                    break;
                case "krass":
                    datumLocal = "Beijing_1954";
                    break;
                case "iau76":
                    datumLocal = "Xian_1980";
                    break;
                case "WGS84":
                    datumLocal = "WGS_1984";
                    break;
                default:
                    datumLocal = "WGS_1984";
                    break;
            }
            return datumLocal;
        }
        /// <summary>
        /// 根据坐标名称返回proj4ellps的参数
        /// </summary>
        /// <param name="prjDatum"></param>
        /// <returns></returns>
        public static string getProj4EllpsByPrjDatum(string prjDatum)
        {
            // Prefix match, tested in this order, against the English names that
            // getPrjEnNameByWKID and getPrjEnName produce. A name matching none returns an empty
            // string, and a null argument throws on StartsWith.
            string ellpsLocal = "";
            if (prjDatum.StartsWith("CGCS2000"))
            {
                ellpsLocal = "GRS80";
            }
            else if (prjDatum.StartsWith("Beijing 1954"))
            {
                ellpsLocal = "krass";
            }
            else if (prjDatum.StartsWith("Xian 1980"))
            {
                ellpsLocal = "iau76";
            }
            else if (prjDatum.StartsWith("WGS 84"))
            {
                ellpsLocal = "WGS84";
            }
            return ellpsLocal;
        }

        /// <summary>
        /// Maps a WKID to one of four English datum names by fixed inclusive ranges tested in this
        /// order; for example 32650 falls in the first range and gives WGS 84. A WKID outside every
        /// range returns an empty string.
        /// </summary>
        public static string getPrjEnNameByWKID(int WKID)
        {
            string prjName = "";
            if ((WKID >= 32601 && WKID <= 32660) || (WKID >= 32701 && WKID <= 32760))
            {
                prjName = "WGS 84";
            }
            else if (WKID >= 2327 && WKID <= 2390)
            {
                prjName = "Xian 1980";
            }
            else if (WKID >= 4491 && WKID <= 4554)
            {
                prjName = "CGCS2000";
            }
            else if (WKID >= 2401 && WKID <= 2442 || WKID >= 21413 && WKID <= 21423 || WKID >= 21453 && WKID <= 21463 || WKID >= 21473 && WKID <= 21483)
            {
                // The condition above needs no extra parentheses because && binds tighter than ||,
                // so it reads as four separate inclusive ranges.
                prjName = "Beijing 1954";
            }
            return prjName;
        }
        /// <summary>
        /// CGCS2000(国家2000)/西安80/高斯-克吕格/北京54
        /// </summary>
        /// <param name="cnName"></param>
        /// <returns></returns>
        public static string getPrjEnName(string cnName)
        {
            string EnName = "";
            // Exact match on the display names; unknown or null input returns an empty string.
            // getPrjCnName reverses the same four pairs.
            switch (cnName)
            {
                case "CGCS2000(国家2000)":
                    EnName = "CGCS2000";
                    break;
                case "西安80":
                    EnName = "Xian 1980";
                    break;
                case "北京54":
                    EnName = "Beijing 1954";
                    break;
                case "WGS84":
                    EnName = "WGS 84";
                    break;
                default:
                    break;
            }
            return EnName;
        }

        public static string getPrjCnName(string enName)
        {
            string cnName = "";
            // Each of the four English names maps back to the display string getPrjEnName accepts,
            // so a round trip through both returns the input. Anything else gives an empty string.
            switch (enName)
            {
                case "CGCS2000":
                    cnName = "CGCS2000(国家2000)";
                    break;
                case "Xian 1980":
                    cnName = "西安80";
                    break;
                case "Beijing 1954":
                    cnName = "北京54";
                    break;
                case "WGS 84":
                    cnName = "WGS84";
                    break;
                default:
                    break;
            }
            return cnName;
        }
    }

    /// <summary>
    /// Proj4参数描述类
    /// </summary>
    public class Proj4Entity
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public Proj4Entity()
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="proj4Str"></param>
        public Proj4Entity(string proj4Str)
        {
            // Fills the properties at construction; a null or blank string leaves every property
            // null.
            decodeProj4Str(proj4Str);
        }
        /// <summary>
        /// 投影方法
        /// </summary>
        public string Projection { get; set; }
        /// <summary>
        /// 分带
        /// </summary>
        public string Zone { get; set; }
        /// <summary>
        /// 基准
        /// </summary>
        public string Datum { get; set; }
        /// <summary>
        /// 椭球体
        /// </summary>
        public string Ellipsoid { get; set; }

        /// <summary>
        /// 椭球towgs84参数
        /// </summary>
        public string Ellipsoid_towgs84 { get; set; }

        /// <summary>
        /// 椭球体参数a
        /// </summary>
        public double? Ellipsoid_a { get; set; }
        /// <summary>
        /// 椭球体参数b
        /// </summary>
        public double? Ellipsoid_b { get; set; }
        /// <summary>
        /// 尺度因子k
        /// </summary>
        public double? Factor { get; set; }
        /// <summary>
        /// 中央勒卡
        /// </summary>
        public double? Latitude { get; set; }
        /// <summary>
        /// 中央子午线
        /// </summary>
        public double? Meridian { get; set; }
        /// <summary>
        /// 东偏
        /// </summary>
        public double? Easting { get; set; }
        /// <summary>
        /// 北偏
        /// </summary>
        public double? Northing { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Units { get; set; }
        /// <summary>
        /// 解构Proj4字符串
        /// </summary>
        /// <param name="proj4Str"></param>
        public void decodeProj4Str(string proj4Str)
        {
            // Null or blank input changes nothing, so values from an earlier decode survive.
            if (string.IsNullOrWhiteSpace(proj4Str))
                return;
            // Splitting on '+' gives one token per parameter. The text before the first '+'
            // becomes a token too and only fills a field if it contains a key.
            string[] proje4Strs = proj4Str.Split('+');
            bool isSouth = false;
            // Each token is matched with Contains rather than an exact key, and only the first
            // matching branch runs, so the order of these checks decides which field a token
            // fills. A key given twice keeps its last value, tokens with no known key such as
            // no_defs are skipped, and fields not named in the string keep whatever they held
            // before.
            for (int i = 0; i < proje4Strs.Length; i++)
            {
                if (proje4Strs[i].Contains("proj="))
                {
                    this.Projection = proje4Strs[i].Replace("proj=", "").Trim();
                }
                else if (proje4Strs[i].Contains("k="))
                {
                    double value;
                    // The number is parsed with the current culture; text that fails to parse
                    // leaves Factor as it was rather than clearing it.
                    if (double.TryParse(proje4Strs[i].Replace("k=", "").Trim(),out value))
                        this.Factor = value;
                }
                else if (proje4Strs[i].Contains("ellps="))
                {
                    this.Ellipsoid = proje4Strs[i].Replace("ellps=", "").Trim();
                }
                else if (proje4Strs[i].Contains("datum="))
                {
                    this.Datum = proje4Strs[i].Replace("datum=", "").Trim();
                }
                else if (proje4Strs[i].Contains("towgs84="))
                {
                    this.Ellipsoid_towgs84 = proje4Strs[i].Replace("towgs84=", "").Trim();
                }
                else if (proje4Strs[i].Contains("a="))
                {
                    double value;
                    if (double.TryParse(proje4Strs[i].Replace("a=", "").Trim(), out value))
                        this.Ellipsoid_a = value;
                }
                else if (proje4Strs[i].Contains("b="))
                {
                    double value;
                    if (double.TryParse(proje4Strs[i].Replace("b=", "").Trim(), out value))
                        this.Ellipsoid_b = value;
                }
                else if (proje4Strs[i].Contains("zone="))
                {
                    this.Zone = proje4Strs[i].Replace("zone=", "").Trim();
                }
                else if (proje4Strs[i].Contains("south"))
                {
                    // The south flag has no value, so it is only recorded here and applied after
                    // every token is read, wherever it appears in the string.
                    isSouth = true;
                }
                else if (proje4Strs[i].Contains("lat_0="))
                {
                    double value;
                    if (double.TryParse(proje4Strs[i].Replace("lat_0=", "").Trim(), out value))
                        this.Latitude = value;
                }
                else if (proje4Strs[i].Contains("lon_0="))
                {
                    double value;
                    if(double.TryParse(proje4Strs[i].Replace("lon_0=", "").Trim(), out value))
                    this.Meridian = value;
                }
                else if (proje4Strs[i].Contains("x_0="))
                {
                    double value;
                    if (double.TryParse(proje4Strs[i].Replace("x_0=", "").Trim(), out value))
                        this.Easting = value;
                }
                else if (proje4Strs[i].Contains("y_0="))
                {
                    double value;
                    if (double.TryParse(proje4Strs[i].Replace("y_0=", "").Trim(), out value))
                        this.Northing = value;
                }
                else if (proje4Strs[i].Contains("units="))
                {
                    this.Units = proje4Strs[i].Replace("units=", "").Trim();
                }
            }

            // Example: "+zone=50 +south" leaves Zone as "50S". With south but no zone token, a
            // null Zone becomes "S".
            if (isSouth)
                this.Zone += "S";
        }
        /// <summary>
        /// Proj4字符串
        /// </summary>
        public string Proj4Str
        {
            get
            {
                string result = "";
                #region 投影
                // Parts are written in a fixed order: proj, ellipsoid, zone, towgs84, lat_0,
                // lon_0, k, x_0, y_0, units, then no_defs. Numbers become text with the current
                // culture.
                if (!string.IsNullOrWhiteSpace(Projection))
                {
                    // Reading the string also rewrites Projection itself from Gauss-Kruger to
                    // tmerc, so this getter changes the object's state.
                    if (Projection == "Gauss-Kruger")
                    {
                        Projection = "tmerc";
                    }
                    result = result + " +proj=" + Projection.ToLower();
                }
                else
                {
                    // With no projection set, the string still declares tmerc.
                    result += " +proj=tmerc";
                }
                #endregion
                #region 椭球
                if (Ellipsoid == "iau76")
                {
                    // iau76 is written as explicit a and b, not as an ellps name; with neither
                    // set, the Xian 1980 a and rf are written.
                    if (Ellipsoid_a == null && Ellipsoid_b == null)
                    {
                        result = result + " +a=6378140 +rf=298.257";
                    }
                    // A set a or b is written in place of the default pair, so with only a set the
                    // output has a but no b or rf.
                    if (Ellipsoid_a != null)
                    {
                        result = result + " +a=" + Ellipsoid_a;
                    }

                    if (Ellipsoid_b != null)
                    {
                        result = result + " +b=" + Ellipsoid_b;
                    }
                }
                else if (Ellipsoid == "WGS84")
                {
                    // WGS84 as the ellipsoid is written as a datum, and the Datum property is not
                    // written in this case.
                    result = result + " +datum=" + Ellipsoid;
                }
                else
                {
                    // Any other named ellipsoid goes out as ellps; Datum, a and b are written only
                    // when Ellipsoid is blank.
                    if (!string.IsNullOrWhiteSpace(Ellipsoid))
                    {
                        result = result + " +ellps=" + Ellipsoid;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(Datum))
                        {
                            result = result + " +datum=" + Datum;
                        }
                        if (Ellipsoid_a != null)
                        {
                            result = result + " +a=" + Ellipsoid_a;
                        }

                        if (Ellipsoid_b != null)
                        {
                            result = result + " +b=" + Ellipsoid_b;
                        }
                    }
                }
                #endregion
                #region 带号 
                if (!string.IsNullOrWhiteSpace(Zone))
                {
                    // Every N and S is removed from the upper-cased zone, and a trailing S in
                    // either case adds the south flag; "50s" gives " +zone=50 +south" and "50N"
                    // gives " +zone=50".
                    result = result + " +zone=" + Zone.ToUpper().Replace("N", "").Replace("S", "");
                    if (Zone.ToUpper().EndsWith("S"))
                    {
                        result += " +south";
                    }
                }
                #endregion
            
                // An explicit towgs84 value takes precedence. Otherwise only the krass ellipsoid
                // gets the fixed seven-value towgs84, and every other ellipsoid gets none.
                if (!string.IsNullOrWhiteSpace(Ellipsoid_towgs84))
                {
                    result = result + " +towgs84=" + Ellipsoid_towgs84;
                }
                else if (Ellipsoid == "krass")
                {
                    result = result + " +towgs84=15.8,-154.4,-82.3,0,0,0,0";
                }
                #region 中央勒卡
                if (Latitude != null)
                {
                    result = result + " +lat_0=" + Latitude;
                }
                #endregion
                #region 中央子午线
                if (Meridian != null)
                {
                    result = result + " +lon_0=" + Meridian;
                }
                #endregion
                #region 尺度因子K
                if (Factor != null)
                {
                    result = result + " +k=" + Factor;
                }
                #endregion
                #region 东偏
                if (Easting != null)
                {
                    result = result + " +x_0=" + Easting;
                }
                #endregion
                #region 北偏
                if (Northing != null)
                {
                    result = result + " +y_0=" + Northing;
                }
                #endregion
                #region 单位
                // Only a Units of metre, in any case and with spaces trimmed, writes +units=m; any
                // other value, m included, is left out.
                if (Units?.ToLower().Trim() == "metre")
                {
                    result += " +units=m";
                }
                #endregion
                //这部分参数可能在配置文件里面就已经包含了
                result += " +no_defs ";
                // Example: with only Ellipsoid krass, Meridian 117 and Easting 500000 set, the
                // result is " +proj=tmerc +ellps=krass +towgs84=15.8,-154.4,-82.3,0,0,0,0
                // +lon_0=117 +x_0=500000 +no_defs ", with a leading and a trailing space.
                return result;
            }
            set
            {
                // Assigning parses into the existing fields without clearing them first, so a
                // later get need not give back the assigned text.
                decodeProj4Str(value);
            }
        }
    }

    /// <summary>
    /// Four geographic WKT texts, one per datum. The fields are static and not readonly, so an
    /// assignment anywhere changes them for every reader.
    /// </summary>
    public static class CLS_WKTS
    {
        public static string CGCS2000_WKT_STRING =
            "GEOGCS[\"China Geodetic Coordinate System 2000\",DATUM[\"D_China_2000\",SPHEROID[\"CGCS2000\",6378137," +
            "298.257222101]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.017453292519943295]]";

        public static string WGS84_WKT_STRING =
            "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137,298.257223563]],PRIMEM[" +
            "\"Greenwich\",0],UNIT[\"Degree\",0.017453292519943295]]";

        public static string BEIJING54_WKT_STRING =
            "GEOGCS[\"Beijing 1954\",DATUM[\"D_Beijing_1954\",SPHEROID[\"Krasovsky_1940\",6378245,298.3]],PRIMEM[\"G" +
            "reenwich\",0],UNIT[\"Degree\",0.017453292519943295]]";

        public static string XIAN80_WKT_STRING =
            "GEOGCS[\"Xian 1980\",DATUM[\"D_Xian_1980\",SPHEROID[\"IAG_1975\",6378140,298.257]],PRIMEM[\"Greenwich\"" +
            ",0],UNIT[\"Degree\",0.017453292519943295]]";
    }
}
