/*
 * Base for plugins: a subclass must implement Init, and Verification passes unless overridden.
 * GetAttribute reads PluginAttr from the concrete subclass and returns null when it is absent.
 * Main and Globe read through VelviVio.Instance on each access, so Globe throws while the main
 * form is unset. Dispose does nothing unless overridden.
 */
using System;
using System.Reflection;
using GarneVex.Core.Scene;

namespace GarneVex.Core
{
    public abstract class _Plugin :IPlugin, IDisposable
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

        public PluginAttr GetAttribute()
        {
            PluginAttr attr = this.GetType().GetCustomAttribute<PluginAttr>();
            return attr;
        }

        /// <summary>
        /// 获取界面主窗口
        /// </summary>
        public IFormMain Main
        {
            get { return VelviVio.Instance.MainForm; }
        }

        /// <summary>
        /// 获取地球对象
        /// </summary>
        public TxSceneControl Globe {
            get { return VelviVio.Instance.MainForm.GlobeControl; }
        }

        public virtual void Dispose()
        {
            
        }
    }
}
