/*
 * Models a ribbon tab read from a Tab element. Its Group elements become children through
 * InitChildElement, and its control is a plain _RibbonPage.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// ribbon  Page节点
    /// </summary>
    [XmlRoot("Tab")]
    public class PluginPage : ElementBase, IElement
    {
        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            var result = new _RibbonPage();
            return result;

        }
        /// <summary>
        /// Group组
        /// </summary>
        [XmlElement]
        public List<PluginGroup> Group { get; set; }
        /// <summary>
        /// 遍历所有子节点
        /// </summary>
        public override void InitChildElement()
        {
            base.InitChildElement();
            // A null Group list leaves the page without children. MenuConfigHandle's group merge
            // also replaces Group, so ChildElement reflects the merged list only if
            // InitChildElement runs after merging.
            if (Group != null)
            {
                foreach (var child in Group)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
        }
    }
}
