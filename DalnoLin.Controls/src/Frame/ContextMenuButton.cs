/*
 * Describes a right-click menu button read from a Button element. Its control is a
 * _ContextMenuButton carrying the image that ICONHelper.FindImage returns for the Image attribute.
 */
using System;
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 右键菜单独色 按钮类型
    /// </summary>
    [Serializable]
    [XmlRoot("Button")]
    public class ContextMenuButton : ElementBase, IElement
    {
        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            var result = new _ContextMenuButton();
            result.itemImage = ICONHelper.FindImage(Image);
            return result;
        }
    }
}
