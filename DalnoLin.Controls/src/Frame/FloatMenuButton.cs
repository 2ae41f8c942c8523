/*
 * Describes a button inside a floating menu strip. Its control is a _FloatMenuButton carrying the
 * image that ICONHelper.FindImage returns for the Image attribute.
 */
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 悬浮独有菜单 按钮类型
    /// </summary>
    [XmlRoot("Button")]
    public class FloatMenuButton : ElementBase, IElement
    {
        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            var result = new _FloatMenuButton();
            result.itemImage = ICONHelper.FindImage(Image);
            return result;
        }
    }
}
