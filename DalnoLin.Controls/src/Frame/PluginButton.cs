using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// ribbon Button节点
    /// </summary>
    [XmlRoot("Button")]
    public class PluginButton : ElementBase, IElement
    {
        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            var result = new _RibbonButton();
            // The style, check style and icon all come from this element's attributes at creation
            // time.
            result.RibbonStyle = GetItemStyles();
            result.checkStyle = CheckStyle;
            result.itemImage = ICONHelper.FindImage(Image);
            return result;
        }
    }
}
