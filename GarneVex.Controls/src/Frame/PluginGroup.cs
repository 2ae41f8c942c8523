/*
 * Describes a group of an XML ribbon layout that holds buttons and drop-downs. InitChildElement
 * links them as children, and CreateItemControl returns a fresh _RibbonGroup.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.Collections.Generic;
using System.Xml.Serialization;
using GarneVex.Core;

namespace GarneVex.Frame
{
    [XmlRoot("Group")]
    public class PluginGroup: ElementBase, IElement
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

        #endregion

        #region 方法

		/// <summary>
		/// 创建标题组实例
		/// </summary>
		/// <returns></returns>
		public override GarneVex.Core.IControl CreateItemControl()
        {
            // The group control takes no settings from this element; only a new instance is
            // returned.
            _RibbonGroup group = new _RibbonGroup();

            return group;
        }

        public override void InitChildElement()
        {
            // Buttons are attached before drop-downs, so ChildElement order follows the list type
            // rather than the XML order. A list missing from the XML is null and is skipped.
            base.InitChildElement();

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
