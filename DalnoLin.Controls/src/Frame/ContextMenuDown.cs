/*
 * Models one right-click menu strip. Button, DropDown and Separator elements deserialize into
 * three lists, and InitChildElement initialises each entry, links it to this strip and collects it
 * into ChildElement. The resulting order is all buttons, then drop-downs, then separators, however
 * they interleave in the XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;
using DalnoLin.Frame.Entity.Config.Menu;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 右键菜单节点
    /// </summary>
    [XmlRoot("MenuStrip")]
    public class ContextMenuDown : ElementBase, IElement
    {
        /// <summary>
        /// 按钮
        /// </summary>
        [XmlElement]
        public List<ContextMenuButton> Button { get; set; }

        /// <summary>
        /// 下拉菜单
        /// </summary>
        [XmlElement]
        public List<ContextMenuDropDown> DropDown { get; set; }
        /// <summary>
        /// 分割符
        /// </summary>
        [XmlElement]
        public List<ContextMenuSeparator> Separator { get; set; }
        /// <summary>
        /// 继承
        /// </summary>
        [XmlAttribute]
        public string ExtendMenStripName { get; set; }

        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            // Returns a bare _ContextMenuStrip with no image, unlike the button and drop-down
            // nodes; ElementBase.CreateControl later copies caption, visibility and the other
            // attributes onto it.
            var result = new _ContextMenuStrip();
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
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
            if (DropDown != null)
            {
                foreach (var child in DropDown)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
            // Separators are appended last, so a separator written between two buttons in the XML
            // ends up after both of them in ChildElement.
            if (Separator != null)
            {
                foreach (var child in Separator)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
        }
    }
}
