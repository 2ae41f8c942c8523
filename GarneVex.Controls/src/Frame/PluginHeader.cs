/*
 * Describes a header area of an XML ribbon layout that holds edits, buttons and drop-downs. It has
 * no XmlRoot, so XmlSerializer reads it as a nested element named after the property that holds
 * it, for example Header under PluginRibbon. CreateItemControl returns a fresh _RibbonHeader, and
 * InitChildElement links the children.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.Collections.Generic;
using System.Xml.Serialization;
using GarneVex.Core;

namespace GarneVex.Frame
{
    public class PluginHeader: ElementBase, IElement
    {
        #region 属性

        [XmlElement]
        public List<PluginDropDown> DropDown
        {
            get;
            set;
        }

        [XmlElement]
        public List<PluginButton> Button
        {
            get;
            set;
        }
        
        [XmlElement]
        public List<PluginEdit> Edit
        {
            get;
            set;
        }

        #endregion

        #region 方法

        public override GarneVex.Core.IControl CreateItemControl()
        {
            _RibbonHeader header = new _RibbonHeader();

            return header;
        }

        public override void InitChildElement()
        {
            // Children are attached as edits, then buttons, then drop-downs. Each one is
            // initialised first, then given this element as ParentElement, then appended.
            base.InitChildElement();

            if (Edit != null)
            {
                foreach (PluginEdit element in Edit)
                {
                    element.InitChildElement();

                    element.ParentElement = this;
                    this.ChildElement.Add(element);
                }
            }
            if (Button != null)
            {
                foreach (PluginButton element in Button)
                {
                    element.InitChildElement();

                    element.ParentElement = this;
                    this.ChildElement.Add(element);
                }
            }
            if (DropDown != null)
            {
                foreach (PluginDropDown element in DropDown)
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
