/*
 * Defines the XML-serialized system settings tree: SystemConfig holds one GlobeSet, which holds
 * five groups of settings. Most properties do not store values. They read and write the live globe
 * of GarneVex.Instance.MainForm.GlobeControl, so loading the XML applies each value to the scene
 * as its setter runs. Saving the XML reads the current globe state. Many setters then call Refresh
 * on the scene control. The main form and its globe must therefore exist before any of these
 * properties is read, written, serialized or deserialized.
 */
namespace DalnoLin.BasePlugin.Classes.Setting
{
    using System;
    using DalnoLin.Core;
    using GeoScene.Globe;
    using System.Xml.Serialization;

    [XmlRoot("SystemConfig")]
    public class SystemConfig
    {
        /// <summary>
        /// Lazily created on the first read of Instance; the setter lets a deserialized object take
        /// its place.
        /// </summary>
        private static SystemConfig systemConfig;
        [XmlElement("GlobeSet")]
        public GlobeSet GlobeSet { get => m_GlobeSet; set => m_GlobeSet = value; }

        public static SystemConfig Instance
        {
            get
            {
                if (systemConfig == null)
                {
                    systemConfig = new SystemConfig();
                }
                return systemConfig;
            }
            set { systemConfig = value; }
        }


        /// <summary>
        /// Created with the type; the nested sets only resolve the globe when a property is
        /// accessed, so building them needs no globe.
        /// </summary>
        private static GlobeSet m_GlobeSet = new GlobeSet();
    }

    /// <summary>
    /// 球体设置
    /// </summary>
    [XmlRoot("GlobeSet")]
    public class GlobeSet
    {
        [XmlElement("InterfaceSet")]
        public InterfaceSet InterfaceSet { get => m_InterfaceSet; set => m_InterfaceSet = value; }
        [XmlElement("LonLatSet")]
        public LonLatSet LonLatSet { get => m_LonLatSet; set => m_LonLatSet = value; }
        [XmlElement("OperationSet")]
        public OperationSet OperationSet { get => m_OperationSet; set => m_OperationSet = value; }
        [XmlElement("CacheSet")]
        public CacheSet CacheSet { get => m_CacheSet; set => m_CacheSet = value; }
        [XmlElement("FlySpeedSet")]
        public FlySpeedSet FlySpeedSet { get => m_FlySpeedSet; set => m_FlySpeedSet = value; }
        /// <summary>
        /// Child groups are created up front, so an XML file that lacks one of their elements
        /// leaves that group at its default object.
        /// </summary>
        private InterfaceSet m_InterfaceSet = new InterfaceSet();
        private LonLatSet m_LonLatSet = new LonLatSet();
        private OperationSet m_OperationSet = new OperationSet();
        private CacheSet m_CacheSet = new CacheSet();
        private FlySpeedSet m_FlySpeedSet = new FlySpeedSet();
    }

    /// <summary>
    /// 界面相关设置
    /// </summary>
    [XmlRoot("InterfaceSet")]
    public class InterfaceSet
    {
        /// <summary>
        /// Resolved again on every access rather than cached, so the globe in use is whatever the
        /// main form holds at that moment.
        /// </summary>
        private GSOGlobe globe { get => sceneControl.Globe; }
        private SceneControl sceneControl { get => GarneVex.Instance.MainForm.GlobeControl; }
        /// <summary>
        /// 地表相对于地球表面的偏移高度，大于0时凸出，小于0时凹陷
        /// </summary>
        [XmlElement("TerrainExra")]
        public double TerrainExra
        {
            get { return globe.TerrainExra; }
            set
            {
                //地表相对于地球表面的偏移高度，大于0时凸出，小于0时凹陷
                globe.TerrainExra = value;
                // Redraws the scene so the new offset is shown.
                sceneControl.Refresh();
            }
        }
        /// <summary>
        /// 距离比例尺标尺显示控制
        /// </summary>
        [XmlElement("RatioRuler")]
        public bool RatioRuler
        {
            get { return globe.ScalerControl.Visible; }
            set
            {
                globe.ScalerControl.Visible = value;
                sceneControl.Refresh();
            }
        }
        /// <summary>
        /// 大气效果显示控制
        /// </summary>
        [XmlElement("Atmosphere")]
        public bool Atmosphere
        {
            get { return globe.Atmosphere.Visible; }
            set
            {
                //大气效果显示控制
                globe.Atmosphere.Visible = value;
                sceneControl.Refresh();
            }
        }
        /// <summary>
        /// 经纬度网格线显示控制
        /// </summary>
        [XmlElement("LatLonGrid")]
        public bool LatLonGrid
        {
            get { return globe.LatLonGrid.Visible; }
            set
            {
                //经纬度网格线显示控制
                globe.LatLonGrid.Visible = value;
                sceneControl.Refresh();
            }
        }
        /// <summary>
        /// 抗锯齿显示控制
        /// </summary>
        [XmlElement("Antialiasing")]
        public bool Antialiasing
        {
            get { return globe.Antialiasing; }
            set
            {
                globe.Antialiasing = value;
                sceneControl.Refresh();
            }
        }
        /// <summary>
        /// 太阳显示控制
        /// </summary>
        [XmlElement("Sun")]
        public bool Sun
        {
            get { return globe.Sun.Visible; }
            set
            {
                globe.Sun.Visible = value;
                sceneControl.Refresh();
            }
        }
        /// <summary>
        /// 状态栏显示控制
        /// </summary>
        [XmlElement("StatusBar")]
        public bool StatusBar
        {
            get { return globe.StatusBar.Visible; }
            set
            {
                globe.StatusBar.Visible = value;
                sceneControl.Refresh();
            }
        }
        /// <summary>
        /// 双面渲染设置,提高数据透明度
        /// </summary>
        [XmlElement("BothFaceReadered")]
        public bool BothFaceReadered
        {
            get { return globe.BothFaceRendered; }
            set
            {
                // Unlike most visibility setters here, this one does not call Refresh.
                globe.BothFaceRendered = value;
            }
        }
        /// <summary>
        /// 星空显示控制
        /// </summary>
        [XmlElement("Stars")]
        public bool Stars
        {
            get { return globe.StarsVisible; }
            set
            {
                globe.StarsVisible = value;
                sceneControl.Refresh();
            }
        }
        /// <summary>
        /// 控制窗体显示控制
        /// </summary>
        [XmlElement("ControlPanel")]
        public bool ControlPanel
        {
            get { return globe.ControlPanel.Visible; }
            set
            {
                // No Refresh call follows this change.
                globe.ControlPanel.Visible = value;
            }
        }
        /// <summary>
        /// 鹰眼窗体显示控制
        /// </summary>
        [XmlElement("Overview")]
        public bool Overview
        {
            get { return globe.OverviewControl.Visible; }
            set
            {
                globe.OverviewControl.Visible = value;
            }
        }
        /// <summary>
        /// 三维模式下，要素标签和图片的鼠标跟随显示控制
        /// </summary>
        [XmlElement("FeatureOver")]
        public bool FeatureOver
        {
            get { return globe.FeatureMouseOverEnable; }
            set
            {
                // One value drives both feature and 2D object mouse-over; the getter reports only
                // the feature flag.
                globe.FeatureMouseOverEnable = value;
                globe.Object2DMouseOverEnable = value;
            }
        }
        /// <summary>
        /// 三维模式下，要素鼠标跟随选中高亮显示控制，只有当FeatureOver启用时，该值才生效
        /// </summary>
        [XmlElement("FeatureOverHighLight")]
        public bool FeatureOverHighLight
        {
            get { return globe.FeatureMouseOverHighLight; }
            set
            {
                // Writes the same globe flag as OperationSet.FeatureMouseOverHighLight. In XML
                // written from these classes, OperationSet comes after InterfaceSet, so when that
                // XML is read back its setter runs later and its value wins.
                globe.FeatureMouseOverHighLight = value;
            }
        }

        /// <summary>
        /// Held only in this object; unlike the neighbouring properties, this value is not passed
        /// to the globe.
        /// </summary>
        private double _modelFarOverrideDist;

        /// <summary>
        /// 漫游、定位等操作相机观察范围因子，值越大相机观察范围越远
        /// </summary>
        [XmlElement("UserFarNearRatio")]
        public double UserFarNearRatio
        {
            get { return globe.UserFarNearRatio; }
            set
            {
                globe.UserFarNearRatio = value;
            }
        }
        /// <summary>
        /// 模型覆盖相机观察范围距离，<=0表示不强制，值越大相机观察范围越远
        /// </summary>
        [XmlElement("ModelFarOverrideDist")]
        public double ModelFarOverrideDist
        {
            get { return _modelFarOverrideDist; }
            set
            {
                _modelFarOverrideDist = value;
            }
        }

        /// <summary>
        /// 地形覆盖相机观察范围距离，<=0表示不强制，值越大相机观察范围越远
        /// </summary>
        [XmlElement("TerrainFarOverrideDist")]
        public double TerrainFarOverrideDist
        {
            get { return globe.TerrainFarOverrideDist; }
            set
            {
                globe.TerrainFarOverrideDist = value;
            }
        }
    }

    /// <summary>
    /// 经纬度设置
    /// </summary>
    [XmlRoot("LonLatSet")]
    public class LonLatSet
    {
        private GSOGlobe globe { get => sceneControl.Globe; }
        private SceneControl sceneControl { get => GarneVex.Instance.MainForm.GlobeControl; }
        /// <summary>
        /// 显示中心点坐标方式
        /// </summary>
        [XmlElement("DMSCoord")]
        public int DMSCoord
        {
            // The int is passed straight to the status bar's show mode without any range check.
            get { return globe.StatusBar.LonLatShowMode; }
            set
            {
                globe.StatusBar.LonLatShowMode = value;
                sceneControl.Refresh();
            }
        }
        [XmlElement("RulerDistanceType")]
        public int RulerDistanceType
        {
            get { return (int)globe.DistanceRuler.UnitMode; }
            set
            {
                // Casting an int to an enum does not validate it, so a value with no matching
                // member is stored as is.
                globe.DistanceRuler.UnitMode = (EnumDistanceUnitMode)value;
                sceneControl.Refresh();
            }
        }
        [XmlElement("RulerAreaType")]
        public int RulerAreaType
        {
            get { return (int)globe.AreaRuler.UnitMode; }
            set
            {
                globe.AreaRuler.UnitMode = (EnumAreaUnitMode)value;
                sceneControl.Refresh();
            }
        }
    }

    /// <summary>
    /// 飞行速度设置
    /// </summary>
    [XmlRoot("FlySpeedSet")]
    public class FlySpeedSet
    {
        /// <summary>
        /// None of the setters in this class call Refresh.
        /// </summary>
        private GSOGlobe globe { get => GarneVex.Instance.MainForm.GlobeControl.Globe; }
        /// <summary>
        /// 路线飞行运动速度,值越大越快
        /// </summary>
        [XmlElement("FlyAlongLineSpeed")]
        public double FlyAlongLineSpeed
        {
            get { return globe.FlyAlongLineSpeed; }
            set { globe.FlyAlongLineSpeed = value; }
        }

        /// <summary>
        /// 路线飞行旋转速度,值越大越快
        /// </summary>
        [XmlElement("FlyAlongLineRotateSpeed")]
        public double FlyAlongLineRotateSpeed
        {
            get { return globe.FlyAlongLineRotateSpeed; }
            set { globe.FlyAlongLineRotateSpeed = value; }
        }

        /// <summary>
        /// 绕转运行速度,值越大越快
        /// </summary>
        [XmlElement("FlyAroundAxisSpeed")]
        public double RulerAreaType
        {
            get { return globe.FlyAroundAxisSpeed; }
            set { globe.FlyAroundAxisSpeed = value; }
        }

        /// <summary>
        /// 视角漫游飞行速度,值越大越快
        /// </summary>
        [XmlElement("FlyToPointSpeed")]
        public double FlyToPointSpeed
        {
            get { return globe.FlyToPointSpeed; }
            set { globe.FlyToPointSpeed = value; }
        }
    }

    /// <summary>
    /// 缓存设置
    /// </summary>
    [XmlRoot("CacheSet")]
    public class CacheSet
    {
        private string _path;

        private GSOGlobe globe { get => GarneVex.Instance.MainForm.GlobeControl.Globe; }

        /// <summary>
        /// 配置当前球体影像\高程缓存容量
        /// </summary>
        [XmlElement("Size")]
        public int Size
        {
            // Image and elevation cache capacity, read from and written to the globe directly.
            get { return globe.CacheSize; }
            set { globe.CacheSize = value; }
        }

        [XmlElement("Path")]
        public string Path
        {
            get
            {
                // The first read with no stored path caches globe.CachePath; later changes made
                // directly on the globe are not seen here.
                if (string.IsNullOrEmpty(_path))
                {
                    _path = globe.CachePath;
                }
                return _path;
            }
            set
            {
                // Path.Combine with one argument returns it unchanged, so this is an exact,
                // case-sensitive string comparison; a null value throws. An equal path changes
                // neither the globe nor _path.
                if (!System.IO.Path.Combine(globe.CachePath).Equals(System.IO.Path.Combine(value)))
                {
                    globe.CachePath = value;
                    _path = value;
                }
            }
        }

        private bool isLoaded = false;
    }

    /// <summary>
    /// 操作设置
    /// </summary>
    [XmlRoot("OperationSet")]
    public class OperationSet
    {
        /// <summary>
        /// Resolves the globe through the main form on every access, as the other setting groups
        /// do.
        /// </summary>
        private GSOGlobe globe { get => sceneControl.Globe; }
        private SceneControl sceneControl { get => GarneVex.Instance.MainForm.GlobeControl; }
        /// <summary>
        /// 矢量要素对象拾取接触面不使用椭圆球面，而采用平面，该选项只对作业模式有效
        /// </summary>
        [XmlElement("HitTestSpacePlaneUsed")]
        public bool HitTestSpacePlaneUsed
        {
            get { return globe.HitTestSpacePlaneUsed; }
            set { globe.HitTestSpacePlaneUsed = value; }
        }
        /// <summary>
        /// 吸附位置主宰，启用时物体锚点在吸附位置之上，不启用时吸附位置在物体锚点之上，只对模型生效
        /// </summary>
        [XmlElement("UseSnapping")]
        public bool UseSnapping
        {
            get { return globe.UseSnapping; }
            set { globe.UseSnapping = value; }
        }
        /// <summary>
        /// 编辑地形表面对象时，是否开启对象模型紧贴表面
        /// </summary>
        [XmlElement("EditClampObject")]
        public bool EditClampObject
        {
            get { return globe.EditClampObject; }
            set { globe.EditClampObject = value; }
        }
        /// <summary>
        /// 编辑地形表面矢量对象时，开启鼠标落点自动靠近对象模型顶点的视图矢量要素的顶点，只对作业模式生效
        /// </summary>
        [XmlElement("EditSnapObject")]
        public bool EditSnapObject
        {
            get { return globe.EditSnapObject; }
            set { globe.EditSnapObject = value; }
        }
        /// <summary>
        /// 常规模式下,要素鼠标跟随选中高亮显示
        /// </summary>
        [XmlElement("FeatureMouseOverHighLight")]
        public bool FeatureMouseOverHighLight
        {
            get { return globe.FeatureMouseOverHighLight; }
            set
            {
                globe.FeatureMouseOverHighLight = value;
                // Turning highlight on also turns on feature mouse-over, which highlighting
                // depends on; turning it off leaves mouse-over as it was.
                if (value)
                {
                    globe.FeatureMouseOverEnable = true;
                }
                sceneControl.Refresh();
            }
        }
        /// <summary>
        /// 常规模式下,要素标签和图片的鼠标跟随显示
        /// </summary>
        [XmlElement("FeatureMouseOverTip")]
        public bool FeatureMouseOverTip
        {
            get { return globe.Object2DMouseOverEnable; }
            set
            {
                // Showing tips also enables feature mouse-over; false leaves that flag unchanged,
                // and no Refresh is called.
                globe.Object2DMouseOverEnable = value;
                if (value)
                {
                    globe.FeatureMouseOverEnable = true;
                }
            }
        }
    }

}
