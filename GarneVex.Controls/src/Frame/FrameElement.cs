/*
 * Defines the root of the menu configuration. FrameElement maps the "Frame" XML element and
 * carries startup settings, product identification, supported file suffixes and the ribbon,
 * context-menu and back-stage sections. Its CreateItemControl gives null, so the root builds no
 * control of its own and only its sections become UI. SoftwareSetting's setter rewrites
 * deserialized suffix lists so that suffixes listed in the file replace the built-in defaults
 * instead of following them.
 */
using System;
using System.Xml.Serialization;
using GarneVex.Core;
using GarneVex.Controls.Entity.WorkSpace;
using System.Collections.Generic;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.CommonTools;
using DevExpress.XtraBars.Ribbon;
using GarneVex.Frame.Entity.Config.BackStage;
using GarneVex.Frame.Entity.Config.Menu;

namespace GarneVex.Frame
{
    [XmlRoot("Frame")]
    public class FrameElement : ElementBase, IElement
    {
        /// <summary>
        /// 软件基础配置
        /// </summary>
        [XmlElement]
        public BaseSetting BaseSetting { get; set; }


        /// <summary>
        /// 软件属性配置 （v1.0.0.1版本新增）
        /// </summary>
        [XmlElement]
        public SoftwareSetting SoftwareSetting { get; set; }

        [XmlElement]
        public ProductInfo ProductInfo { get; set; }

        [XmlAttribute]
        public string Version { get; set; }

        /// <summary>
        /// 添加到收藏夹的分组别名
        /// </summary>
        [XmlAttribute]
        public string FavoritesCaption { get; set; }

        /// <summary>
        /// 数据源标题
        /// </summary>
        [XmlAttribute]
        public string RootLayerCaption { get; set; }



        /// <summary>
        /// Null here means CreateControl on the root returns null, and AddElement then skips
        /// nesting and displaying it.
        /// </summary>
        public override IControl CreateItemControl()
        {
            return null;
        }

        /// <summary>
        /// 带区配置
        /// </summary>
        [XmlElement]
        public PluginRibbon Ribbon { get; set; }

        /// <summary>
        /// 地球右键菜单配置
        /// </summary>
        [XmlElement]
        public ContextMenu ContextMenu { get; set; }


        /// <summary>
        /// 资源中心配置
        /// </summary>
        [XmlElement]
        public Entity.Config.BackStage.BackStage BackStage { get; set; }
    }

    /// <summary>
    /// 软件基础设置
    /// </summary>
    public class BaseSetting
    {
        /// <summary>
        /// StartInfo is created up front, so it is non-null even when the XML has no StartInfo
        /// element; ViewPoint has no such default and stays null when absent.
        /// </summary>
        public BaseSetting()
        {
            StartInfo = new TxStartInfo();
        }

        [XmlElement]
        public TxViewpoint ViewPoint { get; set; }
        [XmlElement]
        public TxStartInfo StartInfo { get; set; }


    }
    /// <summary>
    /// 用于控制点击托盘重新打开主程序*切换配置后该配置生效（v1.1.0版本新增）
    /// </summary>
    public class TxStartInfo
    {
        /// <summary>
        /// 是否采用进度条模式
        /// </summary>
        public bool Enable { get; set; } = false;
        /// <summary>
        /// Like the other TxStartInfo properties, this carries no XML mark, so XmlSerializer maps
        /// it to a child element of the same name; Enable and BackStage keep their defaults when
        /// their elements are absent.
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// 进入启动页后，进入前台界面，还是后台界面
        /// </summary>
        public bool BackStage { get; set; } = true;
    }


    /// <summary>
    /// ProductClassification is nullable, so a missing element can be told apart from 0, while
    /// ProductType and PlayerProductType fall back to 0.
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// 产品分类
        /// </summary>
        [XmlElement]
        public int? ProductClassification { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        [XmlElement]
        public int ProductType { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        [XmlElement]
        public string ProductId { get; set; }

        /// <summary>
        /// 授权产品Id
        /// </summary>
        [XmlElement]
        public string LicProductId { get; set; }

        /// <summary>
        /// 浏览器内核标识
        /// </summary>
        [XmlElement]
        public string UserAgent { get; set; }

        /// <summary>
        /// 前台资源中心唯一标识
        /// </summary>
        [XmlElement]
        public string ResourcesCode { get; set; }


        [XmlElement]
        public string PlayerLogDir { get; set; }

        [XmlElement]
        public int PlayerProductType { get; set; }

		/// <summary>
        /// 历史工程存储路径
        /// </summary>
        [XmlElement]
        public string HistoryProject { get; set; } = "TxHistoryProject.json";
    }

    /// <summary>
    /// 软件属性配置
    /// </summary>
    public class SoftwareSetting
    {
        /// <summary>
        /// 支持的文件后缀配置
        /// </summary>
        [XmlElement]
        public SupportExtension SupportExtension
        {
            get { return _supportExtension; }
            set
            {
                // A null value is stored as is; otherwise each of the three lists is compared
                // against the defaults of a fresh SupportExtension.
                if (value != null)
                {
                    // A new instance supplies the reference lists, so the comparison uses exactly
                    // the values the field initializers below produce.
                    var defaults = new SupportExtension();
                    value.ImageryExtension = DropDefaults(value.ImageryExtension, defaults.ImageryExtension);
                    value.TerrainExtension = DropDefaults(value.TerrainExtension, defaults.TerrainExtension);
                    value.ModelExtension = DropDefaults(value.ModelExtension, defaults.ModelExtension);
                }
                _supportExtension = value;
            }
        }

        private SupportExtension _supportExtension;

        /// <summary>
        /// 文件中列出的后缀会追加在默认后缀之后，此时只保留文件中列出的后缀
        /// </summary>
        private static List<string> DropDefaults(List<string> list, List<string> defaults)
        {
            // The list comes back unchanged when it is null or no longer than the defaults, since
            // then nothing can follow them; e.g. a file listing no terrain suffixes leaves exactly
            // the three terrain defaults.
            if (list == null || list.Count <= defaults.Count) return list;
            for (int i = 0; i < defaults.Count; i++)
            {
                // Any mismatch in the leading positions means the list does not start with the
                // defaults, so it is kept whole.
                if (list[i] != defaults[i]) return list;
            }
            // Drops the default prefix: the terrain list {"*.lrp","*.tif","*.tiff","*.dem"}
            // against three defaults gives {"*.dem"}.
            return list.GetRange(defaults.Count, list.Count - defaults.Count);
        }
      
    }
    /// <summary>
    /// 支持的文件后缀配置
    /// 修改，IsStrict为false可以随意拖入类型
    /// </summary>
    public class SupportExtension
    {
        /// <summary>
        /// 拖入的文件类型是否严格执行后缀类型统计，入股为true按当前配置检查类型，否则不检查类型
        /// other属性也可被拖入软件
        /// </summary>
        [XmlAttribute]
        public bool IsStrict { get; set; } = true;
        /// <summary>
        /// 影像层展示文件后缀
        /// </summary>
        [XmlElement]
        public List<string> ImageryExtension { get; set; } = new List<string>() { "*.mbtiles", "*.lrp", "*.tif", "*.tiff","*.img" };
        /// <summary>
        /// 地形层展示文件后缀
        /// </summary>
        [XmlElement]
        public List<string> TerrainExtension { get; set; } = new List<string>() { "*.lrp", "*.tif", "*.tiff" };
        /// <summary>
        /// 模型层展示文件后缀
        /// </summary>
        [XmlElement]
        public List<string> ModelExtension { get; set; } = new List<string>() { "*.obj", "*.3ds", "*.gcm" };

    }

}
