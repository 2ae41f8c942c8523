/*
 * Configuration for a ribbon popup container read from the XML element PopuContent.
 * CreateItemControl loads the plugin assembly named by Assembly from the plugins directory,
 * creates ClassType with Args and returns it as a _RibbonDropDownCustom. When the configured Width
 * or Height is zero, the element takes the control's own size, so calling it also updates this
 * configuration.
 */
using DevExpress.XtraBars;
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.Control.Ribbon;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.Controls.Entity.Config.Ribbon
{
    /// <summary>
    /// 气泡容器配置
    /// </summary>
    [XmlRoot("PopuContent")]
    public class PluginPopuContent : ElementBase, IElement
    {

        /// <summary>
        /// 功能区弹出选项文件
        /// </summary>
        public override IControl CreateItemControl()
        {
            //动态加载程序集
            string assemblyFile = Path.Combine(ConfigPath.PluginsDirPath, Assembly);
            System.Reflection.Assembly assambly = System.Reflection.Assembly.LoadFrom(assemblyFile);
            if (assambly != null)
            {
                Type type = assambly.GetType(ClassType);
                // Args must match a constructor of the type; an unknown ClassType makes GetType
                // return null and CreateInstance then throws.
                object obj = Activator.CreateInstance(type, Args);
                // An object of any other type makes the cast yield null, so null is returned and
                // the size is left unchanged.
                var barItem = obj as _RibbonDropDownCustom;
                if (barItem != null)
                {
                    if (Width == 0)
                    {
                        Width = barItem.Width;
                    }
                    if (Height == 0)
                    {
                        Height = barItem.Height;
                    }
                }
                return barItem;
            }
            return null;
        }
    }
}
