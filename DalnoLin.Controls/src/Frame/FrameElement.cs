/*
 * Serves as the root object that the menu configuration file deserializes into. Its Frame element
 * holds settings, product data and the five UI sections (ribbon, context menu, tab manager,
 * quick-access bar and backstage), each an ElementBase subtree. MenuConfigHandle reads and writes
 * this object and hands out one section at a time, initialising it and setting this root as its
 * ParentElement.
 */
using System;
using System.Xml.Serialization;
using DalnoLin.Frame.Entity.Config.BackStage;
using DalnoLin.Frame.Entity.Config.HudQuickBar;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 框架根节点
    /// </summary>
    [Serializable]
    [XmlRoot("Frame")]
    public class FrameElement : ElementBase
    {
        /// <summary>
        /// 基本设置
        /// </summary>
        [XmlElement]
        public DalnoLin.Core.WorkSpace.BaseSetting BaseSetting
        {
            get;
            set;
        }
        /// <summary>
        /// 通用配置
        /// </summary>
        [XmlElement]
        public SoftwareSetting SoftwareSetting
        {
            get;
            set;
        }
        /// <summary>
        /// 产品信息
        /// </summary>
        [XmlElement]
        public ProductInfo ProductInfo
        {
            get;
            set;
        }
        /// <summary>
        /// 菜单栏配置文件版本标识
        /// </summary>
        [XmlAttribute]
        public string Version
        {
            get;
            set;
        }

        /// <summary>
        /// 收藏夹名称
        /// </summary>
        [XmlAttribute]
        public string FavoritesCaption
        {
            get;
            set;
        }

        /// <summary>
        /// 地图加载服务根节点名称
        /// </summary>
        [XmlAttribute]
        public string RootLayerCaption
        {
            get;
            set;
        }

        /// <summary>
        /// The root has no control of its own, so ItemControl stays null and CreateControl on this
        /// node returns null.
        /// </summary>
        public override DalnoLin.Core.IControl CreateItemControl()
        {
            return null;
        }
        /// <summary>
        /// 配置菜单节点
        /// </summary>
        [XmlElement]
        public PluginRibbon Ribbon
        {
            // This and the other section properties stay null when their element is missing from
            // the file; the handler's Analysis methods then return a new empty section instead.
            get;
            set;
        }
        /// <summary>
        /// 配置右键根节点
        /// </summary>
        [XmlElement]
        public ContextMenu ContextMenu
        {
            get;
            set;
        }
        /// <summary>
        /// 配置右侧导航栏
        /// </summary>
        [XmlElement]
        public TabManager TabManager
        {
            get;
            set;
        }
        /// <summary>
        /// 配置快速访问工具栏
        /// </summary>
        [XmlElement]
        public HudQuickBar HudQuickBar
        {
            get;
            set;
        }
        /// <summary>
        /// 配置应用菜单
        /// </summary>
        [XmlElement]
        public BackStage BackStage
        {
            get;
            set;
        }
    }
}
