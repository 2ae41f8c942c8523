/*
 * Maps a backstage XML element with repeated Tab, Separator and Button children onto three lists,
 * turns the element into a _Backstage control, and links each deserialized child into the element
 * tree under this element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame.Entity.Config.BackStage
{
    public class BackStage : ElementBase, IElement
    {
        [XmlElement("Tab")]
        public List<BackStageTabItem> TabGroup { get; set; }

        [XmlElement("Separator")]
        public List<BackStageSeparator> Separators { get; set; }
        [XmlElement("Button")]
        public List<BackStageButtonItem> Buttons { get; set; }

        public override IControl CreateItemControl()
        {
            _Backstage backStage = new _Backstage();

            return backStage;
        }

        public override void InitChildElement()
        {
            base.InitChildElement();

            // XmlSerializer leaves a list null when no matching element appears, so each list is
            // checked. Children are appended grouped by kind (all tabs, then separators, then
            // buttons), so the XML interleaving of the three kinds is not kept in ChildElement.
            if (TabGroup != null)
            {
                foreach (var item in TabGroup)
                {
                    // Each child builds its own subtree before it gets its parent and joins
                    // ChildElement.
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }
            if (Separators != null)
            {
                foreach (var item in Separators)
                {
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }
            if (Buttons != null)
            {
                foreach (var item in Buttons)
                {
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }
        }
    }
}
