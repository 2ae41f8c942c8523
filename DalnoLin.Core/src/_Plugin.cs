using System;
using System.Reflection;

namespace DalnoLin.Core
{
    /// <summary>
    /// This is the base for plugins. Verification defaults to allowing the plugin, and Dispose does
    /// nothing unless overridden. Program G's twin is GarneVex.Core._Plugin.
    /// </summary>
    public abstract class _Plugin : IPlugin, IDisposable
    {
        public abstract void Init();

        /// <summary>
        /// 权限验证，默认通过
        /// </summary>
        /// <returns></returns>
        public virtual bool Verification()
        {
            return true;
        }

        /// <summary>
        /// The method returns null when the plugin class has no PluginAttr attribute.
        /// </summary>
        public PluginAttr GetAttribute()
        {
            PluginAttr attr = this.GetType().GetCustomAttribute<PluginAttr>();
            return attr;
        }

        public virtual void Dispose()
        {

        }
    }
}
