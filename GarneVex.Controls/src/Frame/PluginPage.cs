/*
 * Describes one ribbon tab that holds a list of groups. InitChildElement initialises each group,
 * which in turn links its own buttons and drop-downs. CreateItemControl returns a new _RibbonPage.
 */
using DevExpress.XtraBars.Ribbon;
using System.Collections.Generic;
using System.Xml.Serialization;
using GarneVex.Core;

namespace GarneVex.Frame
{
    [XmlRoot("Tab")]
    public class PluginPage: ElementBase, IElement
    {
        #region 属性

        [XmlElement]
        public List<PluginGroup> Group
        {
            get;
            set;
        }

        #endregion

        #region 方法

        public override GarneVex.Core.IControl CreateItemControl()
        {
            _RibbonPage ribbonPage = new _RibbonPage();
            return ribbonPage;
        }

        public override void InitChildElement()
        {
            base.InitChildElement();

            // A tab with no Group elements leaves Group null and gets no children.
            if (Group != null)
            {
                foreach (PluginGroup element in Group)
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
