using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarneVex.CommonTools;

namespace DalnoLin.Core
{
    /// <summary>
    /// Base for a MEF-composed plugin host; subclasses supply the imported plugin and action
    /// collections. Program G's twin is GarneVex.Core.PluginManager.
    /// </summary>
    public abstract class PluginManager : IPluginManager
    {
        private ILog logger;
        public PluginManager()
        {
            // Needs the application instance and its log manager to exist before any manager is
            // built.
            logger = GarneVex.Instance.LogManager.CreateLog(this.GetType());
        }

        public abstract IEnumerable<Lazy<ICtrlAction>> CtlActions { get; set; }
        public abstract IEnumerable<Lazy<IPlugin>> Plugins { get; set; }

        public abstract IPluginManager MyComposePart();

        public IList<string> GetAssemblyParth()
        {
            // Returns only paths that exist on disk; an empty list if none are found.
            var re = new List<string>() { };
            string configfilePath = ConfigPath.CurrentPluginFileConfigPath;
            string pluginDirPath = ConfigPath.CurrentPluginDirPath;
            if (File.Exists(configfilePath))
            {
                // When the plugin list file exists, only the DLLs it names are loaded, each
                // relative to the Plugins folder.
                var pluginReletivePaths = JsonHelp.ReadText(configfilePath);
                foreach (var dllRelativePath in pluginReletivePaths)
                {
                    var pluginFullPath = Path.Combine(pluginDirPath, dllRelativePath);
                    if (File.Exists(pluginFullPath))
                    {
                        re.Add(pluginFullPath);
                    }
                }
            }
            else
            {
                //查找Plugins文件夹下所有目录
                string pluginsDirPath = ConfigPath.PluginsDirPath;
                if (Directory.Exists(pluginsDirPath))
                {
                    DirectoryInfo root = new DirectoryInfo(pluginsDirPath);
                    FindPluginDll(root, re);
                }
            }
            return re;
        }

        /// <summary>
        /// Plugins are initialized before actions are registered, so actions can rely on plugin
        /// setup.
        /// </summary>
        public virtual IPluginManager InitPlugins()
        {
            logger.Debug("Plugins集合");
            LoadPlugins();
            // Count() enumerates the whole sequence again and throws if Plugins is null.
            logger.Debug("Plugins集合成功：" + Plugins.Count().ToString());

            logger.Debug("Actions集合");
            LoadActions();
            logger.Debug("Actions集合成功：" + CtlActions.Count().ToString());

            return this;
        }

        /// <summary>
        /// Recursive; depth is limited only by the folder tree.
        /// </summary>
        public void FindPluginDll(DirectoryInfo dir, List<string> list)
        {
            foreach (var file in dir.GetFiles("*.dll"))
            {
                list.Add(file.FullName);
            }
            foreach (var childdir in dir.GetDirectories())
            {
                FindPluginDll(childdir, list);
            }
        }

        private void LoadActions()
        {
            if (CtlActions != null)
            {
                foreach (Lazy<ICtrlAction> a in CtlActions)
                {
                    try
                    {
                        // The action's key is always its full type name, replacing any key it set
                        // itself.
                        a.Value.Key = a?.Value.GetType()?.FullName;
                        // A failure creating or adding one action is logged and the loop goes on
                        // with the rest.
                        GarneVex.Instance.AddCtlAction(a.Value);
                    }
                    catch (Exception ex)
                    {
                        logger.Error("Action初始化异常", ex);
                    }
                }
            }
        }

        private void LoadPlugins()
        {
            if (Plugins != null)
            {
                foreach (Lazy<IPlugin> p in Plugins)
                {
                    try
                    {
                        logger.Debug("Plugin's Init:" + p?.Value?.ToString());
                        // Reading Value creates the plugin; a failure there or in Init is logged
                        // and does not stop the others.
                        p?.Value?.Init();
                        logger.Debug("Plugin's Init End");
                    }
                    catch (Exception ex)
                    {
                        logger.Error("Plugin初始化异常", ex);
                    }
                }
            }
        }
    }
}
