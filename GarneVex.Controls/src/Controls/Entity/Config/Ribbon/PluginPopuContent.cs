/*
 * Builds a ribbon popup control from a plugin DLL described in configuration. The Assembly value
 * is combined with the plugins directory, and ClassType is created with Args as its single
 * constructor argument. If the result is a _RibbonDropDownCustom, its size is matched with Width
 * and Height.
 */
using System;
using System.Xml.Serialization;
using System.Reflection;
using GarneVex.Controls.Entity.Control.Ribbon;
using GarneVex.Core;
using System.IO;
using GarneVex.Frame;

namespace GarneVex.Controls.Entity.Config.Ribbon
{
    /// <summary>
    /// 描述一个PopuItem
    /// </summary>
    [XmlRoot("PopuContent")]
    public class PluginPopuContent : ElementBase, IElement
    {
        public override IControl CreateItemControl()
        {
            string filpPath = Path.Combine(ConfigPath.PluginsDirPath, Assembly);
            Assembly ass = System.Reflection.Assembly.LoadFrom(filpPath);
            if (ass != null)
            {
                Type type = ass.GetType(ClassType);
                // If ClassType is not found, GetType returns null and CreateInstance throws.
                object barManager = Activator.CreateInstance(type, new object[] { this.Args });
                var ctl = barManager as _RibbonDropDownCustom;
                if (ctl != null)
                {
                    // A configured size of zero is replaced by the control's own size. Both values
                    // are then written to the control, so the config and the control agree.
                    if (this.Width == 0)
                    {
                        this.Width = ((System.Windows.Forms.Control)ctl).Width;
                    }
                    if (this.Height == 0)
                    {
                        this.Height = ((System.Windows.Forms.Control)ctl).Height;
                    }
                    ctl.width = this.Width;
                    ctl.height = this.Height;
                }
                // An instance of any other type is returned as null by the as-cast.
                return ctl;
            }
            return null;
        }
    }
}
