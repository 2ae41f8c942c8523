/*
 * Describes a drop-down entry of an XML ribbon layout. The serializer fills the Button,
 * CheckButton and PopuContent lists from repeated child elements. InitChildElement then
 * initialises each child's own subtree and links the child under this element. CreateItemControl
 * builds a fresh _RibbonDropDown and copies this element's style, check style and image onto it.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Xml.Serialization;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;

namespace GarneVex.Frame
{
    [XmlRoot("DropDown")]
    public class PluginDropDown : ElementBase, IElement
    {
        /// <summary>
        /// Each repeated Button child element becomes one entry. The list stays null when the XML
        /// has none, and InitChildElement checks for that.
        /// </summary>
        [XmlElement]
        public List<PluginButton> Button { get; set; }

        [XmlElement]
        public List<GarneVex.Controls.Entity.Config.Ribbon.PluginCheckButton> CheckButton { get; set; }

        [XmlElement]
        public List<GarneVex.Controls.Entity.Config.Ribbon.PluginPopuContent> PopuContent { get; set; }

        #region 方法

        public override GarneVex.Core.IControl CreateItemControl()
        {
            // Nothing is cached, so each call returns a new control carrying the current settings.
            _RibbonDropDown dropDown = new _RibbonDropDown();

            dropDown.RibbonStyle = GetItemStyles();
            dropDown.checkStyle = CheckStyle;
            dropDown.itemImage = ICONHelper.FindImage(this.Image);

            return dropDown;
        }

        public override void InitChildElement()
        {
            // ChildElement ends up ordered as buttons, then check buttons, then popup contents,
            // however they were interleaved in the XML, because each list is walked in turn.
            base.InitChildElement();

            if (Button != null)
            {
                foreach (PluginButton element in Button)
                {
                    // The child's subtree is built before it is attached, so its ChildElement list
                    // is already complete when it joins this one.
                    element.InitChildElement();

                    element.ParentElement = this;
                    this.ChildElement.Add(element);
                }
            }
            if (CheckButton != null)
            {
                foreach (GarneVex.Controls.Entity.Config.Ribbon.PluginCheckButton element in CheckButton)
                {
                    element.InitChildElement();

                    element.ParentElement = this;
                    this.ChildElement.Add(element);
                }
            }
            if (PopuContent != null)
            {
                foreach (GarneVex.Controls.Entity.Config.Ribbon.PluginPopuContent element in PopuContent)
                {
                    element.InitChildElement();

                    element.ParentElement = this;
                    this.ChildElement.Add(element);
                }
            }
        }

        #endregion
    }
}
