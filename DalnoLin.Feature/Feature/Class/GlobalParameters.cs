/*
 * Holds application-wide settings and default rendering styles as static members of
 * GlobalParameters, so every part of the program reads and writes one shared copy without creating
 * an instance. Most settings are a private static field or an auto-property with a plain getter
 * and setter, and each starts from an initial default. No setter checks its value. Style
 * properties either build a new GeoScene style object on every read, or, for the default polyline
 * and polygon styles, build a template once, cache it in a static field and return its Clone()
 * result. A few getters combine settings: EditMode consults IsPartnerReadOnly, RibbonStyle remaps
 * one input, and the dynamic line and dynamic route properties are assembled from other default
 * properties, while ServerConfig and AutoSaveConfig are plain field holders behind the connection
 * and auto-save settings.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Drawing;
using DalnoLin.Core;

namespace DalnoLin.Feature.Class
{
    /// <summary>
    /// GlobalParameters 全局参数
    /// </summary>
    public class GlobalParameters
    {
        /// <summary>
        /// Filled by DefaultPolylineStyle on its first read and kept from then on as the template
        /// for every later copy; it stays null until that property is read.
        /// </summary>
        private static GSOSimpleLineStyle3D defaultPolylineStyle;
        /// <summary>
        /// Same role for DefaultPolygonStyle: created on its first read, after which it is only
        /// cloned.
        /// </summary>
        private static GSOSimplePolygonStyle3D defaultPolygonStyle;
        private static GSOLabelStyle defaultLabelStyle;

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create instances;
        /// every member is static, so an instance would carry no state of its own.
        /// </summary>
        internal GlobalParameters()
        {
        }

        #region 碰撞测试鼠标点值
        /// <summary>
        /// Hidden from debugger variable windows. The value is still reachable through
        /// MouseClickPoint, and that property shares this one static point across the whole
        /// program.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        //碰撞测试鼠标点值
        private static GSOPoint3d dv = new GSOPoint3d();

        /// <summary>
        /// 碰撞测试鼠标点值 
        /// </summary>
        public static GSOPoint3d MouseClickPoint { get => dv; set => dv = value; }
        #endregion

        #region 获取默认的线风格
        /// <summary>
        /// 获取默认的线风格
        /// </summary>
        public static GSOSimpleLineStyle3D DefaultPolylineStyle
        {
            get
            {
                // The first read builds the template with an opaque single colour (alpha 255) and
                // width 1.0. Later reads skip this block and reuse the cached object.
                if (defaultPolylineStyle == null)
                {
                    defaultPolylineStyle = new GSOSimpleLineStyle3D();
                    defaultPolylineStyle.UsingSingleColor = true;
                    defaultPolylineStyle.LineColor = Color.FromArgb(255, 127, 255, 127);
                    defaultPolylineStyle.LineWidth = 1.0;
                }
                // Callers get the result of Clone() rather than the cached template itself. The as
                // cast yields null if Clone() returns an object that is not a
                // GSOSimpleLineStyle3D.
                return defaultPolylineStyle.Clone() as GSOSimpleLineStyle3D;
            }
        }
        #endregion

        #region 获取默认线拉伸的线风格
        /// <summary>
        /// 获取默认线拉伸的线风格
        /// </summary>
        public static GSOSimpleLineStyle3D DefaultStretchPolylineStyle
        {
            get
            {
                // Unlike DefaultPolylineStyle there is no cache here: each read constructs a new
                // style, so a caller can change the returned object without affecting what later
                // reads return.
                GSOSimpleLineStyle3D polylinestyle = new GSOSimpleLineStyle3D();
                polylinestyle.UsingSingleColor = true;
                polylinestyle.LineColor = Color.FromArgb(255, 78, 89, 105);
                polylinestyle.LineWidth = 1.0;
                return polylinestyle;
            }
        }
        #endregion

        #region 获取默认线拉伸的面风格
        /// <summary>
        /// 获取默认线拉伸的面风格
        /// </summary>
        public static GSOExtrudeStyle DefaultStretchLineExtrudeStyle
        {
            get
            {
                // Each read builds a new extrusion style with type FIXHEIGHT and ExtrudeValue 1.5.
                // Nothing is cached, so every caller gets its own set of nested style objects.
                GSOExtrudeStyle ExtrudeStyle = new GSOExtrudeStyle();
                ExtrudeStyle.ExtrudeType = EnumExtrudeType.FIXHEIGHT;
                ExtrudeStyle.ExtrudeValue = 1.5;

                // The body is a filled polygon style whose outline uses the same colour as the
                // tail line. Its fill alpha of 204 out of 255 makes the fill 80 percent opaque.
                GSOSimplePolygonStyle3D polygonstyle = new GSOSimplePolygonStyle3D();
                GSOSimpleLineStyle3D polygonoutlinestyle = new GSOSimpleLineStyle3D();
                polygonoutlinestyle.UsingSingleColor = true;
                polygonoutlinestyle.LineColor = Color.FromArgb(255, 78, 89, 105);
                polygonoutlinestyle.LineWidth = 1.0;
                polygonstyle.OutlineStyle = polygonoutlinestyle;
                polygonstyle.UsingSingleColor = true;
                polygonstyle.Fill = true;
                polygonstyle.FillColor = Color.FromArgb(204, 229, 230, 235);
                // The body style built above is attached to the extrusion just before returning,
                // after the tail settings.
                ExtrudeStyle.BodyPartVisible = true;

                // The tail of a line extrusion is drawn with a line style. It is a separate object
                // from the body outline even though the values match, so changing one later leaves
                // the other alone.
                GSOSimpleLineStyle3D linesyle = new GSOSimpleLineStyle3D();
                linesyle.UsingSingleColor = true;
                linesyle.LineColor = Color.FromArgb(255, 78, 89, 105);
                linesyle.LineWidth = 1.0;
                ExtrudeStyle.TailPartVisible = true;
                ExtrudeStyle.TailStyle = linesyle;
                ExtrudeStyle.BodyStyle = polygonstyle;
                return ExtrudeStyle;
            }
        }
        #endregion

        #region 获取默认面拉伸的面风格
        /// <summary>
        /// 获取默认面拉伸的面风格
        /// </summary>
        public static GSOSimplePolygonStyle3D DefaultStretchPolygonStyle
        {
            get
            {
                // Each read returns a new filled polygon style. Its fill matches the body fill of
                // the extrusion styles (alpha 204, 80 percent opaque).
                GSOSimplePolygonStyle3D polygonstyle = new GSOSimplePolygonStyle3D();
                polygonstyle.UsingSingleColor = true;
                polygonstyle.Fill = true;
                polygonstyle.FillColor = Color.FromArgb(204, 229, 230, 235);
                polygonstyle.OutLineVisible = true;

                GSOSimpleLineStyle3D polygonoutlinestyle = new GSOSimpleLineStyle3D();
                polygonoutlinestyle.LineColor = Color.FromArgb(255, 78, 89, 105);
                polygonoutlinestyle.LineWidth = 1.0;

                polygonstyle.OutlineStyle = polygonoutlinestyle;
                return polygonstyle;
            }
        }
        #endregion

        #region 获取默认面拉伸的面风格
        /// <summary>
        /// 获取默认面拉伸的面风格
        /// </summary>
        public static GSOExtrudeStyle DefaultStretchPolygonExtrudeStyle
        {
            get
            {
                // Both the body and the tail of this polygon extrusion are filled polygon styles
                // with the same colours, unlike the line extrusion, whose tail is a line style.
                GSOExtrudeStyle ExtrudeStyle = new GSOExtrudeStyle();
                ExtrudeStyle.ExtrudeType = EnumExtrudeType.FIXHEIGHT;
                ExtrudeStyle.ExtrudeValue = 1.5;

                // The body and the tail are built as separate object trees even though their
                // values are identical, so a caller can restyle the tail without changing the
                // body.
                GSOSimplePolygonStyle3D bodystyle = new GSOSimplePolygonStyle3D();
                GSOSimpleLineStyle3D bodystylebodystyleoutlinestyle = new GSOSimpleLineStyle3D();
                bodystylebodystyleoutlinestyle.UsingSingleColor = true;
                bodystylebodystyleoutlinestyle.LineColor = Color.FromArgb(255, 78, 89, 105);
                bodystylebodystyleoutlinestyle.LineWidth = 1.0;
                bodystyle.OutlineStyle = bodystylebodystyleoutlinestyle;
                bodystyle.UsingSingleColor = true;
                bodystyle.Fill = true;
                bodystyle.FillColor = Color.FromArgb(204, 229, 230, 235);
                ExtrudeStyle.BodyPartVisible = true;
                ExtrudeStyle.BodyStyle = bodystyle;

                GSOSimplePolygonStyle3D polygonstyle = new GSOSimplePolygonStyle3D();
                GSOSimpleLineStyle3D polygonoutlinestyle = new GSOSimpleLineStyle3D();
                polygonoutlinestyle.UsingSingleColor = true;
                polygonoutlinestyle.LineColor = Color.FromArgb(255, 78, 89, 105);
                polygonoutlinestyle.LineWidth = 1.0;
                polygonstyle.OutlineStyle = polygonoutlinestyle;
                polygonstyle.UsingSingleColor = true;
                polygonstyle.Fill = true;
                polygonstyle.FillColor = Color.FromArgb(204, 229, 230, 235);
                ExtrudeStyle.TailPartVisible = true;
                ExtrudeStyle.TailStyle = polygonstyle;
                return ExtrudeStyle;
            }
        }
        #endregion

        #region 获取默认的面风格
        /// <summary>
        /// 获取默认的面风格
        /// </summary>
        public static GSOSimplePolygonStyle3D DefaultPolygonStyle
        {
            get
            {
                // The first read builds and caches the template. Its fill has alpha 204 (80
                // percent) and its outline colour has alpha 229, about 90 percent of 255.
                if (defaultPolygonStyle == null)
                {
                    defaultPolygonStyle = new GSOSimplePolygonStyle3D();
                    defaultPolygonStyle.UsingSingleColor = true;
                    defaultPolygonStyle.Fill = true;
                    defaultPolygonStyle.FillColor = Color.FromArgb(204, 199, 237, 204);
                    defaultPolygonStyle.OutLineVisible = true;

                    GSOSimpleLineStyle3D outlinestyle = new GSOSimpleLineStyle3D();
                    outlinestyle.LineColor = Color.FromArgb(229, 127, 0, 127);
                    outlinestyle.LineWidth = 1.0;

                    defaultPolygonStyle.OutlineStyle = outlinestyle;
                }
                // As with DefaultPolylineStyle, callers receive Clone() of the cached template;
                // this getter never returns the template itself.
                return defaultPolygonStyle.Clone() as GSOSimplePolygonStyle3D;
            }
        }
        #endregion

        #region 获取默认的标注点风格
        /// <summary>
        /// 获取默认的标注点风格
        /// </summary>
        public static GSOMarkerStyle3D DefalutMarkerStyle
        {
            get
            {
                // Built fresh on every read. The icon path is read from ConfigPath each time, so a
                // change there shows up in the next marker style returned.
                GSOMarkerStyle3D markerstyle = new GSOMarkerStyle3D();
                //返回默认的图片路径
                markerstyle.IconPath = ConfigPath.CurrentResourceDefaultIconPath;
                // The text style is assigned first and then configured through
                // markerstyle.TextStyle. The alignment, size and font settings therefore rely on
                // that property returning the object just assigned.
                markerstyle.TextStyle = new GSOTextStyle();
                markerstyle.TextStyle.Alignment = EnumAlign.TOP_CENTER;
                markerstyle.TextStyle.FontSize = 20;
                markerstyle.TextStyle.FontName = "黑体";
                return markerstyle;
            }
        }
        #endregion

        #region 获取默认的标签风格
        /// <summary>
        /// 获取默认的标签风格
        /// </summary>
        public static GSOLabelStyle DefaultLabelStyle
        {
            get
            {
                // Each read builds a new label style: white centred text at size 15, a
                // single-colour background and a curved traction line.
                GSOLabelStyle labelstyle = new GSOLabelStyle();
                GSOTextStyle textStyle = new GSOTextStyle();
                textStyle.Alignment = EnumAlign.CENTER;
                textStyle.FontSize = 15;
                textStyle.FontName = "黑体";
                textStyle.ForeColor = Color.White;
                textStyle.Outline = false;
                textStyle.OutlineColor = Color.Black;
                textStyle.OutlineWeight = 2;
                labelstyle.TextStyle.CharacterExtraGap = 0;
                labelstyle.TextStyle = textStyle;
                labelstyle.BackFillEffect = EnumLabelBackEffect.NONE;
                labelstyle.BackBeginColor = Color.FromArgb(255, 5, 46, 111);
                // The middle and end colours copy the begin colour, so the background has one
                // colour throughout; BackFillEffect is NONE as well.
                labelstyle.BackMidColor = labelstyle.BackBeginColor;
                labelstyle.BackEndColor = labelstyle.BackBeginColor;
                // Opaque must be set before the traction line colour, because that colour takes
                // its alpha from this value.
                labelstyle.Opaque = 0.9;
                labelstyle.TextMarginX = 1;
                labelstyle.TextMarginY = 1;
                labelstyle.TextRowGap = 0;
                labelstyle.OutlineColor = Color.FromArgb(255, 5, 46, 111);
                labelstyle.OutlineWidth = 1;
                labelstyle.HasTracktionLine = true;
                // The alpha follows Opaque. With Opaque at 0.9, (int)(255 * 0.9) truncates 229.5
                // to 229, so the traction line is as translucent as the label.
                labelstyle.TractionLineColor = Color.FromArgb((int)(255 * labelstyle.Opaque), 75, 172, 198);
                labelstyle.TracktionLineType = EnumTracktionLineType.CURVE;
                labelstyle.TracktionLineWidth = 1;
                return labelstyle;
            }
        }
        #endregion

        #region 获取默认的箭头
        /// <summary>
        /// 获取默认的箭头
        /// </summary>
        public static GSOArrowStyle DefalutArrowStyle
        {
            get
            {
                // Each read creates a new arrow style, so Play() runs on a new object every time
                // this property is read.
                GSOArrowStyle arrowStyle = new GSOArrowStyle();
                arrowStyle.BodyLen = 25;
                arrowStyle.BodyWidth = 6;
                arrowStyle.HeadLen = 20;
                arrowStyle.HeadWidth = 17;
                arrowStyle.ArrowShape = EnumArrowShape.SIMPLE;
                arrowStyle.ArrowColor = Color.FromArgb(237, 255, 128, 0);
                arrowStyle.ArrowGap = 50;
                arrowStyle.UsingDepthTest = false;
                // Play() is called here, before Speed and IsNegtiveDir are set, so the returned
                // arrow has already had Play() called on it.
                arrowStyle.Play();
                arrowStyle.Speed = 35;
                arrowStyle.IsNegtiveDir = false;
                return arrowStyle;
            }
        }
        #endregion

        #region 获取默认的动态线
        /// <summary>
        /// 动态线路
        /// </summary>
        public static GSOSimpleLineStyle3D DefalutDynamicLineStyle
        {
            get
            {
                // Each read builds a new dynamic line. The line in turn reads DefalutArrowStyle,
                // so it gets its own arrow on which Play() has already been called.
                GSOSimpleLineStyle3D lineStyle = new GSOSimpleLineStyle3D();
                // The alpha is 80 percent of 255: (int)(255 * 0.8) gives 204.
                lineStyle.LineColor = Color.FromArgb((int)(255 * 0.8), 230, 244, 243);
                lineStyle.LineType = EnumLineType.DYNAMIC;
                lineStyle.LineWidth = 4;
                lineStyle.ArrowStyle = DefalutArrowStyle;
                lineStyle.ArrowVisible = true;
                // Depth testing is turned off on both this line and its arrow, since
                // DefalutArrowStyle sets UsingDepthTest to false too.
                lineStyle.UsingDepthTest = false;
                return lineStyle;
            }
        }
        #endregion

        #region 获取默认的路线
        /// <summary>
        /// Returns a new non-circular route with Speed 11.1111 on each read. DefaultDynamicRoute
        /// reads it, so each dynamic route gets its own GSORoute.
        /// </summary>
        public static GSORoute DefaultRouteParams
        {
            get
            {
                GSORoute defaultRoute = new GSORoute();
                defaultRoute.CircleRoute = false;
                defaultRoute.Speed = 11.1111;
                return defaultRoute;
            }
        }
        #endregion

        #region 获取默认的动态路线
        /// <summary>
        /// 获取默认的动态路线
        /// </summary>
        public static GSOGeoDynamicRoute DefaultDynamicRoute
        {
            get
            {
                // The route comes from DefaultRouteParams, so it is a new object on every read and
                // is not shared between dynamic routes.
                GSOGeoDynamicRoute defaultDynamicRoute = new GSOGeoDynamicRoute();
                defaultDynamicRoute.Route = DefaultRouteParams;
                defaultDynamicRoute.TimerInterval = 20;
                defaultDynamicRoute.RepeatCount = -1;
                return defaultDynamicRoute;
            }
        }
        #endregion

        #region 获取默认的动态路线标签风格
        /// <summary>
        /// 获取默认的动态路线标签风格
        /// </summary>
        public static GSOLabelStyle DefaultDynamicRouteLabelStyle
        {
            get
            {
                // Shares its text settings with DefaultLabelStyle. It differs in background
                // colour, full opacity (Opaque 1) and a traction line end position of (0, 50), and
                // its traction line colour carries its own alpha rather than one derived from
                // Opaque.
                GSOLabelStyle labelstyle = new GSOLabelStyle();
                GSOTextStyle textStyle = new GSOTextStyle();
                textStyle.Alignment = EnumAlign.CENTER;
                textStyle.FontSize = 15;
                textStyle.FontName = "黑体";
                textStyle.ForeColor = Color.White;
                textStyle.Outline = false;
                textStyle.OutlineColor = Color.Black;
                textStyle.OutlineWeight = 2;
                labelstyle.TextStyle = textStyle;
                labelstyle.BackFillEffect = EnumLabelBackEffect.NONE;
                labelstyle.BackBeginColor = Color.FromArgb(255, 255, 126, 91);
                labelstyle.BackMidColor = labelstyle.BackBeginColor;
                labelstyle.BackEndColor = labelstyle.BackBeginColor;
                labelstyle.Opaque = 1;
                labelstyle.OutlineColor = Color.FromArgb(255, 255, 126, 91);
                labelstyle.OutlineWidth = 1;
                labelstyle.TractionLineEndPos = new GSOPoint2d(0, 50);
                labelstyle.HasTracktionLine = true;
                labelstyle.TractionLineColor = Color.FromArgb(255, 255, 200, 184);
                labelstyle.TracktionLineType = EnumTracktionLineType.CURVE;
                labelstyle.TracktionLineWidth = 1;
                return labelstyle;
            }
        }
        #endregion

        #region 日志文件的最大值(单位Byte)，默认为100M
        /// <summary>
        /// 104857600 bytes is 100 * 1024 * 1024, the 100M named in the summary. The setter stores
        /// any value, including zero or a negative number.
        /// </summary>
        private static long g_maxLogFileSize = 104857600;
        /// <summary>
        /// 日志文件的最大值(单位Byte)，默认为100M
        /// </summary>
        public static long MaxLogFileSize
        {
            get
            {
                return g_maxLogFileSize;
            }
            set
            {
                g_maxLogFileSize = value;
            }
        }

        #endregion

        #region 程序是否开启DPI
        /// <summary>
        /// A stored flag, off by default. Nothing in this class reacts when it changes.
        /// </summary>
        private static bool m_dpiAware = false;
        /// <summary>
        /// 程序是否开启DPI
        /// </summary>
        public static bool DPIAware { get => m_dpiAware; set => m_dpiAware = value; }
        #endregion

        #region 应用程序的标题名
        /// <summary>
        /// The initial window title. The setter stores any string, including null.
        /// </summary>
        private static string g_desktopTitle = "BraviNor iDeskTop 7.0";
        /// <summary>
        /// 应用程序的标题名
        /// </summary>
        public static string DesktopTitle
        {
            get
            {
                return g_desktopTitle;
            }
            set
            {
                g_desktopTitle = value;
            }
        }
        #endregion

        #region 显示直线量算的小数位数
        /// <summary>
        /// The number of digits shown after the decimal point for line measurement results. It
        /// defaults to 4, and the setter does not check the range.
        /// </summary>
        private static int m_nDecimalPlaces = 4;
        /// <summary>
        /// 显示直线量算的小数位数
        /// </summary>
        public static int DecimalPlaces
        {
            get
            {
                return m_nDecimalPlaces;
            }
            set
            {
                m_nDecimalPlaces = value;
            }
        }
        #endregion

        #region 是否输出到日志文件
        /// <summary>
        /// 是否输出到日志文件
        /// </summary>
        public static bool OutputToLog { get; set; } = true;
        #endregion

        #region iDesktopCore日志文件夹
        /// <summary>
        /// iDesktopCore日志文件夹
        /// </summary>
        public static string LogFolder { get; set; } = "../Log/";
        #endregion

        #region 速度
        /// <summary>
        /// 路线分析时的运动速度 m/s
        /// </summary>
        public static int Speed { get; set; }
        #endregion

        #region Ribbon风格
        /// <summary>
        /// Starts as null, so RibbonStyle returns null until a value is first assigned.
        /// </summary>
        private static string g_RibbonStyle;
        /// <summary>
        /// iDesktop界面Ribbon风格
        /// </summary>
        public static string RibbonStyle
        {
            get
            {
                return GlobalParameters.g_RibbonStyle;
            }
            set
            {
                // The literal "Default" is mapped to "Office2007" before it is stored, so setting
                // "Default" and reading back returns "Office2007". The comparison is ordinal and
                // case-sensitive, so "default" is stored unchanged, and a null value fails the
                // comparison and is stored as null.
                if ("Default".Equals(value))
                {
                    GlobalParameters.g_RibbonStyle = "Office2007";
                }
                else
                {
                    GlobalParameters.g_RibbonStyle = value;
                }
            }
        }
        #endregion

        #region 是否是编辑模式
        /// <summary>
        /// The stored edit flag. EditMode returns it only when partner read-only mode is off.
        /// </summary>
        private static bool _editMode = true;
        public static bool EditMode
        {
            get
            {
                // Read-only partner mode overrides the stored flag. With IsPartnerReadOnly true
                // the getter returns false even after EditMode = true, and the stored value comes
                // back once IsPartnerReadOnly is cleared.
                if (IsPartnerReadOnly)
                {
                    return false;
                }
                return _editMode;
            }
            // The setter does not consult IsPartnerReadOnly, so an assignment made during
            // read-only mode is kept and takes effect once that mode ends.
            set { _editMode = value; }
        }
        #endregion

        #region UseRebackItemCount获取或设置指示是否使用返回结果数控制指示符
        private static bool g_useRebackItemCount = true;

        /// <summary>
        /// 获取或设置指示查询结果要素数是否超过阈值，是个标识
        /// </summary>
        public static bool UseRebackItemCount
        {
            get
            {
                return g_useRebackItemCount;
            }
            set
            {
                g_useRebackItemCount = value;
            }
        }
        #endregion

        #region RebackItemCount获取或设置用于返回结果数控制的指示符[值]
        /// <summary>
        /// The default limit is 1000000. It is a separate field from UseRebackItemCount, and
        /// neither setter touches the other.
        /// </summary>
        private static int g_rebackItemCount = 1000000;
        /// <summary>
        /// 获取或设置用于返回结果数控制的指示符[值]
        /// </summary>
        public static int RebackItemCount
        {
            get
            {
                return g_rebackItemCount;
            }
            set
            {
                g_rebackItemCount = value;
            }
        }
        #endregion

        #region UseRebackTimes获取或设置指示是否使用查询时间控制的指示符
        private static bool g_useRebackTimes = true;

        /// <summary>
        /// 获取或设置指示查询时间是否超过阈值，是个标识
        /// </summary>
        public static bool UseRebackTimes
        {
            get
            {
                return g_useRebackTimes;
            }
            set
            {
                g_useRebackTimes = value;
            }
        }
        #endregion

        #region RebackTimes获取或设置用于查询时间控制的指示符[值]
        /// <summary>
        /// Defaults to 1000. No unit is attached here, and the setter accepts any int.
        /// </summary>
        private static int g_rebackTimes = 1000;
        /// <summary>
        /// 获取或设置用于查询时间控制的指示符[值]
        /// </summary>
        public static int RebackTimes
        {
            get
            {
                return g_rebackTimes;
            }
            set
            {
                g_rebackTimes = value;
            }
        }
        #endregion

        #region MaxVisibleObjectSum 设置地图中可见地物的最大数
        /// <summary>
        /// Defaults to 3600000. The value is stored as an int, and the setter does not check it.
        /// </summary>
        private static int g_maxVisibleNodeCount = 3600000;
        /// <summary>
        /// 设置地图中可见地物的最大数
        /// </summary>
        public static int MaxVisibleNodeCount
        {
            get
            {
                return g_maxVisibleNodeCount;
            }
            set
            {
                g_maxVisibleNodeCount = value;
            }
        }
        #endregion

        #region 正选 默认让地物左键单击变为选中
        /// <summary>
        /// An int rather than a bool. It defaults to 0, and the setter accepts any integer.
        /// </summary>
        private static int g_positiveSelect = 0;
        /// <summary>
        ///  正选 默认让地物左键单击变为选中
        /// </summary>
        public static int PositiveSelect
        {
            get
            {
                return g_positiveSelect;
            }
            set
            {
                g_positiveSelect = value;
            }
        }
        #endregion

        #region 是否可以对地图参数进行设置
        private static bool g_parameterEdit = true;
        /// <summary>
        /// 获取或设置是否可以对地图参数进行设置
        /// </summary>
        public static bool ParameterEdit
        {
            get
            {
                return g_parameterEdit;
            }
            set
            {
                g_parameterEdit = value;
            }
        }

        #endregion

        #region 专题图是否即时刷新
        private static bool g_themeInstantRefresh = true;
        /// <summary>
        /// 专题图是否即时刷新
        /// </summary>
        public static bool ThemeInstantRefresh
        {
            get
            {
                return g_themeInstantRefresh;
            }
            set
            {
                g_themeInstantRefresh = value;
            }
        }
        #endregion

        #region Ribbon动作是否发生变化
        /// <summary>
        /// Internal, so only code in this assembly can read or change it; it starts false.
        /// </summary>
        private static bool g_IsRibbonActionChange = false;
        /// <summary>
        /// Ribbon动作是否发生变化
        /// </summary>
        internal static bool IsRibbonActionChange
        {
            get
            {
                return g_IsRibbonActionChange;
            }
            set
            {
                g_IsRibbonActionChange = value;
            }
        }
        #endregion

        #region 启动时进行的设置

        #region 是否显示启动图片
        /// <summary>
        /// 设置是否显示启动图片
        /// </summary>
        public static bool ShowSplash { get; set; } = true;
        #endregion

        #region 启动画面文件名
        /// <summary>
        /// 启动画面文件名
        /// </summary>
        public static string SplashFilePath { get; set; } = "";
        #endregion

        #endregion

        #region 地图窗口设置

        #region 是否为创建新窗口时自动新建地图窗口的方式，默认为false直接创建主窗口进行显示数据
        /// <summary>
        /// 是否为创建新窗口时自动新建地图窗口的方式，默认为false直接创建主窗口进行显示数据
        /// </summary>
        public static bool AutoNewWindow { get; set; } = true;
        #endregion

        #region 自动关闭当前空白窗口
        /// <summary>
        /// 自动关闭当前空白窗口
        /// </summary>
        public static bool AutoCloseWindow { get; set; } = false;
        #endregion

        #endregion

        #region 提示信息设置

        #region 是否显示窗口关闭提示信息
        /// <summary>
        /// 是否显示窗口关闭提示信息
        /// </summary>
        public static bool ShowFormClosingInfo { get; set; } = true;
        #endregion

        #region 是否显示关闭空白工作空间时的提示信息
        /// <summary>
        /// 是否显示关闭空白工作空间时的提示信息
        /// </summary>
        public static bool ShowWorkspaceClosingInfo { get; set; } = true;
        #endregion

        #endregion

        #region 是否参加“用户体验改进计划”
        /// <summary>
        /// The backing field for ShowSysFields below, off by default. UserExperience next to it is
        /// an auto-property and does not use this field.
        /// </summary>
        private static bool g_showSysFields = false;
        /// <summary>
        /// 是否参加“用户体验改进计划”
        /// </summary>
        public static bool UserExperience { get; set; } = true;
        #endregion

        #region 是否显示系统字段
        /// <summary>
        /// 是否显示系统字段
        /// </summary>
        public static bool ShowSysFields
        {
            get
            {
                return g_showSysFields;
            }
            set
            {
                g_showSysFields = value;
            }
        }
        #endregion

        #region 属性表格中是否显示详细字段
        private static bool g_showDetails = false;
        /// <summary>
        /// 属性表格中是否显示详细字段
        /// </summary>
        public static bool ShowDetails
        {
            get
            {
                return g_showDetails;
            }
            set
            {
                g_showDetails = value;
            }
        }
        #endregion

        #region 绘制完成后是否显示信息
        private static bool g_AfterDrawShowInfo = false;
        /// <summary>
        /// 绘制完成后是否显示信息
        /// </summary>
        public static bool AfterDrawShowInfo
        {
            get
            {
                return g_AfterDrawShowInfo;
            }
            set
            {
                g_AfterDrawShowInfo = value;
            }
        }
        #endregion

        #region 是否自动弹出输出信息面板
        /// <summary>
        /// 是否自动弹出输出信息面板
        /// </summary>
        public static bool AutoShowOutputPanel { get; set; } = false;
        #endregion

        #region 属性表格中是否隐藏系统字段
        /// <summary>
        /// 属性表格中是否隐藏系统字段
        /// </summary>
        public static bool HideSysFields { get; set; } = false;
        #endregion

        #region 是否启动用户体验计划
        /// <summary>
        /// 是否启动用户体验计划
        /// </summary>
        public static bool LaunchUserExperiencePlan { get; set; } = true;
        #endregion

        #region 是否启动自动更新
        /// <summary>
        /// 是否启动自动更新
        /// </summary>
        public static bool LaunchAutoUpdate { get; set; } = true;
        #endregion

        #region 前端框架是否自动加载最近浏内容
        /// <summary>
        /// 前端框架是否自动加载最近浏内容
        /// </summary>
        public static bool AutoLoadFrameData { get; set; } = false;
        #endregion

        #region 是否显示导航窗格
        /// <summary>
        /// 是否显示导航窗格
        /// </summary>
        public static bool ShowNavigationBar { get; set; } = false;
        #endregion

        #region 添加图层中TextSearch方式是否默认中心文字
        /// <summary>
        /// TextSearch方式是否默认中心文字
        /// </summary>
        public static bool TextAlignCenter { get; set; } = false;
        #endregion

        #region 是否显示屏幕批注提示菜单
        /// <summary>
        /// 是否显示屏幕批注提示菜单
        /// </summary>
        public static bool ShowScreenTip { get; set; } = true;
        #endregion

        /// <summary>
        /// Off by default. Stored only; no member of this class reads it.
        /// </summary>
        public static bool SetCrimeScene { get; set; } = false;

        /// <summary>
        /// Off by default. Stored only, like the flag above.
        /// </summary>
        public static bool IsTXTProject { get; set; } = false;

        /// <summary>
        /// 是否显示应用程序按钮
        /// </summary>
        public static bool ShowApplicationButton { get; set; } = true;

        /// <summary>
        /// 是否显示三维球页签
        /// </summary>
        public static bool ShowGlobeTab { get; set; } = true;

        #region 是否显示标记信息 在LucenePage页面标记点进行专题显示
        private static bool g_ShowTag = false;
        /// <summary>
        /// 是否在LucenePage中标记图层
        /// </summary>
        public static bool ShowTag
        {
            get
            {
                return g_ShowTag;
            }
            set
            {
                g_ShowTag = value;
            }
        }
        #endregion

        #region 屏幕文本记录default显示信息
        /// <summary>
        /// Created once when the class is first used, so every reader shares this screen-text
        /// object until a new one is assigned.
        /// </summary>
        private static GSOGeoScreenText g_overlayTextTitle = new GSOGeoScreenText();
        /// <summary>
        /// 屏幕文本记录default显示信息
        /// </summary>
        public static GSOGeoScreenText OverlayTextTitle
        {
            get
            {
                return g_overlayTextTitle;
            }
            set
            {
                g_overlayTextTitle = value;
            }
        }
        #endregion

        #region 设置场景的状态信息

        #region 相机的状态
        /// <summary>
        /// CameraState below is an auto-property with its own initial GSOCameraState, so it neither
        /// reads nor writes this field.
        /// </summary>
        private static GSOCameraState g_CameraState = new GSOCameraState();
        /// <summary>
        /// 相机的状态
        /// </summary>
        public static GSOCameraState CameraState { get; set; } = new GSOCameraState();

        #endregion

        #region 相机是否飞行
        /// <summary>
        /// 相机是否飞行
        /// </summary>
        public static bool FlyTo { get; set; } = false;
        #endregion

        #endregion

        #region 获取或设置图片对象GSOHudButton
        /// <summary>
        /// One shared HUD button created when the type is initialised. LogoImage hands out this
        /// same instance until it is replaced.
        /// </summary>
        private static GSOHudButton g_logoImage = new GSOHudButton();
        /// <summary>
        /// 获取或设置图片对象GSOHudButton
        /// </summary>
        public static GSOHudButton LogoImage
        {
            get
            {
                return g_logoImage;
            }
            set
            {
                g_logoImage = value;
            }
        }
        #endregion

        #region 获取或者设置是否是图片合局
        private static bool g_IsImage = false;
        /// <summary>
        /// 获取或者设置是否是图片合局
        /// </summary>
        public static bool IsImage
        {
            get
            {
                return g_IsImage;
            }
            set
            {
                g_IsImage = value;
            }
        }
        #endregion

        /// <summary>
        /// 用户配置文件的路径
        /// </summary>
        [Obsolete("舍弃不用了，但是暂时需要兼容之前的")]
        public static string userConfigSetPath = System.AppDomain.CurrentDomain.BaseDirectory + "ConfigSet\\UserConfigSet.xml";

        /// <summary>
        /// 用户配置文件夹的路径
        /// </summary>
        public static string ConfigDirPath = System.AppDomain.CurrentDomain.BaseDirectory + "ConfigSet\\";

        #region 获取或者设置-获取开始菜单节点
        /// <summary>
        /// Null until a node is assigned. StartupNode returns the same XmlNode reference that was
        /// set.
        /// </summary>
        private static System.Xml.XmlNode startupNode;
        /// <summary>
        /// 获取或者设置开始菜单节点
        /// </summary>
        public static System.Xml.XmlNode StartupNode
        {
            get
            {
                return startupNode;
            }
            set
            {
                startupNode = value;
            }
        }
        #endregion

        #region 设置是否进行裁剪对象-真实三维中的白模
        private static bool g_EditClampObject = false;
        /// <summary>
        /// 设置是否进行裁剪对象-真实三维中的白模
        /// </summary>
        public static bool EditClampObject
        {
            get
            {
                return g_EditClampObject;
            }
            set
            {
                g_EditClampObject = value;
            }
        }
        #endregion

        #region 设置是否进行吸附设置-自然资源
        private static bool g_EditSnapObject = false;
        /// <summary>
        /// 设置是否进行吸附设置-自然资源
        /// </summary>
        public static bool EditSnapObject
        {
            get
            {
                return g_EditSnapObject;
            }
            set
            {
                g_EditSnapObject = value;
            }
        }
        #endregion

        #region 获取或设置-本地Html页面的路径
        /// <summary>
        /// Starts as string.Empty rather than null, so readers can call string methods on it before
        /// any assignment.
        /// </summary>
        private static string g_WebPath = string.Empty;

        /// <summary>
        /// 获取或设置-本地Html页面的路径
        /// </summary>
        public static string WebPath
        {
            get { return g_WebPath; }
            set { g_WebPath = value; }
        }
        #endregion

        #region 设置点云图亮度
        private static bool g_pointCloudOem = false;

        /// <summary>
        /// 获取和设置 点云图亮度
        /// </summary>
        public static bool PointCloudOem
        {
            get { return g_pointCloudOem; }
            set { g_pointCloudOem = value; }
        }
        #endregion

        #region 设置是否进行编辑气泡-地图上的气泡点
        private static bool g_EditBalloon = true;
        /// <summary>
        /// 设置是否进行编辑气泡-地图上的气泡点
        /// </summary>
        public static bool EditBalloon
        {
            get { return g_EditBalloon; }
            set { g_EditBalloon = value; }
        }
        #endregion

        #region BIM图层设置
        private static bool bimSelectedFeatureHighlight = true;
        /// <summary>
        /// 是否开启BIM图层高亮
        /// </summary>
        public static bool BIMSelectedFeatureHighlight
        {
            get
            {
                return bimSelectedFeatureHighlight;
            }
            set
            {
                bimSelectedFeatureHighlight = value;
            }
        }
        #endregion

        #region 是否进行编辑用户标绘对象
        private static bool bimShowPropertiesForm = true;
        /// <summary>
        /// 是否进行编辑用户标绘对象
        /// </summary>
        public static bool BIMShowPropertiesForm
        {
            get
            {
                return bimShowPropertiesForm;
            }
            set
            {
                bimShowPropertiesForm = value;
            }
        }
        #endregion

        #region 设置连接服务器的IP地址，端口，和用户名密码（通联）
        /// <summary>
        /// A shared mutable list. The getter returns the list itself, so Add or Remove through
        /// ConnectServerList changes what every other reader sees. The setter replaces the whole
        /// list and stores a null assignment as it is.
        /// </summary>
        private static List<ServerConfig> g_ConnectServerList = new List<ServerConfig>();

        /// <summary>
        /// 设置连接服务器的IP地址，端口，和用户名密码（通联）
        /// </summary>
        public static List<ServerConfig> ConnectServerList
        {
            get { return g_ConnectServerList; }
            set { g_ConnectServerList = value; }
        }

        /// <summary>
        /// Off by default. This flag and AutoServerConfig are separate fields, and setting the flag
        /// does nothing else in this class.
        /// </summary>
        private static bool g_IsAutoConnect = false;
        /// <summary>
        /// 是否打开就连接服务
        /// </summary>
        public static bool IsAutoConnect
        {
            get { return g_IsAutoConnect; }
            set { g_IsAutoConnect = value; }
        }

        /// <summary>
        /// Starts as an empty ServerConfig with its field defaults (null strings, port 0). It is a
        /// separate object from any entry of ConnectServerList.
        /// </summary>
        private static ServerConfig g_AutoServerConfig = new ServerConfig();
        /// <summary>
        /// 当前连接的服务配置
        /// </summary>
        public static ServerConfig AutoServerConfig
        {
            get { return g_AutoServerConfig; }
            set { g_AutoServerConfig = value; }
        }
        
        /// <summary>
        /// Starts with AutoSaveConfig's field defaults: off, Time 0 and isGwsOnly true. The getter
        /// returns the instance itself, so field changes made through it are shared.
        /// </summary>
        private static AutoSaveConfig g_AutoSaveConfig=new AutoSaveConfig();
        /// <summary>
        /// 自动保存配置
        /// </summary>
        public static AutoSaveConfig AutoSaveConfig
        {
            get { return g_AutoSaveConfig; }
            set { g_AutoSaveConfig = value; }
        }
        #endregion

        #region 是否完成了一次绘制
        /// <summary>
        /// Shared by all readers. Once it is set to true it stays true until some caller resets it,
        /// because nothing in this class clears it.
        /// </summary>
        private static bool g_IsAlreadyDrawEnd = false;
        /// <summary>
        /// 是否完成了一次绘制
        /// </summary>
        public static bool IsAlreadyDrawEnd
        {
            get { return g_IsAlreadyDrawEnd; }
            set { g_IsAlreadyDrawEnd = value; }
        }
        #endregion

        #region 是否自动备份
        private static bool g_IsAutoBackup = false;
        /// <summary>
        /// 是否自动备份
        /// </summary>
        public static bool IsAutoBackup
        {
            get { return g_IsAutoBackup; }
            set { g_IsAutoBackup = value; }
        }
        #endregion

        #region 非GWS保存的图层扩展名
        /// <summary>
        /// Each extension includes its leading dot and is lowercase. The getter returns the list
        /// itself, so callers can add extensions at run time and every reader sees them.
        /// </summary>
        private static List<string> m_NotSaveLayer = new List<string>() { ".dwg", ".dxf" };
        /// <summary>
        /// 非GWS保存的图层扩展名
        /// </summary>
        public static List<string> NotSaveLayerExtension
        {
            get => m_NotSaveLayer;
            set => m_NotSaveLayer = value;
        }
        #endregion

        #region GwsManager 打开默认工作空间路径设置
        /// <summary>
        /// A relative path stored as text. Where it points depends on how the reader resolves
        /// relative paths; for .NET file APIs that is the current working directory.
        /// </summary>
        private static string g_DefaultWorkSpace = @"./Workspace/三维场景.gws";
        /// <summary>
        /// GwsManager 打开默认工作空间路径设置
        /// </summary>
        public static string DefaultWorkSpace
        {
            get { return g_DefaultWorkSpace; }
            set { g_DefaultWorkSpace = value; }
        }
        #endregion

        #region 是否首先设置标绘对象样式再绘制
        private static bool g_IsSetStyleBeforeDraw = false;
        /// <summary>
        /// 是否首先设置标绘对象样式再绘制
        /// </summary>
        public static bool IsSetSytleBeforeDraw
        {
            get => g_IsSetStyleBeforeDraw;
            set => g_IsSetStyleBeforeDraw = value;
        }
        #endregion
        
        #region 是否采用合作模式
        private static bool m_IsPartner = false;

        /// <summary>
        /// Independent of IsPartnerReadOnly: in this class only the read-only flag affects
        /// EditMode.
        /// </summary>
        public static bool IsPartner
        {
            get => m_IsPartner;
            set => m_IsPartner = value;
        }
        #endregion

        #region 只读设置
        /// <summary>
        /// Read by EditMode's getter. Setting this to true makes EditMode report false without
        /// changing EditMode's stored value.
        /// </summary>
        static bool m_IsPartnerReadOnly = false;
        /// <summary>
        /// 合作模式的 只读设置
        /// </summary>
        public static bool IsPartnerReadOnly {
            get => m_IsPartnerReadOnly;
            set => m_IsPartnerReadOnly = value;
        }
        #endregion

        #region 图层管理-图标的真实性
        /// <summary>
        /// Off by default. The summary describes the true case; this class only stores the flag.
        /// </summary>
        private static bool m_isLayerManagerMarkerIconReal = false;

        /// <summary>
        /// 图层管理-图标的真实性
        /// TRUE:地图增加图标采用什么样，图标就显示什么样式
        /// </summary>
        public static bool isLayerManagerMarkerIconReal
        {
            get => m_isLayerManagerMarkerIconReal;
            set => m_isLayerManagerMarkerIconReal = value;
        }
        #endregion

        #region Tif文件设置
        private static bool m_TifColor = false;
        public static bool TifColor {
            get => m_TifColor;
            set => m_TifColor = value;
        }
        #endregion

        #region 是否自动设置渲染层级
        /// <summary>
        /// 是否自动设置渲染层级
        /// </summary>
        public static bool IsAutoSetGridRenderTileRange { get; set; } = true;
        #endregion

        #region 启动参数
        /// <summary>
        /// A shared dictionary handed out by reference. Keys and value types are not constrained
        /// here, so readers must cast each object value themselves.
        /// </summary>
        private static Dictionary<string, object> m_StartParams = new Dictionary<string, object>();
        /// <summary>
        /// 启动参数
        /// </summary>
        public static Dictionary<string, object> StartParams { get => m_StartParams; set => m_StartParams = value; }
        #endregion
    
        #region 地图渲染大小
        /// <summary>
        /// The defaults are 5, 10 and 22 for width, level and maximum level. No setter checks that
        /// nRenderLevel stays at or below nMaxRenderLevel.
        /// </summary>
        public static int nRenderWidth { get; set; } = 5;
        /// <summary>
        /// 地图渲染层级
        /// </summary>
        public static int nRenderLevel { get; set; } = 10;
        
        public static int nMaxRenderLevel { get; set; } = 22;
        #endregion

        #region 地球渲染引擎的椭球参数
        /// <summary>
        /// A plain int with default 1. The setter accepts any value, and the values are not defined
        /// in this class.
        /// </summary>
        private static int m_EllipsoidType = 1;
        /// <summary>
        /// 地球渲染引擎的椭球参数
        /// </summary>
        public static int EllipsoidType { get => m_EllipsoidType; set => m_EllipsoidType = value; }
        #endregion

        #region 开闭合Osgb是否支持投影
        /// <summary>
        /// On by default; stored only, with no checks.
        /// </summary>
        private static bool m_OsgbSupportProjection = true;
        /// <summary>
        /// 开闭合Osgb是否支持投影
        /// </summary>
        public static bool OsgbSupportProjection { get => m_OsgbSupportProjection; set => m_OsgbSupportProjection = value; }
        #endregion

        /// <summary>
        /// 云服务Url
        /// </summary>
        public static string CloudURL { get; set; } = "";
        /// <summary>
        /// 网络许可Url
        /// </summary>
        public static string NetLicenseUrl { get; set; } = "";
        /// <summary>
        /// 自动检查工作空间版本
        /// </summary>
        public static bool AutoCheckWorkspaceVersion { get; set; } = true;

        #region 选中要素
        /// <summary>
        /// 点击要素后是否清除之前选择的要素
        /// </summary>
        public static bool IsClearSelectAfterFeatrueSelectChange { get; set; } =true;
        #endregion
        /// <summary>
        /// 图层栏目名称
        /// </summary>
        public static string LayerPanelName { get; set; } = "图层数据";
        /// <summary>
        /// 搜索栏目名称
        /// </summary>
        public static string SearchPanelName { get; set; } = "搜索";
        /// <summary>
        /// 本地搜索栏目名称
        /// </summary>
        public static string SearchLocalPanelName { get; set; } = "本地搜索";
        /// <summary>
        /// 地名搜索栏目名称
        /// </summary>
        public static string SearchNetPanelName { get; set; } = "地名搜索";
        /// <summary>
        /// 三维球栏目名称
        /// </summary>
        public static string GlobePanelName { get; set; } = "三维球";

        /// <summary>
        /// 图层组
        /// </summary>
        public static string NodeLayersCaption { get; set; } = "图层";
        /// <summary>
        /// 地球
        /// </summary>
        public static string NodeTerrainsCaption { get; set; } = "地形";
        /// <summary>
        /// 收藏夹
        /// </summary>
        public static string NodeMyplaceCaption { get; set; } = "收藏夹";
    }

    /// <summary>
    /// 服务配置
    /// </summary>
    public class ServerConfig
    {
        /// <summary>
        /// Plain public fields with no validation. Each starts at its type default (null strings,
        /// port 0) until it is assigned.
        /// </summary>
        public string IP;
        public string userName;
        public string passWord;
        public int port;
    }
    /// <summary>
    /// Holds auto-save switches as public fields, defaulting to off, Time 0 and isGwsOnly true. No
    /// unit for Time is defined here.
    /// </summary>
    public class AutoSaveConfig
    {
        public bool isOpen = false;
        public int Time = 0;
        public bool isGwsOnly=true;
    }
}
