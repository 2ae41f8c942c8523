/*
 * Models a ribbon group of buttons and drop-downs. CreateItemControl gives a plain _RibbonGroup,
 * and InitChildElement links every Button and then every DropDown to this group, adding them to
 * ChildElement in that order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// ribbon Group节点
    /// </summary>
    [XmlRoot("Group")]
    public class PluginGroup : ElementBase, IElement
    {
        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            var result = new _RibbonGroup();
            return result;
        }
        /// <summary>
        /// DropDown下拉菜单
        /// </summary>
        [XmlElement]
        public List<PluginDropDown> DropDown { get; set; }
        /// <summary>
        /// Button按钮
        /// </summary>
        [XmlElement]
        public List<PluginButton> Button { get; set; }
        /// <summary>
        /// 遍历所有子节点
        /// </summary>
        public override void InitChildElement()
        {
            base.InitChildElement();
            if (Button != null)
            {
                foreach (var child in Button)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
            // Drop-downs follow all buttons, so a drop-down written before a button in the XML
            // still comes after it. Each drop-down's own children are linked first by its
            // InitChildElement.
            if (DropDown != null)
            {
                foreach (var child in DropDown)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
        }
    }
}
