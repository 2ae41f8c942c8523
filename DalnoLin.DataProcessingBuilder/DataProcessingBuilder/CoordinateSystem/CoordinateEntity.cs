/*
 * Describes one coordinate system as a row of the SQLite table laid out by the ColumnPro
 * attributes, covering projection, ellipsoid, datum and datum-shift fields. The shift parameters
 * are kept in two forms. One is comma-separated text in param_value and param_inverse_value, which
 * are the columns. The other is parsed CLS_Four_Para or CLS_Seven_Para objects. Setting the text
 * parses it into the matching object, and setting an object rewrites the text and also sets
 * param_enabled and param_type. toCoordinateInfo turns a row into the CoordinateInfo used by the
 * transforms, the ToString family formats it for display, and Contains filters rows by keywords.
 */
using System;
using System.Collections.Generic;
using GarneVex.CommonTools.DataBase;

namespace DalnoLin.DataProcessingBuilder.CoordinateSystem
{
    public class CoordinateEntity : BaseEntity
    {
        /// <summary>
        /// 根据WKT自动创建出来的已经X+7参数等附加字段
        /// </summary>
        public CoordinateEntity()
        {
            // The 1 ms pause comes before the clock is read, so entities built one after another
            // are at least that far apart in time. The id, which is the primary key, is the tick
            // count written as a decimal string, well within VARCHAR(36).
            System.Threading.Thread.Sleep(1);
            this.id = DateTime.Now.Ticks.ToString();
        }

        /// <summary>
        /// 类型0是预设，1是自定义
        /// </summary>
        [ColumnPro("INTEGER")]
        public long type { get; set; } = 1;

        /// <summary>
        /// 中央子午线缩放
        /// </summary>
        [ColumnPro("REAL")]
        public double scale_factor { get; set; } = 1;

        /// <summary>
        /// 纬度
        /// </summary>
        [ColumnPro("REAL")]
        public double latitude { get; set; } = 0;

        /// <summary>
        /// Filled by decodeWKTstr from the number after the last UNIT entry in the WKT, because
        /// every later UNIT overwrites the earlier one.
        /// </summary>
        [ColumnPro("REAL")]
        public double unit_value { get; set; } = 1;

        /// <summary>
        /// Set in the constructor. Clone(true) gives the copy a fresh id, and CopyTo keeps the
        /// target's own id.
        /// </summary>
        [Key]
        [ColumnPro("VARCHAR(36) PRIMARY KEY")]
        public string id { get; set; }

        /// <summary>
        /// The display methods show parameters only when this is exactly 1. Assigning 4 or 7 parts
        /// to param_value or param_inverse_value, or assigning any Param4 to InverseParam7 object,
        /// forces it to 1. A 0 therefore only sticks when it is assigned after those.
        /// </summary>
        [ColumnPro("INTEGER")]
        public long param_enabled { get; set; } = 0;

        [ColumnPro("INTEGER")]
        public long favorite { get; set; } = 0;

        [ColumnPro("TEXT")]
        public string en_name { get; set; }

        [ColumnPro("TEXT")]
        public string cn_name { get; set; }

        /// <summary>
        /// decodeWKTstr leaves srid and wkid at 0. epsg is taken from an EPSG AUTHORITY entry
        /// instead.
        /// </summary>
        [ColumnPro("INTEGER")]
        public long srid { get; set; }

        [ColumnPro("INTEGER")]
        public long epsg { get; set; }

        [ColumnPro("INTEGER")]
        public long wkid { get; set; }

        [ColumnPro("TEXT")]
        public string projection { get; set; }

        /// <summary>
        /// 前端显示用
        /// </summary>
        [ColumnPro("TEXT")]
        public string projection_real { get; set; }

        [ColumnPro("TEXT")]
        public string projection_proj4 { get; set; }

        [ColumnPro("TEXT")]
        public string ellipsoid { get; set; }

        [ColumnPro("TEXT")]
        public string ellipsoid_proj4 { get; set; }

        [ColumnPro("REAL")]
        public double ellipsoid_a { get; set; }

        [ColumnPro("REAL")]
        public double ellipsoid_b { get; set; }

        /// <summary>
        /// Holds the inverse flattening as written in WKT, such as 298.257223563, not the
        /// flattening itself. Both toCoordinateInfo and decodeWKTstr derive b from it as a −
        /// a/alpha, and 0 stands for a sphere.
        /// </summary>
        [ColumnPro("REAL")]
        public double ellipsoid_alpha { get; set; }

        [ColumnPro("TEXT")]
        public string datum { get; set; }

        [ColumnPro("TEXT")]
        public string datum_cn_name { get; set; }

        /// <summary>
        /// Free text cut from the name by decodeWKTstr, such as "50n" from a name ending in
        /// Zone_50N.
        /// </summary>
        [ColumnPro("TEXT")]
        public string zone { get; set; }

        [ColumnPro("REAL")]
        public double meridian { get; set; }

        [ColumnPro("REAL")]
        public double false_east { get; set; }

        [ColumnPro("REAL")]
        public double false_north { get; set; }

        [ColumnPro("TEXT")]
        public string unit { get; set; }

        [ColumnPro("TEXT")]
        public string datum_vertical { get; set; }

        /// <summary>
        /// A nonzero value makes toCoordinateInfo enlarge the ellipsoid by this height.
        /// </summary>
        [ColumnPro("REAL")]
        public double datum_vertical_altitude { get; set; } = 0;

        /// <summary>
        /// WGS84转本地平面坐标系转换参数
        /// </summary>
        [ColumnPro("TEXT")]
        public EllipsoidTransParamType param_type { get; set; }

        /// <summary>
        /// Backing text of param_value. The Param4 and Param7 setters write this field directly, so
        /// they do not go back through the param_value setter and parse their own output again.
        /// </summary>
        private string _param;
        /// <summary>
        /// WGS84转本地平面坐标系转换参数
        /// </summary>
        [ColumnPro("TEXT")]
        public string param_value
        {
            get => _param; set
            {
                _param = value;
                // After the raw text is stored, 4 or 7 comma-separated parts are parsed into
                // Param4 or Param7, and that setter then replaces _param with the parsed object's
                // own string form. Any other part count keeps the raw text and leaves the
                // previously parsed object in place.
                update(value);
            }
        }

        private string _paramInverse;

        /// <summary>
        /// 本地平面坐标系转WGS84转转换参数
        /// </summary>
        [ColumnPro("TEXT")]
        public string param_inverse_value
        {
            get => _paramInverse;
            set
            {
                _paramInverse = value;
                // Parsed the same way for the inverse direction. param_type and param_enabled are
                // shared with the forward value, so whichever text was set last decides
                // param_type.
                update(value, true);
            }
        }

        [ColumnPro("TEXT")]
        public string wkt { get; set; }

        [ColumnPro("TEXT")]
        public string proj4 { get; set; }

        [ColumnPro("TEXT")]
        public string desc { get; set; }

        /// <summary>
        /// A null argument is ignored. The texts are assigned first because parsing them forces
        /// param_enabled to 1 and sets param_type. Assigning Type and Enabled afterwards lets the
        /// values from transParam win: for example, Enabled 0 together with a 7-part Param ends
        /// with param_enabled 0.
        /// </summary>
        public void update(EllipsoidTransParam transParam)
        {
            if (transParam == null) return;
            param_value = transParam.Param;
            param_inverse_value = transParam.InversParam;
            param_type = transParam.Type;
            param_enabled = transParam.Enabled;
        }

        /// <summary>
        /// Builds a new EllipsoidTransParam from the stored fields on each call, narrowing
        /// param_enabled to int with a plain cast.
        /// </summary>
        public EllipsoidTransParam getEllipsoidTransParam()
        {
            EllipsoidTransParam transParam = new EllipsoidTransParam();
            transParam.Type = param_type;
            transParam.Param = param_value;
            transParam.InversParam = param_inverse_value;
            transParam.Enabled = (int)param_enabled;
            return transParam;
        }

        /// <summary>
        /// 只要设置这个，varchar字段也会被处理
        /// </summary>
        /// <param name="paramValue"></param>
        private void update(string paramValue, bool isInverse = false)
        {
            // Null text is not parsed. An empty string splits into one part and matches neither
            // count.
            if (paramValue != null)
            {
                string[] p_l = paramValue.Split(',');
                // Only the number of parts chooses the format: "1,2,0.5,1.0001" has 4 parts and
                // goes to CLS_Four_Para. The numbers themselves are read by the CLS_ constructors.
                if (p_l.Length == 4)
                {
                    if (!isInverse)
                        Param4 = new CLS_Four_Para(paramValue);
                    else
                        InverseParam4 = new CLS_Four_Para(paramValue);
                }
                if (p_l.Length == 7)
                {
                    if (!isInverse)
                        Param7 = new CLS_Seven_Para(paramValue);
                    else
                        InverseParam7 = new CLS_Seven_Para(paramValue);
                }
            }
        }

        /// <summary>
        /// Starts as an empty parameter object, so the display methods can read its fields before
        /// any text has been set.
        /// </summary>
        private CLS_Four_Para _param4 = new CLS_Four_Para();
        public CLS_Four_Para Param4
        {
            get => _param4;
            set
            {
                _param4 = value;
                // Only a non-null object updates the stored text, param_enabled and param_type.
                // Null just replaces the object and leaves _param as it was.
                if (_param4 != null)
                {
                    _param = _param4.ToString();
                    param_enabled = 1;
                    param_type = EllipsoidTransParamType.FourParam;
                }
            }
        }

        private CLS_Four_Para _inverseParam4 = new CLS_Four_Para();
        public CLS_Four_Para InverseParam4
        {
            get => _inverseParam4;
            set
            {
                _inverseParam4 = value;
                if (_inverseParam4 != null)
                {
                    _paramInverse = _inverseParam4.ToString();
                    param_enabled = 1;
                    // The inverse object writes only _paramInverse, but it sets the shared
                    // param_type and param_enabled.
                    param_type = EllipsoidTransParamType.FourParam;
                }
            }
        }

        private CLS_Seven_Para _param7 = new CLS_Seven_Para();
        public CLS_Seven_Para Param7
        {
            get => _param7;
            set
            {
                _param7 = value;
                if (_param7 != null)
                {
                    _param = _param7.ToString();
                    param_enabled = 1;
                    param_type = EllipsoidTransParamType.SevenParam;
                }
            }
        }

        private CLS_Seven_Para _inverseParam7 = new CLS_Seven_Para();
        public CLS_Seven_Para InverseParam7
        {
            get => _inverseParam7;
            set
            {
                _inverseParam7 = value;
                if (_inverseParam7 != null)
                {
                    _paramInverse = _inverseParam7.ToString();
                    param_enabled = 1;
                    param_type = EllipsoidTransParamType.SevenParam;
                }
            }
        }

        /// <summary>
        /// 拷贝到目标对象，id和type不拷贝
        /// </summary>
        /// <param name="entityTarget"></param>
        public void CopyTo(ref CoordinateEntity entityTarget)
        {
            // A null target is ignored. The caller's variable is pointed at a new copy made by
            // LSEntityHelper.Copy rather than filled in place, so other references to the old
            // target see no change. Only id and type are carried over from the old target.
            if (entityTarget == null) return;
            CoordinateEntity entityCopy = LSEntityHelper.Copy(this);
            string id = entityTarget.id;
            long type = entityTarget.type;
            entityTarget = entityCopy;
            entityTarget.id = id;
            entityTarget.type = type;
        }

        /// <summary>
        /// With newid true, the id comes from a throwaway entity, so the call also takes the
        /// constructor's 1 ms pause. Otherwise the copy keeps the source's id and so names the same
        /// database row.
        /// </summary>
        public CoordinateEntity Clone(bool newid=false)
        {
            CoordinateEntity entityCopy = LSEntityHelper.Copy<CoordinateEntity>(this);
            if(newid)
                entityCopy.id = new CoordinateEntity().id;
            return entityCopy;
        }

        /// <summary>
        /// Copies the naming, projection, ellipsoid, datum and unit fields from entity, which must
        /// not be null. id, type, favorite, desc, param_enabled, param_type, param_value and
        /// param_inverse_value keep their current values.
        /// </summary>
        public void CopyCoordinateInfo(CoordinateEntity entity)
        {
            this.cn_name = entity.cn_name;
            this.en_name = entity.en_name;
            this.epsg = entity.epsg;
            this.srid = entity.srid;
            this.wkid = entity.wkid;
            this.projection = entity.projection;
            this.projection_real = entity.projection_real;
            this.projection_proj4 = entity.projection_proj4;
            this.ellipsoid = entity.ellipsoid;
            this.ellipsoid_a = entity.ellipsoid_a;
            this.ellipsoid_b = entity.ellipsoid_b;
            this.ellipsoid_alpha = entity.ellipsoid_alpha;
            this.ellipsoid_proj4 = entity.ellipsoid_proj4;
            this.datum = entity.datum;
            this.datum_cn_name = entity.datum_cn_name;
            this.datum_vertical = entity.datum_vertical;
            this.datum_vertical_altitude = entity.datum_vertical_altitude;
            this.zone = entity.zone;
            this.meridian = entity.meridian;
            this.false_east = entity.false_east;
            this.false_north = entity.false_north;
            this.latitude = entity.latitude;
            this.scale_factor = entity.scale_factor;
            this.unit = entity.unit;
            this.unit_value = entity.unit_value;
            this.wkt = entity.wkt;
            this.proj4 = entity.proj4;
        }

        public CoordinateInfo toCoordinateInfo()
        {
            Proj4Entity ps = new Proj4Entity();
            ps.Projection = projection_proj4;
            ps.Ellipsoid = ellipsoid_proj4;
            ps.Ellipsoid_a = ellipsoid_a;
            ps.Ellipsoid_b = ellipsoid_b;
            // A vertical datum height is applied by growing the ellipsoid: a is raised by the
            // height, and when alpha is known, b is recomputed from the new a. For example, a
            // 6378137, height 100 and alpha 298.257223563 give a 6378237 and b of about
            // 6356851.98. With alpha 0, b keeps ellipsoid_b unchanged.
            if (datum_vertical_altitude != 0)
            {
                // The ellipsoid name is blanked, which leaves the adjusted a and b as the only
                // ellipsoid data in ps.
                ps.Ellipsoid = "";
                ps.Ellipsoid_a += datum_vertical_altitude;
                if (ellipsoid_alpha != 0)
                {
                    //扁率倒数alpha：b=a(alpha-1)/alpha
                    ps.Ellipsoid_b = ps.Ellipsoid_a * (ellipsoid_alpha - 1) / ellipsoid_alpha;
                }
            }
            ps.Zone = zone;
            ps.Units = unit;
            ps.Latitude = latitude;
            ps.Meridian = meridian;
            ps.Factor = scale_factor;
            ps.Easting = false_east;
            ps.Northing = false_north;

            Project p = new Project();
            p.Proj4 = ps;
            p.SubBand = en_name;

            CoordinateInfo coorinfo = new CoordinateInfo();
            coorinfo.Project = p;
            // The shift comes through getEllipsoidTransParam, so it reflects the four shift fields
            // as they are at this moment.
            coorinfo.EllipsoidTransParam = getEllipsoidTransParam();
            return coorinfo;
        }

        public override string ToString()
        {
            List<string> arr = new List<string>();
            arr.Add("投影类型：" + this.projection_real);
            arr.Add("假东：" + this.false_east.ToString());
            arr.Add("假北：" + this.false_north.ToString());
            arr.Add("中央经线：" + this.meridian.ToString());
            // The block is shown only when param_enabled is exactly 1 and param_type is four or
            // seven. It reads Param4 or Param7, which hold the last parsed text.
            if (this.param_enabled == 1 && this.param_type == EllipsoidTransParamType.FourParam)
            {
                arr.Add("四参数：");
                arr.Add("\t X平移：" + this.Param4.deltaX.ToString());
                arr.Add("\t Y平移：" + this.Param4.deltaY.ToString());
                arr.Add("\t 旋转：" + this.Param4.rotate.ToString());
                arr.Add("\t 缩放：" + this.Param4.scale.ToString());
            }
            else if (this.param_enabled == 1 && this.param_type == EllipsoidTransParamType.SevenParam)
            {
                arr.Add("七参数：");
                arr.Add("\t XYZ平移：" + this.Param7.delta.X.ToString() + "," + this.Param7.delta.Y.ToString() + "," + this.Param7.delta.Z.ToString());
                arr.Add("\t XYZ旋转：" + this.Param7.rotate.X.ToString() + "," + this.Param7.rotate.Y.ToString() + "," + this.Param7.rotate.Z.ToString());
                arr.Add("\t 缩放：" + this.Param7.scale.ToString());
            }

            // The empty entry becomes a blank line between the projected part and the geographic
            // part.
            arr.Add("");

            arr.Add("地理坐标系：" + this.en_name);
            // The angle unit and prime meridian are fixed text, not read from any field.
            arr.Add("角度单位：Degree(0.0174532925199433)");
            arr.Add("本初子午线：Greenwich(0.0)");
            arr.Add("椭球：" + this.ellipsoid);
            arr.Add("椭球参数：");
            arr.Add("\t 长半轴：" + this.ellipsoid_a.ToString());
            arr.Add("\t 短半轴：" + this.ellipsoid_b.ToString());
            arr.Add("\t 扁率：" + this.ellipsoid_alpha.ToString());

            return string.Join("\r\n", arr);
        }

        /// <summary>
        /// Gives the same projected part and parameter block as ToString, without the geographic
        /// section.
        /// </summary>
        public string ToSimpleString()
        {
            List<string> arr = new List<string>();
            arr.Add("投影类型：" + this.projection_real);
            arr.Add("假东：" + this.false_east.ToString());
            arr.Add("假北：" + this.false_north.ToString());
            arr.Add("中央经线：" + this.meridian.ToString());
            if (this.param_enabled == 1 && this.param_type == EllipsoidTransParamType.FourParam)
            {
                arr.Add("四参数：");
                arr.Add("\t X平移：" + this.Param4.deltaX.ToString());
                arr.Add("\t Y平移：" + this.Param4.deltaY.ToString());
                arr.Add("\t 旋转：" + this.Param4.rotate.ToString());
                arr.Add("\t 缩放：" + this.Param4.scale.ToString());
            }
            else if (this.param_enabled == 1 && this.param_type == EllipsoidTransParamType.SevenParam)
            {
                arr.Add("七参数：");
                arr.Add("\t XYZ平移：" + this.Param7.delta.X.ToString() + "," + this.Param7.delta.Y.ToString() + "," + this.Param7.delta.Z.ToString());
                arr.Add("\t XYZ旋转：" + this.Param7.rotate.X.ToString() + "," + this.Param7.rotate.Y.ToString() + "," + this.Param7.rotate.Z.ToString());
                arr.Add("\t 缩放：" + this.Param7.scale.ToString());
            }

            return string.Join("\r\n", arr);
        }

        /// <summary>
        /// Gives the same content as ToSimpleString, with a full-width semicolon after each value
        /// and values formatted by interpolation. The entries are still joined with CRLF.
        /// </summary>
        public string ToSimpleLineString()
        {
            List<string> arr = new List<string>();
            arr.Add("投影类型：" + this.projection_real + "；");
            arr.Add($"假东：{this.false_east}；");
            arr.Add($"假北：{this.false_north}；");
            arr.Add($"中央经线：{this.meridian}；");
            if (this.param_enabled == 1 && this.param_type == EllipsoidTransParamType.FourParam)
            {
                arr.Add("四参数：");
                arr.Add($"\t X平移：{this.Param4.deltaX}；");
                arr.Add($"\t Y平移：{this.Param4.deltaY}；");
                arr.Add($"\t 旋转：{this.Param4.rotate}；");
                arr.Add($"\t 缩放：{this.Param4.scale}；");
            }
            else if (this.param_enabled == 1 && this.param_type == EllipsoidTransParamType.SevenParam)
            {
                arr.Add("七参数：");
                arr.Add($"\t XYZ平移：{ this.Param7.delta.X}，{ this.Param7.delta.Y}，{ this.Param7.delta.Z}；");
                arr.Add($"\t XYZ旋转：{ this.Param7.rotate.X}，{ this.Param7.rotate.Y}，{ this.Param7.rotate.Z}；");
                arr.Add($"\t 缩放：{ this.Param7.scale}；");
            }

            return string.Join("\r\n", arr);
        }

        /// <summary>
        /// 如果keyStr为空就返回true.判断是否任意一个字段包含过滤条件关键词keyStr
        /// </summary>
        /// <param name="keyStr">关键词，多个关键词采用空格分开，表示且；</param>
        /// <returns></returns>
        public bool Contains(string keyStr)
        {
            var item = this;
            if (string.IsNullOrWhiteSpace(keyStr)) return true;
            if (string.IsNullOrWhiteSpace(keyStr))
                return true;
            // Keywords are split on single spaces, and each keyword must occur in at least one
            // listed field. A double space gives an empty keyword, which String.Contains finds in
            // any string, so it changes nothing. Matching is case-sensitive, and numbers are
            // compared by their default text, so "454" finds epsg 4547.
            var splits = keyStr.Split(' ');
            var yz = true;
            foreach (var split in splits)
            {
                if ((item.en_name != null && item.en_name.Contains(split)) ||
                    (item.cn_name != null && item.cn_name.Contains(split)) ||
                    (item.epsg.ToString().Contains(split)) ||
                    (item.datum != null && item.datum.Contains(split)) ||
                    (item.datum_cn_name != null && item.datum_cn_name.Contains(split)) ||
                    (item.projection != null && item.projection.Contains(split)) ||
                    (item.projection_real != null && item.projection_real.Contains(split)) ||
                    (item.ellipsoid != null && item.ellipsoid.Contains(split)) ||
                    (item.ellipsoid_proj4 != null && item.ellipsoid_proj4.Contains(split)) ||
                    (item.ellipsoid_a.ToString().Contains(split)) ||
                    (item.ellipsoid_b.ToString().Contains(split)) ||
                    (item.meridian.ToString().Contains(split)) ||
                    (item.false_east.ToString().Contains(split)) ||
                    (item.false_north.ToString().Contains(split)) ||
                    (item.desc != null && item.desc.Contains(split)))
                {
                }
                else
                {
                    // The first keyword that matches no field ends the search with false.
                    yz = false;
                    break;
                }
            }

            return yz;
        }
    }

    /// <summary>
    /// Filter object for SQLiteHelper.QueryList. Each property carries a SQL fragment with {0} as
    /// the place for its value. CoordinateHelper passes an empty instance when it loads the cache.
    /// </summary>
    public class CoordinateEntitySearch : BaseSearch
    {
        [SearchAttribute(whereStr: " and id='{0}' ")]
        public string Id { get; set; }

        [SearchAttribute(whereStr: " and desc like '%{0}%' ")]
        public string Desc { get; set; }
    }
}
