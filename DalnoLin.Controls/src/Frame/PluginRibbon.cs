/*
 * Acts as the root of the ribbon section. Tab, Header and Toolbar elements deserialize into three
 * lists, and InitChildElement recurses into each entry, points it back at this ribbon and adds it
 * to ChildElement. The control is a _RibbonControl. MenuConfigHandle.AnalysisRibbonConfig calls
 * InitChildElement and sets the frame root as this node's parent.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// ribbon节点
    /// </summary>
    [XmlRoot("Ribbon")]
    public class PluginRibbon : ElementBase, IElement
    {
        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            var result = new _RibbonControl();
            return result;
        }

        /// <summary>
        /// tab节点
        /// </summary>
        [XmlElement]
        public List<PluginPage> Tab { get; set; }

        /// <summary>
        /// 遍历所有子节点
        /// </summary>
        public override void InitChildElement()
        {
            base.InitChildElement();
            if (Tab != null)
            {
                foreach (var child in Tab)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
            // Headers come after all tabs, and toolbars after all headers, so ChildElement order
            // is Tab, Header, Toolbar by kind. Each PluginHeader reached here needs its Edit,
            // Button and DropDown lists to be non-null.
            if (Header != null)
            {
                foreach (var child in Header)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }

            }
            if (Toolbar != null)
            {
                foreach (var child in Toolbar)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
        }

        /// <summary>
        /// Header下拉栏
        /// </summary>
        [XmlElement]
        public List<PluginHeader> Header { get; set; }

        /// <summary>
        /// Toolbar工具
        /// </summary>
        [XmlElement]
        public List<PluginToolbar> Toolbar { get; set; }
    }
}
