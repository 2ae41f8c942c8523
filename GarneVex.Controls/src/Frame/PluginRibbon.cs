/*
 * Forms the top of the XML ribbon layout: the Ribbon root holds Tab, Header and Toolbar elements.
 * InitChildElement recurses depth-first, so one call on this root links pages, groups, headers,
 * toolbars and their items into ChildElement lists with ParentElement set. CreateItemControl
 * returns only a fresh _RibbonControl.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Ribbon;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using GarneVex.Frame;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    [XmlRoot("Ribbon")]
    public class PluginRibbon: ElementBase, IElement
    {

        #region 属性

        [XmlElement]
        public List<PluginPage> Tab
        {
            get;
            set;
        }

        [XmlElement]
        public List<PluginHeader> Header
        {
            get;
            set;
        }

        [XmlElement]
        public List<PluginToolbar> Toolbar
        {
            get;
            set;
        }

        #endregion

        #region 方法

		/// <summary>
		/// 创建核心带控件实例
		/// </summary>
		/// <returns></returns>
		public override GarneVex.Core.IControl CreateItemControl()
		{
			_RibbonControl ribbon = new _RibbonControl();

			return ribbon;
		}

        public override void InitChildElement()
        {
            // The base call runs before any child is attached. Tabs, then headers, then toolbars
            // are appended, so all tabs come first in ChildElement.
            base.InitChildElement();

            if (Tab != null)
            {
                foreach (PluginPage element in Tab)
                {
                    element.InitChildElement();

                    // ParentElement is set only after the child's own InitChildElement has run, so
                    // the parent link is not yet in place while that child builds its subtree.
                    element.ParentElement = this;
                    this.ChildElement.Add(element);
                }
            }

            if (Header != null)
            {
                foreach (PluginHeader element in Header)
                {
                    element.InitChildElement();

                    element.ParentElement = this;
                    this.ChildElement.Add(element);
                }
            }

            if (Toolbar != null)
            {
                foreach (PluginToolbar element in Toolbar)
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
