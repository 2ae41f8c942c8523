using System.Xml.Serialization;
using GarneVex.Controls.Entity.Control.Ribbon;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.Controls.Entity.Config.Ribbon
{
    /// <summary>
    /// 静态标签
    /// </summary>
    [XmlRoot("Label")]
    public class PluginLabel : ElementBase, IElement
    {
        /// <summary>
        /// 创建实现Control接口的控件对象
        /// </summary>
        /// <returns></returns>
        public override IControl CreateItemControl()
        {
            _RibbonStaticItem control = new _RibbonStaticItem();
            control.RibbonStyle = GetItemStyles();
            control.checkStyle = CheckStyle;
            // When FindImage yields null, the static item's setter falls back to caption-only
            // painting.
            control.itemImage = ICONHelper.FindImage(this.Image);
            return control;
        }
    }
}
