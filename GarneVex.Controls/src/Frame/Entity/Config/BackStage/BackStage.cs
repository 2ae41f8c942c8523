/*
 * A configuration node, read from XML, for a backstage view with Tab, Separator and Button child
 * lists. CreateItemControl returns a new _Backstage control. InitChildElement lets each child set
 * up its own children first, then links it back to this node and adds it to ChildElement.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;

namespace GarneVex.Frame.Entity.Config.BackStage
{
    public class BackStage : ElementBase, IElement
    {
        /// <summary>
        /// 标签组
        /// </summary>
        [XmlElement("Tab")]
        public List<BackStageTabItem> TabGroup { get; set; }
        /// <summary>
        /// 分割线组
        /// </summary>
        [XmlElement("Separator")]
        public List<BackStageSeparator> Separators { get; set; }
        /// <summary>
        /// 按钮组
        /// </summary>
        [XmlElement("Button")]
        public List<BackStageButtonItem> Buttons { get; set; }
        /// <summary>
        /// 创建控件类型
        /// </summary>
        /// <returns></returns>
        public override IControl CreateItemControl()
        {
            // A fresh control on every call; the child lists are not read here.
            _Backstage barEditItem = new _Backstage();
            return barEditItem;
        }
        /// <summary>
        /// 初始化子节点，把自己所有的子节点归集到自己的ChildElement中
        /// </summary>
        public override void InitChildElement()
        {
            // Base initialization runs first, before any child is added to ChildElement.
            base.InitChildElement();
            // Lists are null when the XML has no matching elements, hence the checks. Children are
            // gathered tabs first, then separators, then buttons, so ChildElement is grouped by
            // kind rather than by XML order.
            if (TabGroup != null)
                foreach (var tab in TabGroup)
                {
                    tab.InitChildElement();
                    tab.ParentElement = this;
                    this.ChildElement.Add(tab);
                }
            if (Separators != null)
                foreach (var separator in Separators)
                {
                    //初始化子节点，把子节点归集到ChildElement中
                    separator.InitChildElement();
                    separator.ParentElement = this;
                    this.ChildElement.Add(separator);
                }
            if (Buttons != null)
                foreach (var button in Buttons)
                {
                    button.InitChildElement();
                    button.ParentElement = this;
                    this.ChildElement.Add(button);
                }

        }
    }
}
