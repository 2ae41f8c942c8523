/*
 * Finds plugin assemblies and composes them into this manager through MEF. MyComposePart gets the
 * assembly paths from GetAssemblyParth, and LoadPlugins then screens each one. An assembly joins a
 * shared AggregateCatalog only if it holds exactly one class deriving from _Plugin and a temporary
 * instance of that class passes Verification. After the loop, ComposeParts fills the CtlActions
 * and Plugins import collections from every accepted assembly. Errors are logged rather than
 * thrown, so a bad assembly is skipped and even a failed run returns this manager.
 */
using DevExpress.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using GarneVex.Core;

namespace GarneVex.Frame
{
    /// <summary>
    /// 插件管理器
    /// </summary>
    public class PluginMef : PluginManager
    {
        /// <summary>
        /// Created once per instance and tagged with this object's runtime type, so a subclass logs
        /// under its own type name.
        /// </summary>
        private ILog logger;

        public PluginMef()
        {
            logger = VelviVio.Instance.LogManager.CreateLog(this.GetType());
        }

        /// <summary>
        /// 动作控件
        /// </summary>
        [ImportMany(typeof(ICtrlAction))]
        public override IEnumerable<Lazy<ICtrlAction>> CtlActions { get; set; }
        /// <summary>
        /// 业务
        /// </summary>
        [ImportMany(typeof(IPlugin))]
        public override IEnumerable<Lazy<IPlugin>> Plugins { get; set; }

        /// <summary>
        /// 组装
        /// </summary>
        public override IPluginManager MyComposePart()
        {
            try
            {
                logger.Debug("获取所有插件列表");
                // The count is logged before loading, so an empty path list shows up in the log as
                // zero.
                IList<string> assemblys = GetAssemblyParth();
                logger.Debug("获取所有插件列表成功：" + assemblys.Count);
                LoadPlugins(assemblys);
            }
            catch (Exception ex)
            {
                // Any exception from listing or composing is logged and swallowed, and the method
                // still returns this, so a chained InitPlugins runs on whatever imports were
                // composed, which may be none.
                logger.Error("插件组配异常", ex);
            }
            return this;
        }

        public void LoadPlugins(IList<string> assemblys)
        {
            // The container follows the aggregate catalog as it changes, so assemblies added to
            // catalog.Catalogs in the loop are visible to ComposeParts even though the container
            // is built first.
            var catalog = new AggregateCatalog();
            var container = new CompositionContainer(catalog);
            foreach (var item in assemblys)
            {
                // Each assembly is screened in its own try block, so a file that fails to load or
                // inspect drops only that file and the loop continues.
                try
                {
                    logger.Debug($"检索插件[{item}]");
                    string assName = System.IO.Path.GetFileName(item);
                    //使用AggregateCatalog来加入所有的插件路径：
                    var ass = new AssemblyCatalog(item);
                    string message = "";
                    var canLoadAssembly = false;
                    // CanLoadAssembly can throw from GetTypes or CreateInstance; that lands in the
                    // catch below and the assembly is not added.
                    canLoadAssembly = CanLoadAssembly(ass, assName, ref message);
                    if (canLoadAssembly)
                    {
                        catalog.Catalogs.Add(ass);
                        logger.Debug($"检索插件[{item}]成功");
                    }
                    else
                    {
                        logger.Debug($"检索插件{item}失败,{message}");
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("插件组配异常" + item, ex);
                    // GetTypes reports failures to resolve types as ReflectionTypeLoadException,
                    // and the individual causes are in LoaderExceptions, so each one is logged on
                    // its own.
                    if (ex is ReflectionTypeLoadException)
                    {
                        ReflectionTypeLoadException rex = ex as ReflectionTypeLoadException;
                        foreach (Exception e in rex.LoaderExceptions)
                        {
                            logger.Error("插件组配异常", e);
                        }
                    }
                }
            }

            logger.Debug("装配所有插件");
            //通过组合的方式用container对象向其中加入导入程序（这个类中所有被标记为import 和importmany的成员）
            container.ComposeParts(this);
            logger.Debug("装配所有插件成功");
        }

        private bool CanLoadAssembly(AssemblyCatalog ass, string fileName, ref string message)
        {
            // Reading the types forces the assembly to load, which is where missing dependencies
            // surface as ReflectionTypeLoadException.
            Type[] types = ass.Assembly.GetTypes();
            // IsSubclassOf matches classes deriving from _Plugin directly or through intermediate
            // classes.
            List<Type> pluginTypes = types.Where(o => o.IsClass && o.IsSubclassOf(typeof(_Plugin))).ToList();
            if (pluginTypes == null || pluginTypes.Count == 0)
            {
                message = "插件：" + fileName + "错误，无插件Plugin类！";
            }
            else if (pluginTypes.Count == 1)
            {
                Type type = pluginTypes.First();
                // The instance exists only to run Verification and is disposed straight away; MEF
                // creates its own instances during composition.
                IPlugin pluginInstance = Activator.CreateInstance(type) as IPlugin;
                var flag = pluginInstance?.Verification();
                // flag is null when the created object is not an IPlugin, so only an explicit true
                // accepts the assembly.
                if (flag != null && flag.Equals(true))
                {
                    (pluginInstance as _Plugin)?.Dispose();
                    return true;
                }
                else
                {
                    // The rejection message uses the attribute's Name; if no attribute is found,
                    // the name part is empty.
                    PluginAttr attr = pluginInstance.GetAttribute();
                    (pluginInstance as _Plugin)?.Dispose();
                    message = "插件：" + attr?.Name + "(" + fileName + ")错误，无权限加载！";
                }
            }
            else if (pluginTypes.Count > 1)
            {
                // Two or more plugin classes reject the whole assembly rather than picking one.
                message = "插件：" + fileName + "错误，拥有多个插件Plugin类！";
            }
            // Every path except a single verified plugin class ends here with message describing
            // the reason.
            return false;
        }
        private static object obj = new object();
    }
}
