/*
 * Reads a coordinate system definition from XML under a CoordInfo root and turns it into a
 * CoordinateEntity. Project holds the proj4 text in Param, and its setter parses that text into
 * the Proj4Entity kept in Proj4. Proj4 is not serialized, so the text alone travels through XML
 * and rebuilds the parsed form on load. toCoordinateEntity copies the parsed fields, fills names
 * and datum details from the first matching entry of CoordinateHelper.coordinates, refines them by
 * SubBand, and lastly passes EllipsoidTransParam to the entity's update. EllipsoidTransParam
 * likewise keeps forward and inverse parameter sets both as text and as objects, and setting
 * either form updates the other.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace DalnoLin.DataProcessingBuilder.CoordinateSystem
{
    /// <summary>
    /// 坐标系统解析类
    /// </summary>
    [XmlRoot(ElementName = "CoordInfo")]
    public class CoordinateInfo : LSEntity
    {
        /// <summary>
        /// 投影参数
        /// </summary>
        public Project Project
        {
            get;set;
        }
        
        /// <summary>
        /// 四七参数
        /// </summary>
        public EllipsoidTransParam EllipsoidTransParam
        {
            get;set;
        }

        /// <summary>
        /// 根据当前的个属性值构造一个坐标实体对象
        /// </summary>
        /// <returns></returns>
        public CoordinateEntity toCoordinateEntity()
        {
            CoordinateEntity result = new CoordinateEntity();
            // Without a Project that carries a parsed Proj4, the entity keeps its defaults and
            // only the transform parameters at the end are applied.
            if (Project != null && Project.Proj4 != null)
            {
                //根据预定义的坐标参数比对其他的参数
                CoordinateEntity defaultInfo = null;
                #region  proj4描述的坐标系统
                if (Project.Proj4 != null)
                {
                    var proj4 = Project.Proj4;
                    // The raw Param text is stored here, not a string rebuilt from the parsed
                    // fields.
                    result.proj4 = Project.Param;
                    result.unit = proj4.Units;
                    result.zone = proj4.Zone;
                    // Only values the proj4 text supplied overwrite the entity's defaults.
                    if (proj4.Factor.HasValue) result.scale_factor = proj4.Factor.Value;
                    if (proj4.Latitude.HasValue) result.latitude = proj4.Latitude.Value;
                    if (proj4.Meridian.HasValue) result.meridian = proj4.Meridian.Value;
                    if (proj4.Easting.HasValue) result.false_east = proj4.Easting.Value;
                    if (proj4.Northing.HasValue) result.false_north = proj4.Northing.Value;
                    //如果坐标系统的表述采用的是ellips的参数方式
                    if (!string.IsNullOrWhiteSpace(proj4.Ellipsoid)) result.ellipsoid_proj4 = proj4.Ellipsoid;
                    if (proj4.Ellipsoid_a.HasValue) result.ellipsoid_a = proj4.Ellipsoid_a.Value;
                    if (proj4.Ellipsoid_b.HasValue) result.ellipsoid_b = proj4.Ellipsoid_b.Value;
                    // ellipsoid_alpha is a/(a-b), the inverse flattening: a 6378137 and b
                    // 6356752.314 give 6378137/21384.686, about 298.257. It is set only when both
                    // values were parsed.
                    if (proj4.Ellipsoid_a.HasValue && proj4.Ellipsoid_b.HasValue)
                    {
                        result.ellipsoid_alpha = result.ellipsoid_a / (result.ellipsoid_a - result.ellipsoid_b);
                    }
                    //如果已知的proj坐标系统或者椭球参数在已预定义列表中存在，就根据预定义信息更新属性
                    var ellipsoid = proj4.Ellipsoid;
                    if (string.IsNullOrWhiteSpace(ellipsoid)) ellipsoid = proj4.Datum;//自定义配置生成的过程中ellipsoid可能为空
                    // With neither an ellipsoid nor a datum name, the lookup matches on the
                    // projection name and copies only the projection fields.
                    if (string.IsNullOrWhiteSpace(ellipsoid))
                    {
                        defaultInfo = CoordinateHelper.coordinates.FirstOrDefault(item => item.projection_proj4.Equals(proj4.Projection));
                        if (defaultInfo!=null)
                        {
                            result.projection = defaultInfo.projection;
                            result.projection_real = defaultInfo.projection_real;
                            result.projection_proj4 = defaultInfo.projection_proj4;
                        }
                    }
                    else
                    {
                        // The first entry whose proj4 ellipsoid name equals this name supplies the
                        // projection, ellipsoid and datum fields; if no entry matches, the parsed
                        // values stay.
                        defaultInfo = CoordinateHelper.coordinates.FirstOrDefault(item => item.ellipsoid_proj4.Equals(ellipsoid));
                        if (defaultInfo!=null)
                        {
                            result.projection = defaultInfo.projection;
                            result.projection_real = defaultInfo.projection_real;
                            result.projection_proj4 = defaultInfo.projection_proj4;
                            result.ellipsoid = defaultInfo.ellipsoid;
                            result.ellipsoid_proj4 = defaultInfo.ellipsoid_proj4;
                            result.datum = defaultInfo.datum;
                            result.datum_cn_name = defaultInfo.datum_cn_name;
                            result.datum_vertical = defaultInfo.datum_vertical;
                            result.datum_vertical_altitude = defaultInfo.datum_vertical_altitude;
                        }
                    }
                    //接下来根据子带信息生成具体的坐标信息
                    if (!string.IsNullOrWhiteSpace(Project.SubBand))
                    {
                        // This is a substring match taken in list order, so the order of
                        // CoordinateHelper.coordinates decides which entry a given SubBand picks.
                        defaultInfo = CoordinateHelper.coordinates.FirstOrDefault(item => item.en_name.Contains(Project.SubBand));
                        if (defaultInfo!=null)
                        {
                            // The entry's cn_name is kept only when its central meridian exactly
                            // equals the parsed one; otherwise cn_name is set empty.
                            if (result.meridian != defaultInfo.meridian)
                            {
                                result.cn_name = string.Empty;
                            }
                            else
                            {
                                result.cn_name = defaultInfo.cn_name;
                            }
                            // A parsed semi-major axis larger than the entry's is cut back to the
                            // entry's, and the excess is kept as the altitude; 6378337 against
                            // 6378137 gives 200. A smaller a is left as parsed, and the altitude
                            // stays 0.
                            double lastAltitude = 0;
                            //大于0的时候才更新，先更新后面计算的高程值
                            if (result.ellipsoid_a != defaultInfo.ellipsoid_a)
                            {
                                if (result.ellipsoid_a > defaultInfo.ellipsoid_a)
                                {
                                    lastAltitude = result.ellipsoid_a - defaultInfo.ellipsoid_a;
                                    result.ellipsoid_a = defaultInfo.ellipsoid_a;
                                }
                            }
                            // A differing b is replaced by the entry's unless it is 0.
                            // ellipsoid_alpha was computed earlier from the parsed a and b and is
                            // not recomputed after these changes.
                            if (result.ellipsoid_b!= defaultInfo.ellipsoid_b)
                            {
                                if (result.ellipsoid_b != 0)
                                {
                                    //目前暂时不知道具体应当是什么样的关系，临时对结果参数进行设置
                                    result.ellipsoid_b = defaultInfo.ellipsoid_b;
                                }
                            }
                            // This assignment runs even when no adjustment happened, so an
                            // altitude copied from the ellipsoid lookup becomes 0 in that case.
                            result.datum_vertical_altitude = lastAltitude;
                            result.datum = defaultInfo.datum;
                            result.datum_cn_name = defaultInfo.datum_cn_name;
                            result.datum_vertical = defaultInfo.datum_vertical;
                            //其他参数，设置成默认配置参数的内容
                            result.en_name = defaultInfo.en_name;
                            result.wkid = defaultInfo.wkid;
                            result.srid = defaultInfo.srid;
                            result.epsg = defaultInfo.epsg;
                        }
                    }
                }
                #endregion
            }
            #region 四七参数信息
            // Runs last, whether or not a Project was present.
            result.update(EllipsoidTransParam);
            #endregion
            return result;
        }
    }

    /// <summary>
    /// 椭球之间的坐标转换参数类型
    /// 四参数转换
    /// 七参数转换
    /// </summary>
    public class EllipsoidTransParam
    {
        /// <summary>
        /// 是否启用，默认不启用椭球之间坐标转换参数
        /// </summary>
        public int Enabled { get; set; } = 0;
        /// <summary>
        /// 椭球转换类型
        /// </summary>
        public EllipsoidTransParamType Type
        {
            get;set;
        }
        /// <summary>
        /// Forward parameters as comma-separated text. This field and _inversParam are what XML
        /// carries, because the object properties below are marked XmlIgnore.
        /// </summary>
        private string _param;
        /// <summary>
        /// 转换参数
        /// </summary>
        public string Param
        {
            get { return _param; }
            // Assigning text re-parses it into the forward parameter object but leaves Enabled and
            // Type unchanged.
            set { _param = value;update(_param); }
        }
        private string _inversParam;
        /// <summary>
        /// 转换参数 反向转换
        /// </summary>
        public string InversParam
        {
            get { return _inversParam; }
            // Same as Param, but for the inverse set.
            set { _inversParam = value;update(_inversParam, true); }
        }
        /// <summary>
        /// 更新参数
        /// </summary>
        /// <param name="paramValue"></param>
        /// <param name="isInverse"></param>
        private void update(string paramValue,bool isInverse=false)
        {
            // Null text changes nothing. The count of comma-separated values chooses the kind:
            // "a,b,c,d" builds a CLS_Four_Para and seven values build a CLS_Seven_Para, while any
            // other count keeps the previous object.
            if (paramValue!=null)
            {
                var tranParam = paramValue.Split(',');
                if (tranParam.Length == 4)
                {
                    if (!isInverse) _param4 = new CLS_Four_Para(paramValue);
                    else _inverseParam4 = new CLS_Four_Para(paramValue);
                }
                if (tranParam.Length == 7)
                {
                    if (!isInverse) _param7 = new CLS_Seven_Para(paramValue);
                    else _inverseParam7 = new CLS_Seven_Para(paramValue);
                }
            }
        }
        /// <summary>
        /// 自定义四参数
        /// </summary>
        CLS_Four_Para _param4 = new CLS_Four_Para();
        /// <summary>
        /// 自定义四参数
        /// </summary>
        [XmlIgnore]
        public CLS_Four_Para Param4
        {
            get { return _param4; }
            set {
                // Assigning an object writes its text straight into _param, bypassing the Param
                // setter, so nothing is re-parsed. A non-null object also turns Enabled on and
                // sets Type, while null is stored but leaves the text, Enabled and Type unchanged.
                _param4 = value;
                if (_param4!=null)
                {
                    _param = _param4.ToString();
                    Enabled = 1;
                    Type = EllipsoidTransParamType.FourParam;
                }
            }
        }
        /// <summary>
        /// 自定义四参数
        /// </summary>
        CLS_Four_Para _inverseParam4 = new CLS_Four_Para();
        /// <summary>
        /// 自定义四参数
        /// </summary>
        [XmlIgnore]
        public CLS_Four_Para InverseParam4
        {
            get { return _inverseParam4; }
            set
            {
                _inverseParam4 = value;
                if (_inverseParam4 != null)
                {
                    _inversParam = _inverseParam4.ToString();
                    Enabled = 1;
                    // Forward and inverse share one Type and one Enabled, so the last object
                    // assigned on either side sets the type for both.
                    Type = EllipsoidTransParamType.FourParam;
                }
            }
        }

        /// <summary>
        /// 自定义七参数
        /// </summary>
        CLS_Seven_Para _param7 = new CLS_Seven_Para();
        /// <summary>
        /// 自定义七参数
        /// </summary>
        [XmlIgnore]
        public CLS_Seven_Para Param7
        {
            get { return _param7; }
            set {
                _param7 = value;
                if (_param7 != null)
                {
                    _param = _param7.ToString();
                    Enabled = 1;
                    Type = EllipsoidTransParamType.SevenParam;
                }
            }
        }
        /// <summary>
        /// 自定义七参数
        /// </summary>
        CLS_Seven_Para _inverseParam7 = new CLS_Seven_Para();
        /// <summary>
        /// 自定义七参数
        /// </summary>
        [XmlIgnore]
        public CLS_Seven_Para InverseParam7
        {
            get { return _inverseParam7; }
            set
            {
                _inverseParam7 = value;
                if (_inverseParam7 != null)
                {
                    _inversParam = _inverseParam7.ToString();
                    Enabled = 1;
                    Type = EllipsoidTransParamType.SevenParam;
                }
            }
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public EllipsoidTransParam()
        {
            // This parameterless form, the one XmlSerializer needs, starts with Type Empty and
            // Enabled 0.
            Type = EllipsoidTransParamType.Empty;
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="paramType"></param>
        public EllipsoidTransParam(EllipsoidTransParamType paramType)
        {
            // Sets only Type; Enabled stays 0 until an object is assigned or Enabled is set
            // directly.
            Type = paramType;
        }
    }
    /// <summary>
    /// 椭球转换参数类型
    /// </summary>
    public enum EllipsoidTransParamType
    {
        /// <summary>
        /// 空值 也就是布尔值False
        /// </summary>
        Empty,
        /// <summary>
        /// 四参数
        /// </summary>
        FourParam,
        /// <summary>
        /// 七参数
        /// </summary>
        SevenParam
    }
    //以下是投影参数
    /// <summary>
    /// 投影参数
    /// </summary>
    public class Project
    {
        private string _param;
        private string _subBand;
        /// <summary>
        /// 类型
        /// wkt:wkt字符描述
        /// xml:xml格式坐标系统定义
        /// prj4:proj4格式定义
        /// </summary>
        public string Type
        {
            // Param is parsed as proj4 whatever this label says.
            get; set;
        } = "prj4";
        /// <summary>
        /// 投影参数
        /// </summary>
        public string Param
        {
            get { return _param; }
            set {
                // The first assignment creates the Proj4Entity, and later ones decode into the
                // same instance, so fields absent from the new text keep their earlier values.
                _param = value;
                //自动进行转换
                if (_proj4==null)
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
        /// 子带参数
        /// </summary>
        public string SubBand
        {
            get { return _subBand; }
            set { _subBand = value; }
        }
        private Proj4Entity _proj4;
        /// <summary>
        /// Proj4定义
        /// </summary>
        [XmlIgnore]
        public Proj4Entity Proj4
        {
            get { return _proj4; }
            set
            {
                // Assigning a Proj4Entity rewrites Param from its generated Proj4Str without
                // re-parsing it, and reading Proj4Str can change Projection from Gauss-Kruger to
                // tmerc. Null clears Proj4 but leaves Param as it was.
                _proj4 = value;
                if (_proj4 != null)
                {
                    _param = _proj4.Proj4Str;
                }
            }
        }
    }
 
}
