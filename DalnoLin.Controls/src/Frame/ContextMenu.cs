/*
 * Holds the right-click configuration. Repeated MenuStrip and FloatMenuStrip elements deserialize
 * into two lists. InitChildElement links each entry to this node and gathers all of them into
 * ChildElement, and the node's control is a _ContextMenu.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 右键独有节点
    /// </summary>
    [Serializable]
    [XmlRoot("ContextMenu")]
    public class ContextMenu : ElementBase, IElement
    {

        /// <summary>
        /// 右键菜单节点
        /// </summary>
        [XmlElement]
        public List<ContextMenuDown> MenuStrip { get; set; }

        /// <summary>
        /// 悬浮菜单节点
        /// </summary>
        [XmlElement]
        public List<FloatMenuStrip> FloatMenuStrip { get; set; }
        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            return new _ContextMenu();
        }


        /// <summary>
        /// 遍历
        /// </summary>
        public override void InitChildElement()
        {
            base.InitChildElement();
            if (MenuStrip != null)
            {
                // Each strip builds its own subtree before it is linked here.
                foreach (var child in MenuStrip)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
            // Float strips are appended after every menu strip, so a FloatMenuStrip written first
            // in the XML still comes after all of them in ChildElement.
            if (FloatMenuStrip != null)
            {
                foreach (var child in FloatMenuStrip)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
        }
    }

}
