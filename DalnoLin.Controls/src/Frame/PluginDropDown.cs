/*
 * Models a ribbon drop-down holding buttons, check buttons and pop-up contents read from repeated
 * child elements. CreateItemControl builds a _RibbonDropDown set up like PluginButton's control.
 * InitChildElement initialises each child, links it to this drop-down and adds it to ChildElement.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.Config.Ribbon;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// ribbon DropDown节点
    /// </summary>
    [XmlRoot("DropDown")]
    public class PluginDropDown : ElementBase, IElement
    {
        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            var result = new _RibbonDropDown();
            // An unset or unknown style attribute gives RibbonItemStyles.Default.
            result.RibbonStyle = GetItemStyles();
            result.checkStyle = CheckStyle;
            result.itemImage = ICONHelper.FindImage(Image);
            return result;
        }

        /// <summary>
        ///遍历所有子节点
        /// </summary>
        public override void InitChildElement()
        {
            // Children are appended by kind, whatever their order in the XML: all Button entries,
            // then CheckButton, then PopuContent. A null list adds nothing.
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
            if (CheckButton != null)
            {
                foreach (var child in CheckButton)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
            if (PopuContent != null)
            {
                foreach (var child in PopuContent)
                {
                    // Each pop-up content builds its own subtree first, so its descendants are
                    // linked before it joins this node.
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
        }
        /// <summary>
        /// 按钮
        /// </summary>
        [XmlElement]
        public List<PluginButton> Button { get; set; }
        /// <summary>
        /// 选择按钮
        /// </summary>
        [XmlElement]
        public List<PluginCheckButton> CheckButton { get; set; }
        /// <summary>
        /// 弹出菜单
        /// </summary>
        [XmlElement]
        public List<PluginPopuContent> PopuContent { get; set; }
    }
}
