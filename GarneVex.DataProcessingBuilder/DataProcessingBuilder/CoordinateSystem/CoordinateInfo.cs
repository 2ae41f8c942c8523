/*
 * Describes a coordinate system that is stored as XML and turned into a database record.
 * CoordinateInfo holds a Project, an EllipsoidTransParam and an SRSOrigin. Project keeps proj4
 * text and a parsed Proj4Entity in step through their setters. EllipsoidTransParam keeps forward
 * and inverse four- or seven-parameter transforms, chosen by the comma count of a text value.
 * ToSQLCoordinateData copies the parsed proj4 numbers into a CoordinateSQLData and fills its names
 * and ids from the CoordinateHelper.coordinates catalogue, matched first by ellipsoid or
 * projection and then by sub-band; ToString and ToSimpleString render that record as labelled
 * text, while WKTstring maps datum names, proj4 ellipsoid names and WKID ranges to build proj4
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DalnoLin.Data;

namespace GarneVex.DataProcessingBuilder.CoordinateSystem
{
    /// <summary>
    /// 坐标系
    /// </summary>
    [XmlRoot(ElementName = "CoordInfo")]
    public class CoordinateInfo : LSEntity
    {
        public CoordinateInfo()
        {
        }

        /// <summary>
        /// 格式化的 “方圆之变=104.57422；103.56434” 的余度和经度信息
        /// </summary>
        public string FormattedCMInfo { get; set; } = "";

         /// <summary>
        /// 坐标类型
        /// </summary>
        public EnumCoordType CoordType { get; set; }

        /// <summary>
        /// 投影参数
        /// </summary>
        public Project Project { get; set; }

        /// <summary>
        /// 椭球转换参数
        /// </summary>
        public EllipsoidTransParam EllipsoidTransParam { get; set; }
        /// <summary>
        /// 坐标系原点
        /// </summary>
        public SRSOrigin SRSOrigin { get; set; }

        /// <summary>
        /// Text form "longitude,latitude,height", written only by the CenterPnt setter. As a public
        /// field it is serialized while CenterPnt is ignored, and nothing in this class parses it
        /// back into CenterPnt.
        /// </summary>
        public string CenterPosition;

        [XmlIgnore]
        GeoPoint? centerPnt = null;
        /// <summary>
        /// 投影平面的中心点
        /// </summary>
        [XmlIgnore]
        public GeoPoint? CenterPnt 
        {
            get { return centerPnt; }
            set
            {
                // Changing the point through this property rewrites CenterPosition from it, and
                // setting null empties the text, so both forms change together.
                centerPnt = value;
                if (value != null)
                {
                    GeoPoint gp = value.Value;
                    CenterPosition = $"{gp.Longitude},{gp.Latitude},{gp.Height}";
                }
                else CenterPosition = string.Empty;
            }
        }

        /// <summary>
        /// 投影平面的高度
        /// </summary>

        [XmlIgnore]
        public double ProjectPlaneElevation { get; set; }

        /// <summary>
        /// CoordType is always copied, while the other members are copied only when the source has
        /// a value, so empty source members keep this object's values. EllipsoidTransParam and
        /// ProjectPlaneElevation are never touched. Project and SRSOrigin are classes, so after the
        /// copy both objects share the same instances.
        /// </summary>
        public void CopyExceptEllipsoidParam(CoordinateInfo coordinateInfo)
        {
            this.CoordType = coordinateInfo.CoordType;
            if (coordinateInfo.Project != null) this.Project = coordinateInfo.Project;
            if (coordinateInfo.SRSOrigin != null) this.SRSOrigin = coordinateInfo.SRSOrigin;
            // Going through the CenterPnt setter also regenerates CenterPosition from the copied
            // point.
            if (coordinateInfo.CenterPnt != null) this.CenterPnt = coordinateInfo.CenterPnt;
            if (!string.IsNullOrEmpty(coordinateInfo.FormattedCMInfo)) this.FormattedCMInfo = coordinateInfo.FormattedCMInfo;
        }
        /// <summary>
        /// 转换为数据库坐标系对象
        /// </summary>
        /// <returns></returns>
        public CoordinateSQLData ToSQLCoordinateData()
        {
            // The record starts with its defaults; when Project or its Proj4 is null, only the
            // transformation update at the end fills anything in.
            CoordinateSQLData coordinateSQLData = new CoordinateSQLData();

            if (this.Project !=null && this.Project.Proj4!=null)
            {

                CoordinateSQLData _data = null;
                if (this.Project.Proj4!=null)
                {
                    Proj4Entity proj4 = this.Project.Proj4;
                    // The proj4 text is Project.Param as last assigned, not a string regenerated
                    // from the parsed entity.
                    coordinateSQLData.proj4 = this.Project.Param;
                    coordinateSQLData.unit = proj4.Units;
                    coordinateSQLData.zone = proj4.Zone;
                    // Each optional number is copied only when the proj4 string supplied it, so
                    // absent keys leave the record's defaults.
                    if (proj4.Factor != null) coordinateSQLData.scale_factor = (double)proj4.Factor;
                    if (proj4.Latitude != null) coordinateSQLData.latitude = (double)proj4.Latitude;
                    if (proj4.Meridian != null) coordinateSQLData.meridian = (double)proj4.Meridian;
                    if (proj4.Easting != null) coordinateSQLData.false_east = (double)proj4.Easting;
                    if (proj4.Northing != null) coordinateSQLData.false_north = (double)proj4.Northing;
                    if (!string.IsNullOrWhiteSpace(proj4.Ellipsoid)) coordinateSQLData.ellipsoid_proj4 = proj4.Ellipsoid;
                    if (proj4.Ellipsoid_a != null) coordinateSQLData.ellipsoid_a = (double)proj4.Ellipsoid_a;
                    if (proj4.Ellipsoid_b != null) coordinateSQLData.ellipsoid_b = (double)proj4.Ellipsoid_b;
                    if (proj4.Ellipsoid_a != null && proj4.Ellipsoid_b != null)
                    {
                        // a/(a−b) is the inverse flattening: a=6378137 and b=6356752.314 give
                        // 6378137/21384.686 ≈ 298.257. When a equals b the double division yields
                        // infinity rather than throwing.
                        coordinateSQLData.ellipsoid_alpha = coordinateSQLData.ellipsoid_a / (coordinateSQLData.ellipsoid_a - coordinateSQLData.ellipsoid_b);
                    }

                    // The ellipsoid name falls back to the datum name, so "+proj=tmerc
                    // +datum=WGS84" is matched by "WGS84". With neither present, the projection
                    // name is matched instead.
                    string ellipsoid = proj4.Ellipsoid;
                    if (string.IsNullOrWhiteSpace(ellipsoid)) ellipsoid = proj4.Datum;
                    //全球等积投影
                    if (string.IsNullOrWhiteSpace(ellipsoid))
                    {
                        // Takes the first catalogue entry whose projection_proj4 equals the parsed
                        // projection name. With no match, the record keeps default names and ids.
                        _data = CoordinateHelper.coordinates.FirstOrDefault(item => item.projection_proj4.Equals(proj4.Projection));
                        if (_data != null)
                        {
                            coordinateSQLData.projection = _data.projection;
                            coordinateSQLData.projection_real = _data.projection_real;
                            coordinateSQLData.projection_proj4 = _data.projection_proj4;
                            coordinateSQLData.wkid = _data.wkid; coordinateSQLData.wkt = _data.wkt;
                            coordinateSQLData.wkid = _data.wkid; coordinateSQLData.wkt = _data.wkt;
                        }
                    }
                    //椭球
                    else
                    {
                        // Takes the first entry whose proj4 ellipsoid name equals the chosen name
                        // and copies its projection, ellipsoid and datum names and ids. The a and
                        // b axes stay as parsed from proj4.
                        _data = CoordinateHelper.coordinates.FirstOrDefault(item => item.ellipsoid_proj4.Equals(ellipsoid));
                        if (_data != null)
                        {
                            coordinateSQLData.projection = _data.projection;
                            coordinateSQLData.projection_real = _data.projection_real;
                            coordinateSQLData.projection_proj4 = _data.projection_proj4;
                            coordinateSQLData.ellipsoid = _data.ellipsoid;
                            coordinateSQLData.ellipsoid_proj4 = _data.ellipsoid_proj4;
                            coordinateSQLData.datum = _data.datum;
                            coordinateSQLData.datum_cn_name = _data.datum_cn_name;
                            coordinateSQLData.datum_vertical = _data.datum_vertical;
                            coordinateSQLData.datum_vertical_altitude = _data.datum_vertical_altitude;

                            coordinateSQLData.wkid = _data.wkid; coordinateSQLData.wkt = _data.wkt;
                        }
                    }
                    // The sub-band lookup runs after the ellipsoid or projection lookup, so a
                    // match here overrides datum, wkid and wkt, and adds the English name, srid
                    // and epsg.
                    if (!string.IsNullOrWhiteSpace(Project.SubBand))
                    {
                        // Substring match on en_name in catalogue order, so the first entry whose
                        // name contains the sub-band wins, even if a later entry fits more
                        // exactly.
                        _data = CoordinateHelper.coordinates.FirstOrDefault(item => item.en_name.Contains(Project.SubBand));
                        if (_data != null)
                        {
                            // The Chinese name is kept only when the catalogue meridian equals the
                            // parsed one exactly; a proj4 string without lon_0 compares as the
                            // record's default.
                            if (_data.meridian != coordinateSQLData.meridian) coordinateSQLData.cn_name = string.Empty;
                            else coordinateSQLData.cn_name = _data.cn_name;

                            double deltaDatumVertical = 0;
                            // The condition reduces to a being larger than the catalogue's a. For
                            // example, a parsed a of 6378637 against a catalogue 6378137 stores a
                            // difference of 500 and resets a to 6378137.
                            if (coordinateSQLData.ellipsoid_a != _data.ellipsoid_a && coordinateSQLData.ellipsoid_a > _data.ellipsoid_a)
                            {
                                deltaDatumVertical = coordinateSQLData.ellipsoid_a - _data.ellipsoid_a;
                                coordinateSQLData.ellipsoid_a = _data.ellipsoid_a;
                            }
                            // b is replaced by the catalogue value unless it is 0, which is the
                            // value it keeps when proj4 gave no b.
                            if (coordinateSQLData.ellipsoid_b != _data.ellipsoid_b && coordinateSQLData.ellipsoid_b != 0)
                            {
                                coordinateSQLData.ellipsoid_b = _data.ellipsoid_b;
                            }
                            // Always overwritten here, so a match replaces the vertical altitude
                            // taken from the ellipsoid lookup with the difference above, or 0.
                            coordinateSQLData.datum_vertical_altitude = deltaDatumVertical;
                            coordinateSQLData.datum = _data.datum;

                            coordinateSQLData.datum_cn_name = _data.datum_cn_name;
                            coordinateSQLData.datum_vertical = _data.datum_vertical;
                            coordinateSQLData.en_name = _data.en_name;
                            coordinateSQLData.wkid = _data.wkid; coordinateSQLData.srid = _data.srid;  coordinateSQLData.epsg = _data.epsg;
                            coordinateSQLData.wkid = _data.wkid; coordinateSQLData.wkt = _data.wkt;
                        }
                    }
                }
                
            }

            // Runs even when no proj4 was parsed, so the transformation parameters are applied to
            // the record on every path.
            coordinateSQLData.update(EllipsoidTransParam);

            return coordinateSQLData;
        }

        /// <summary>
        /// Creates the transform holder on first use even if the text turns out to have neither 4
        /// nor 7 parts.
        /// </summary>
        public void Update(string paramValue, bool isInverse = false)
        {
            if (paramValue != null)
            {
                if (this.EllipsoidTransParam == null) this.EllipsoidTransParam = new EllipsoidTransParam();
                // "a,b,c,d" has 4 parts and sets a four-parameter transform, and 7 parts set a
                // seven-parameter one; any other count changes nothing. The property setters used
                // here also set Enabled to 1, set Type and rewrite the stored text.
                var parts = paramValue.Split(',');
                if (parts.Length == 4)
                {
                    if (!isInverse) this.EllipsoidTransParam.Param4 = new CLS_Four_Para(paramValue);
                    else this.EllipsoidTransParam.InverseParam4 = new CLS_Four_Para(paramValue);
                }
                if (parts.Length == 7)
                {
                    if (!isInverse) this.EllipsoidTransParam.Param7 = new CLS_Seven_Para(paramValue);
                    else this.EllipsoidTransParam.InverseParam7 = new CLS_Seven_Para(paramValue);
                }
            }
        }

        /// <summary>
        /// Rebuilds the database record on each call, so the text reflects the current state. The
        /// transform block appears only when the record is enabled and its type matches, and the
        /// empty entry becomes a blank line between the projected and geographic parts once joined
        /// with CRLF.
        /// </summary>
        public override string ToString()
        {
            CoordinateSQLData data = this.ToSQLCoordinateData();
            List<string> strs = new List<string>();
            strs.Add("投影类型：" + data.projection_real);
            strs.Add("假东：" + data.false_east);
            strs.Add("假北：" + data.false_north);
            strs.Add("中央子午线：" + data.meridian);
            if (data.param_enabled == 1 && data.param_type == EllipsoidTransParamType.FourParam)
            {
                strs.Add("四参数：");
                strs.Add("\t X平移：" + data.Param4.deltaX);
                strs.Add("\t Y平移：" + data.Param4.deltaY);
                strs.Add("\t 旋转：" + data.Param4.rotate);
                strs.Add("\t 缩放：" + data.Param4.scale);
            }
            else if (data.param_enabled == 1 && data.param_type == EllipsoidTransParamType.SevenParam)
            {
                strs.Add("七参数：");
                strs.Add("\t XYZ平移：" + data.Param7.delta.X + "," + data.Param7.delta.Y+ "," + data.Param7.delta.Z);
                strs.Add("\t XYZ旋转：" + data.Param7.rotate.X + "," + data.Param7.rotate.Y + "," + data.Param7.rotate.Z);
                strs.Add("\t 缩放：" + data.Param7.scale);
            }
            strs.Add("");
            strs.Add("地理坐标系：" + data.en_name);
            // These two lines are fixed text, not values from the record.
            strs.Add("角度单位：Degree(0.0174532925199433)");
            strs.Add("本初子午线：Greenwich(0.0)");
            strs.Add("椭球：" + data.ellipsoid);
            strs.Add("椭球参数：");
            strs.Add("\t 长半轴：" + data.ellipsoid_a);
            strs.Add("\t 短半轴：" + data.ellipsoid_b);
            strs.Add("\t 扁率：" + data.ellipsoid_alpha);

            return string.Join("\r\n", strs);
        }

        /// <summary>
        /// Same projected and transform lines as ToString, without the geographic part.
        /// </summary>
        public string ToSimpleString()
        {
            CoordinateSQLData data = this.ToSQLCoordinateData();
            List<string> strs = new List<string>();
            strs.Add("投影类型：" + data.projection_real);
            strs.Add("假东：" + data.false_east);
            strs.Add("假北：" + data.false_north);
            strs.Add("中央子午线：" + data.meridian);
            if (data.param_enabled == 1 && data.param_type == EllipsoidTransParamType.FourParam)
            {
                strs.Add("四参数：");
                strs.Add("\t X平移：" + data.Param4.deltaX);
                strs.Add("\t Y平移：" + data.Param4.deltaY);
                strs.Add("\t 旋转：" + data.Param4.rotate);
                strs.Add("\t 缩放：" + data.Param4.scale);
            }
            else if (data.param_enabled == 1 && data.param_type == EllipsoidTransParamType.SevenParam)
            {
                strs.Add("七参数：");
                strs.Add("\t XYZ平移：" + data.Param7.delta.X + "," + data.Param7.delta.Y + "," + data.Param7.delta.Z);
                strs.Add("\t XYZ旋转：" + data.Param7.rotate.X + "," + data.Param7.rotate.Y + "," + data.Param7.rotate.Z);
                strs.Add("\t 缩放：" + data.Param7.scale);
            }

            return string.Join("\r\n", strs);
        }


    }

    /// <summary>
    /// AE椭球转换参数
    /// </summary>
    public class EllipsoidTransParam
    {
        #region 属性配合
        /// <summary>
        /// 参数是否被启用
        /// </summary>
        public int Enabled { get; set; } = 0;

        /// <summary>
        /// 参数类型
        /// </summary>
        public EllipsoidTransParamType Type { get; set; }
        /// <summary>
        /// Forward transform text, set directly by Param or regenerated from the object last
        /// assigned to Param4 or Param7.
        /// </summary>
        private string _param;

        private string _inversParam;

        /// <summary>
        /// All four transform objects start as default instances, so their getters return non-null
        /// until null is assigned.
        /// </summary>
        private CLS_Four_Para _param4 = new CLS_Four_Para();

        private CLS_Four_Para _inverseParam4 = new CLS_Four_Para();


        private CLS_Seven_Para _param7 = new CLS_Seven_Para();

        private CLS_Seven_Para _inverseParam7 = new CLS_Seven_Para();


        /// <summary>
        /// Used by XML, where Enabled and Type are serialized on their own. Parsing here fills the
        /// private objects directly and leaves Enabled and Type untouched.
        /// </summary>
        public string Param
        {
            get { return _param; }
            set
            {
                _param = value;
                update(_param);
            }
        }

        public string InversParam
        {
            get { return _inversParam; }
            set
            {
                _inversParam = value;
                update(_inversParam, true);
            }
        }

        /// <summary>
        /// Picks the target by comma count: 4 parts build a four-parameter object and 7 parts a
        /// seven-parameter one. Other counts, including a single value, leave every object
        /// unchanged while the raw text stays stored.
        /// </summary>
        void update(string paramValue, bool isInverse = false)
        {
            if (paramValue != null)
            {
                var parts = paramValue.Split(',');
                if (parts.Length == 4)
                {
                    if (!isInverse) _param4 = new CLS_Four_Para(paramValue);
                    else _inverseParam4 = new CLS_Four_Para(paramValue);
                }
                if (parts.Length == 7)
                {
                    if (!isInverse) _param7 = new CLS_Seven_Para(paramValue);
                    else _inverseParam7 = new CLS_Seven_Para(paramValue);
                }
            }
        }
        /// <summary>
        /// 前向四参数
        /// </summary>
        [XmlIgnore]
        public CLS_Four_Para Param4 { get => _param4; set {
                // A non-null value replaces the forward text with the object's own text and marks
                // the set as enabled four-parameter. A null value leaves the text, Enabled and
                // Type as they were.
                _param4 = value;
                if (_param4 != null)
                {
                    _param = _param4.ToString();
                    Enabled = 1;
                    this.Type = EllipsoidTransParamType.FourParam;
                }
            } }
        /// <summary>
        /// 反向四参数
        /// </summary>
        [XmlIgnore]
        public CLS_Four_Para InverseParam4 { get => _inverseParam4; set {
                // Inverse and forward objects share the single Type, so whichever is assigned last
                // decides it.
                _inverseParam4 = value;
                if (_inverseParam4 != null)
                {
                    _inversParam = _inverseParam4.ToString();
                    Enabled = 1;
                    this.Type = EllipsoidTransParamType.FourParam;
                }
            } }
        /// <summary>
        /// 前向七参数
        /// </summary>
        [XmlIgnore]
        public CLS_Seven_Para Param7 { get => _param7; set {
                _param7 = value;
                if (_param7 != null)
                {
                    // Also replaces the forward text, so assigning Param7 after Param4 makes Param
                    // describe the seven-parameter set.
                    _param = _param7.ToString();
                    Enabled = 1;
                    this.Type = EllipsoidTransParamType.SevenParam;
                }
            } }
        /// <summary>
        /// 反向七参数
        /// </summary>
        [XmlIgnore]
        public CLS_Seven_Para InverseParam7 { get => _inverseParam7; set {
                _inverseParam7 = value;
                if (_inverseParam7 != null)
                {
                    _inversParam = _inverseParam7.ToString();
                    Enabled = 1;
                    this.Type = EllipsoidTransParamType.SevenParam;
                }
            } }
        #endregion


        /// <summary>
        /// Type starts as Empty and Enabled as 0, so ToSQLCoordinateData output shows no transform
        /// block until a parameter object is assigned.
        /// </summary>
        public EllipsoidTransParam()
        {
            Type = EllipsoidTransParamType.Empty;
        }

        /// <summary>
        /// Only the type is set; Enabled stays 0 until a parameter object is assigned.
        /// </summary>
        public EllipsoidTransParam(EllipsoidTransParamType paramType)
        {
            this.Type = paramType;
        }
    }

    /// <summary>
    /// 投影信息
    /// </summary>
    public class Project
    {
        private string _param;
        private string _subBand;
        private Proj4Entity _proj4;

        /// <summary>
        /// 投影参数
        /// </summary>
        public string Param
        {
            get
            {
                return _param;
            }

            // Setting the text parses it. The first assignment creates the entity; later ones
            // decode into the existing entity, which overwrites only the keys present in the new
            // text, so values from earlier text remain.
            set
            {
                _param = value;
                if (_proj4 == null)
                {
                    _proj4 = new Proj4Entity(value);
                }
                else
                {
                    _proj4.decodeProj4Str(value);
                }
            }
        }

        /// <summary>
        /// 子带号
        /// </summary>
        public string SubBand
        {
            get
            {
                return _subBand;
            }

            set
            {
                _subBand = value;
            }
        }


        /// <summary>
        /// 投影类型
        /// </summary>
        public EnumProjectType Type { get; set; } = EnumProjectType.prj4;

        /// <summary>
        /// 解析后的 proj4 参数
        /// </summary>
        [XmlIgnore]
        public Proj4Entity Proj4 { 
            get { return _proj4;} 
            // A non-null entity replaces the text with its regenerated Proj4Str, which may differ
            // from the original text in key order and content. Null clears the entity but keeps
            // the old text.
            set { _proj4 = value;
                if (_proj4 != null)
                {
                    _param = _proj4.Proj4Str;
                }
            } 
        }
    }


    /// <summary>
    /// SRS 原点
    /// </summary>
    public class SRSOrigin
    {
        /// <summary>
        /// 值
        /// </summary>
        public string Param;

        [XmlIgnore]
        private Point3d? originPostion = null;
        /// <summary>
        /// 类型
        /// </summary>
        public EnumCoordType Type { get; set; }

        /// <summary>
        /// 源点经纬高
        /// </summary>
        [XmlIgnore]
        public Point3d? OriginPostion
        {
            get { return originPostion; }
            set
            {
                // Param is written only here, as "X,Y,Z"; assigning Param directly never fills
                // OriginPostion.
                originPostion = value;
                if (value.HasValue)
                {
                    Point3d p = value.Value;
                    Param = $"{p.X},{p.Y},{p.Z}";
                }
                else
                {
                    Param = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// wkt 字符串
    /// </summary>
    public class WKTstring : LSEntity
    {
        /// <summary>
        /// 坐标编号
        /// </summary>
        public int WKID { get; set; }
        /// <summary>
        /// wkt 格式的坐标系
        /// </summary>
        public string WKT { get; set; }

        /// <summary>
        /// These text fields are inserted verbatim into the proj4 string by ToProj4String; a null
        /// value formats as an empty string.
        /// </summary>
        public string PROJCS { get; set; }

        public string DATUM { get; set; }


        public string Factor { get; set; }


        public string Latitude { get; set; }


        public string Meridian { get; set; }


        public string Easting { get; set; }

        public string Northing { get; set; }

        /// <summary>
        /// Produces a proj4 string from the split WKT fields. A WKT containing "UTM" gives a WGS84
        /// transverse Mercator with k=0.9996 on the central meridian held in Meridian. Any other
        /// WKT gives a transverse Mercator with k=1, using the ellipsoid looked up from the PROJCS
        /// prefix before '/'.
        /// </summary>
        public string ToProj4String()
        {
            string proj4Str = string.Empty;
            // The "UTM" test is a plain substring check on the whole WKT text.
            if (!string.IsNullOrWhiteSpace(this.WKT) && this.WKT.Contains("UTM"))
            {
                proj4Str = string.Format("+proj=tmerc +lat_0=0 +lon_0={0} +k=0.9996 +x_0={1} +y_0={2} +datum=WGS84 +units=m +no_defs", Meridian, Easting, Northing);
            }
            else
            {
                // Only the part before '/' is used: "CGCS2000 / Gauss-Kruger CM 114E" gives
                // "CGCS2000" and so "GRS80". An unknown prefix yields an empty name, producing
                // "+ellps=" with no value.
                string PROJCS = this.PROJCS.Split('/')[0].Trim();
                string ellps = WKTstring.getProj4EllpsByPrjDatum(PROJCS);
                proj4Str = string.Format("+proj=tmerc +lat_0=0 +lon_0={0} +k=1 +x_0={1} +y_0={2} +ellps=" + ellps + " +units=m +no_defs", Meridian, Easting, Northing);
            }
            return proj4Str;
        }


        /// <summary>
        /// 根据proj4椭球获取坐标名称
        /// </summary>
        /// <param name="proj4Ellps"></param>
        /// <returns></returns>
        public static string getPrjDatumByProj4Ellps(string proj4Ellps)
        {
            string s = "";
            // Unrecognised names and null fall to the default, so any unknown ellipsoid is
            // reported as WGS_1984.
            switch (proj4Ellps)
            {
                case "GRS80":
                    s = "China_2000";
                    break;
                case "krass":
                    s = "Beijing_1954";
                    break;
                case "iau76":
                    s = "Xian_1980";
                    break;
                case "WGS84":
                    s = "WGS_1984";
                    break;
                default:
                    s = "WGS_1984";
                    break;

            }
            return s;
        }
        /// <summary>
        ///  根据PROJCS获取proj4椭球
        /// </summary>
        /// <param name="prjDatum"></param>
        /// <returns></returns>
        public static string getProj4EllpsByPrjDatum(string prjDatum)
        {
            string s = "";

            // Prefix checks in this order; a name matching none returns an empty string. The
            // prefixes are the same names getPrjEnNameByWKID and getPrjEnName return, so their
            // results can be passed in directly.
            if (prjDatum.StartsWith("CGCS2000"))
            {
                s = "GRS80";
            }
            else if (prjDatum.StartsWith("Beijing 1954"))
            {
                s = "krass";
            }
            else if (prjDatum.StartsWith("Xian 1980"))
            {
                s = "iau76";
            }
            else if (prjDatum.StartsWith("WGS 84"))
            {
                s = "WGS84";
            }
            return s;
        }


        public static string getPrjEnNameByWKID(int WKID)
        {
            string prjName = "";
            // Ranges are tested in order and are inclusive; a WKID outside all of them returns an
            // empty string. For example 4526 falls in 4491–4554 and gives "CGCS2000".
            if ((WKID >= 32601 && WKID <= 32660) || (WKID >= 32701 && WKID <= 32760))
            {
                prjName = "WGS 84";
            }
            else if ((WKID >= 2327 && WKID <= 2390))
            {
                prjName = "Xian 1980";
            }
            else if ((WKID >= 4491 && WKID <= 4554))
            {
                prjName = "CGCS2000";
            }
            else if ((WKID >= 2401 && WKID <= 2442 || WKID >= 21413 && WKID <= 21423 || WKID >= 21453 && WKID <= 21463 || WKID >= 21473 && WKID <= 21483))
            {
                prjName = "Beijing 1954";
            }
            return prjName;
        }


        /// <summary>
        /// 获取投影参考英文名称
        /// </summary>
        /// <param name="cnName"></param>
        /// <returns></returns>
        public static string getPrjEnName(string cnName)
        {
            string s = "";
            // Exact match only; any other Chinese name, including null, gives an empty string.
            // getPrjCnName maps the same four names back.
            switch (cnName)
            {
                case "CGCS2000(国家2000)":
                    s = "CGCS2000";
                    break;
                case "西安80":
                    s = "Xian 1980";
                    break;
                case "北京54":
                    s = "Beijing 1954";
                    break;
                case "WGS84":
                    s = "WGS 84";
                    break;
            }
            return s;
        }

        public static string getPrjCnName(string enName)
        {
            string s = "";
            switch (enName)
            {
                case "CGCS2000":
                    s = "CGCS2000(国家2000)";
                    break;
                case "Xian 1980":
                    s = "西安80";
                    break;
                case "Beijing 1954":
                    s = "北京54";
                    break;
                case "WGS 84":
                    s = "WGS84";
                    break;
            }
            return s;
        }
    }

    /// <summary>
    /// Proj4 坐标定义
    /// </summary>
    public class Proj4Entity
    {
        public Proj4Entity()
        {
        }

        /// <summary>
        /// Parses immediately; a null or blank string leaves all values null.
        /// </summary>
        public Proj4Entity(string proj4Str)
        {
            this.decodeProj4Str(proj4Str);
        }


        /// <summary>
        /// Only tested for null by Proj4Str, where a value limits the ellipsoid output to the ellps
        /// name and a; decoding never sets it.
        /// </summary>
        public double? ProjectionHeight { get; set; }

        /// <summary>
        /// 投影类型
        /// </summary>
        public string Projection { get; set; }


        /// <summary>
        /// 投影变带
        /// </summary>
        public string Zone { get; set; }

        /// <summary>
        /// 基准
        /// </summary>
        public string Datum { get; set; }

        /// <summary>
        /// 椭球
        /// </summary>
        public string Ellipsoid { get; set; }

        /// <summary>
        /// 椭球towgs84参数
        /// </summary>
        public string Ellipsoid_towgs84 { get; set; }

        /// <summary>
        /// 半长轴
        /// </summary>
        public double? Ellipsoid_a { get; set; }

        /// <summary>
        /// 半短轴
        /// </summary>
        public double? Ellipsoid_b { get; set; }

        /// <summary>
        /// scale_factor
        /// </summary>
        public double? Factor { get; set; }

        /// <summary>
        /// Latitude
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        /// Meridian
        /// </summary>
        public double? Meridian { get; set; }

        /// <summary>
        /// 东偏移
        /// </summary>
        public double? Easting { get; set; }

        /// <summary>
        /// 北偏移
        /// </summary>
        public double? Northing { get; set; }

        /// <summary>
        /// Filled from "units="; Proj4Str writes it back only when it is "metre".
        /// </summary>
        public string Units { get; set; }


        /// <summary>
        /// 解析 proj4 字符串
        /// </summary>
        /// <param name="proj4Str"></param>
        public void decodeProj4Str(string proj4Str)
        {
            // Blank input returns before any field changes, so the entity keeps its current
            // values.
            if (string.IsNullOrWhiteSpace(proj4Str)) return;
            // Splitting on '+' gives one token per key, for example " zone=50 " and "south"; the
            // text before the first '+' is an empty token that matches nothing.
            var strs = proj4Str.Split('+');
            bool isSouth = false;
            for (int i = 0; i < strs.Length; i++)
            {
                // Tokens are matched by substring in a fixed order and the first matching branch
                // wins; tokens matching no branch, such as "no_defs" or "rf=", are ignored.
                if (strs[i].Contains("proj="))
                {
                    this.Projection = strs[i].Replace("proj=", "").Trim();

                }
                else if (strs[i].Contains("k="))
                {
                    double k;
                    // A value that fails to parse leaves the earlier value in place rather than
                    // clearing it.
                    if (double.TryParse(strs[i].Replace("k=", "").Trim(), out k))
                        Factor = k;
                }
                else if (strs[i].Contains("ellps="))
                {
                    this.Ellipsoid = strs[i].Replace("ellps=", "").Trim();
                }
                else if (strs[i].Contains("datum="))
                {
                    this.Datum = strs[i].Replace("datum=", "").Trim();
                }
                else if (strs[i].Contains("towgs84="))
                {
                    this.Ellipsoid_towgs84 = strs[i].Replace("towgs84=", "").Trim();
                }
                else if (strs[i].Contains("a="))
                {
                    double value;
                    if (double.TryParse(strs[i].Replace("a=", "").Trim(), out value))
                        Ellipsoid_a = value;
                }
                else if (strs[i].Contains("b="))
                {
                    double value;
                    if (double.TryParse(strs[i].Replace("b=", "").Trim(), out value))
                        Ellipsoid_b = value;
                }
                else if (strs[i].Contains("zone="))
                {
                    this.Zone = strs[i].Replace("zone=", "").Trim();
                }
                else if (strs[i].Contains("south"))
                {
                    isSouth = true;//南半球
                }
                else if (strs[i].Contains("lat_0="))
                {
                    double value;
                    if (double.TryParse(strs[i].Replace("lat_0=", "").Trim(), out value))
                        Latitude = value;
                }
                else if (strs[i].Contains("lon_0="))
                {
                    double meridianValue;
                    if (double.TryParse(strs[i].Replace("lon_0=", "").Trim(), out meridianValue))
                        Meridian = meridianValue;
                }
                else if (strs[i].Contains("x_0="))
                {
                    double value;
                    if (double.TryParse(strs[i].Replace("x_0=", "").Trim(), out value))
                        Easting = value;
                }
                else if (strs[i].Contains("y_0="))
                {
                    double value;
                    if (double.TryParse(strs[i].Replace("y_0=", "").Trim(), out value))
                        Northing = value;
                }
                else if (strs[i].Contains("units="))
                {
                    this.Units = strs[i].Replace("units=", "").Trim();
                }
            }

            // The south flag is applied after all tokens are read, so "+south +zone=50" and
            // "+zone=50 +south" both give Zone "50S".
            if (isSouth)
                Zone = Zone + "S";
        }

        public string Proj4Str
        {
            get
            {
                // Every key is prefixed with a space, so the result begins with a space and ends
                // with " +no_defs ".
                string p = "";
                if (!string.IsNullOrWhiteSpace(Projection))
                {
                    // The getter rewrites Projection itself, so after one read the entity reports
                    // "tmerc" instead of "Gauss-Kruger".
                    if (Projection == "Gauss-Kruger")
                    {
                        Projection = "tmerc";
                    }

                    p = p + " +proj=" + Projection.ToLower();

                }
                else
                {
                    p = p + " +proj=tmerc";
                }


                // When a height is set, only the ellps name and a are written; b, datum and the
                // special ellipsoid cases below are skipped.
                if (this.ProjectionHeight != null)
                {
                    if (!string.IsNullOrEmpty(this.Ellipsoid))
                    {
                        p = p + " +ellps=" + Ellipsoid;
                    }

                    if (Ellipsoid_a != null)
                        p += " +a=" + Ellipsoid_a;
                }
                else
                {
                    // For "iau76" only the explicit a and b axes are written, and no "+ellps" name
                    // is emitted; with neither set, the Xian 1980 a and rf are written.
                    if (Ellipsoid == "iau76")
                    {
                        if (Ellipsoid_a == null && Ellipsoid_b == null)
                            p += " +a=6378140 +rf=298.257";
                        if (Ellipsoid_a != null)
                            p += " +a=" + Ellipsoid_a;
                        if (Ellipsoid_b != null)
                            p += " +b=" + Ellipsoid_b;
                    }
                    else if (Ellipsoid == "WGS84")
                    {
                        // WGS84 is written as a datum key, so decoding the result fills Datum, not
                        // Ellipsoid.
                        p = p + " +datum=" + Ellipsoid;
                    }
                    else
                    {
                        // Without an ellipsoid name, the datum and explicit axes describe the
                        // ellipsoid instead.
                        if (!String.IsNullOrWhiteSpace(Ellipsoid))
                        {
                            p = p + " +ellps=" + Ellipsoid;
                        }
                        else
                        {
                            if (!String.IsNullOrWhiteSpace(Datum))
                                p = p + " +datum=" + Datum;
                            if (Ellipsoid_a != null)
                                p += " +a=" + Ellipsoid_a;
                            if (Ellipsoid_b != null)
                                p += " +b=" + Ellipsoid_b;
                        }
                    }
                }


                if (!String.IsNullOrWhiteSpace(Zone))
                {
                    // Any N or S letters are removed from the number and the south flag is
                    // restored from a trailing S: "50S" becomes "+zone=50 +south", matching how
                    // decoding builds Zone.
                    p = p + " +zone=" + Zone.ToUpper().Replace("N", "").Replace("S", "");
                    if (Zone.ToUpper().EndsWith("S"))
                    {
                        p += " +south";
                    }
                }
                // An explicit towgs84 value always wins; the fixed values are added only for
                // "krass" without one.
                if (!String.IsNullOrWhiteSpace(Ellipsoid_towgs84))
                {
                    p = p + " +towgs84=" + Ellipsoid_towgs84;
                }
                else if (Ellipsoid == "krass")
                {
                    p += " +towgs84=15.8,-154.4,-82.3,0,0,0,0";
                }


                if (Latitude != null)
                    p += " +lat_0=" + Latitude;
                if (Meridian != null)
                    p += " +lon_0=" + Meridian;
                // A factor of 0 is treated as absent and no k key is written.
                if (Factor != null && Factor != 0)
                    p += " +k=" + Factor;
                if (Easting != null)
                    p += " +x_0=" + Easting;
                if (Northing != null)
                    p += " +y_0=" + Northing;

                // Only "metre", in any case and trimmed, produces "+units=m"; other values,
                // including "m" decoded from "+units=m", add nothing.
                if (Units?.ToLower().Trim() == "metre")
                {
                    p += " +units=m";
                }

                p += " +no_defs ";
                return p;
            }

            set
            {
                // Assigning the string decodes it into this entity without resetting fields absent
                // from the new text.
                decodeProj4Str(value);
            }
        }
    }

    /// <summary>
    /// 坐标系类
    /// </summary>
    public static class CLS_WKTS
    {
        /// <summary>
        /// CGCS2000 wkt 字符串
        /// </summary>
        public static string CGCS2000_WKT_STRING = "GEOGCS[\"China Geodetic Coordinate System 2000\",DATUM[\"D_China_2000\",SPHEROID[\"CGCS2000\",6378137,298.257222101]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.017453292519943295]]";

        /// <summary>
        /// Wgs84 wkt字符串
        /// </summary>
        public static string WGS84_WKT_STRING = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.017453292519943295]]";
        /// <summary>
        /// BEIJING 54 wkt字符串
        /// </summary>
        public static string BEIJING54_WKT_STRING = "GEOGCS[\"Beijing 1954\",DATUM[\"D_Beijing_1954\",SPHEROID[\"Krasovsky_1940\",6378245,298.3]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.017453292519943295]]";

        /// <summary>
        /// Xian80 wkt字符串
        /// </summary>
        public static string XIAN80_WKT_STRING = "GEOGCS[\"Xian 1980\",DATUM[\"D_Xian_1980\",SPHEROID[\"IAG_1975\",6378140,298.257]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.017453292519943295]]";
    }

    /// <summary>
    /// 控制点坐标明细集合（通用）
    /// </summary>
    [XmlRoot("CoordInfo")]
    public class CtrlPointInfos
    {
        /// <summary>
        /// 经纬度格式
        /// </summary>
        [XmlElement("LatLonUnit")]
        public string LatLonFormat { get; set; }
        /// <summary>
        /// 坐标项集合
        /// </summary>
        [XmlArray("Items")]
        [XmlArrayItem("Item")]
        public List<string> CoordInfos { get; set; }
    }

}
