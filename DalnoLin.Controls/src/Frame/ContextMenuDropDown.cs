/*
 * Represents a right-click drop-down read from a DropDown element. Its nested Button elements
 * become children through InitChildElement, and its control is a _ContextMenuDropDown carrying the
 * image found for the Image attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 右键使用 下拉菜单类型
    /// </summary>
    [Serializable]
    [XmlRoot("DropDown")]
    public class ContextMenuDropDown : ElementBase, IElement
    {
        /// <summary>
        /// 按钮
        /// </summary>
        [XmlElement]
        public List<ContextMenuButton> Button { get; set; }

        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            var result = new _ContextMenuDropDown();
            result.itemImage = ICONHelper.FindImage(Image);
            return result;
        }

        /// <summary>
        /// 遍历
        /// </summary>
        public override void InitChildElement()
        {
            base.InitChildElement();
            if (Button != null)
            {
                foreach (var child in Button)
                {
                    // Each button is initialised before its parent link is set; when Button is
                    // null, ChildElement stays empty.
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
        }
    }
}
