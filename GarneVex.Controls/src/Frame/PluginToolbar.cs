/*
 * Describes a toolbar of the XML ribbon layout that can hold drop-downs, labels, buttons, edits
 * and track bars. Like PluginHeader it has no XmlRoot and is read from the Toolbar elements under
 * PluginRibbon. InitChildElement links all five kinds of children, and CreateItemControl returns
 * an unconfigured _RibbonToolbar.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.Collections.Generic;
using System.Xml.Serialization;
using GarneVex.Core;

namespace GarneVex.Frame
{
    public class PluginToolbar: ElementBase, IElement
    {
        #region 属性

        /// <summary>
        /// The order of these property declarations does not decide child order; only the attach
        /// order in InitChildElement does.
        /// </summary>
        [XmlElement]
        public List<PluginDropDown> DropDown
        {
            get;
            set;
        }

        [XmlElement]
        public List<GarneVex.Controls.Entity.Config.Ribbon.PluginLabel> Label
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

        [XmlElement]
        public List<PluginTrackBar> TrackBar
        {
            get;
            set;
        }

        #endregion

        #region 方法

        public override GarneVex.Core.IControl CreateItemControl()
        {
            _RibbonToolbar ribbonToolbar = new _RibbonToolbar();
            return ribbonToolbar;
        }

        public override void InitChildElement()
        {
            // Children are attached as edits, buttons, drop-downs, track bars, then labels. For
            // example, XML listing Label, Button, Edit gives ChildElement the order Edit, Button,
            // Label, because each list is drained in turn.
            base.InitChildElement();

            if (Edit != null)
            {
                foreach (PluginEdit element in Edit)
                {
                    // Edits and track bars have no children here, but calling InitChildElement
                    // still runs the inherited ElementBase setup on them.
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
            if (TrackBar != null)
            {
                foreach (PluginTrackBar element in TrackBar)
                {
                    element.InitChildElement();

                    element.ParentElement = this;
                    this.ChildElement.Add(element);
                }
            }
            if (Label != null)
            {
                foreach (GarneVex.Controls.Entity.Config.Ribbon.PluginLabel element in Label)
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
