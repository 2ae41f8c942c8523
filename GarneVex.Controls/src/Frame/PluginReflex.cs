/*
 * Loads plugins by reflection instead of MEF. It scans each immediate subfolder of
 * ConfigPath.PluginsDirPath for top-level DLLs and picks classes by name. For each DLL,
 * GetPlugTypes creates and initialises the plugin classes, and GetPlugActionTypes creates the
 * action classes and registers each one with VelviVio.Instance. The results are appended to
 * Plugins and CtlActions. MyComposePart returns this on success and null when the folder is
 * missing or anything throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Reflection;
using GarneVex.Core;
using System.IO;
using System.ComponentModel.Design;

namespace GarneVex.Frame
{
    /// <summary>
    /// 插件管理器(反射版)
    /// </summary>
    public class PluginReflex : PluginManager
    {
        public override IEnumerable<Lazy<ICtrlAction>> CtlActions { get; set; }

        public override IEnumerable<Lazy<IPlugin>> Plugins { get; set; }

        /// <summary>
        /// 动态加载全部组装构件
        /// </summary>
        /// <returns></returns>
        public override IPluginManager MyComposePart()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                // The collections are created only if absent and are appended to afterwards, so a
                // second MyComposePart call loads every DLL and registers every action again.
                if (CtlActions == null)
                    CtlActions = new List<Lazy<ICtrlAction>>();
                if (Plugins == null)
                    Plugins = new List<Lazy<IPlugin>>();
                string pluginPath = ConfigPath.PluginsDirPath;
                if (Directory.Exists(pluginPath))
                {

                    DirectoryInfo dIF = new DirectoryInfo(pluginPath);
                    // Only DLLs directly inside each subfolder are read; DLLs in the plugin folder
                    // itself or in deeper folders are ignored.
                    foreach (DirectoryInfo item in dIF.GetDirectories())
                    {
                        var files = Directory.GetFiles(item.FullName, "*.dll", SearchOption.TopDirectoryOnly);
                        foreach (var f in files)
                        {
                            // Both helpers load the same path; Assembly.LoadFrom returns the
                            // already loaded assembly for a path it has seen.
                            var list = GetPlugTypes(f);
                            var actionList = GetPlugActionTypes(f);
                            if (list != null)
                                Plugins = Plugins.Concat(list).ToList();
                            if (actionList != null)
                                CtlActions = CtlActions.Concat(actionList).ToList();
                        }
                    }
                    return this;
                }
                else
                {
                    // Returning null instead of this makes a caller that chains with ?. skip
                    // InitPlugins.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // One failing file abandons the rest of the scan; items appended before it stay in
                // Plugins and CtlActions, and actions already registered stay registered.
                return null;
            }
            finally
            {
                sw.Stop();
            }
        }

        public List<Lazy<IPlugin>> GetPlugTypes(string filePath)
        {
            List<Lazy<IPlugin>> list = new List<Lazy<IPlugin>>();
            // Classes are chosen by name alone, so any class whose full name contains "Plugin"
            // must implement IPlugin, otherwise the cast throws.
            var assemblyType = Assembly.LoadFrom(filePath).GetTypes().Where(o => o.IsClass && o.FullName.Contains("Plugin")).ToList();
            foreach (var item in assemblyType)
            {
                var v = new Lazy<IPlugin>(() => (IPlugin)Activator.CreateInstance(item));
                // Reading Value here creates the plugin at once, so every matched class is
                // constructed and initialised during loading rather than on first use.
                v.Value.Init();
                list.Add(v);
            }
            return list;
        }
        public List<Lazy<ICtrlAction>> GetPlugActionTypes(string filePath)
        {
            List<Lazy<ICtrlAction>> list = new List<Lazy<ICtrlAction>>();
            // Action classes are picked by a full name ending in Action; each must implement
            // ICtrlAction and have a parameterless constructor, or the cast or CreateInstance
            // throws and ends the scan.
            var assemblyType = Assembly.LoadFrom(filePath).GetTypes().Where(o => o.IsClass && o.FullName.EndsWith("Action")).ToList();
            foreach (var item in assemblyType)
            {
                var v = new Lazy<ICtrlAction>(() => (ICtrlAction)Activator.CreateInstance(item));
                // The action key is the action class's full type name.
                v.Value.Key = item.FullName;
                // Each action is registered with VelviVio.Instance as soon as it is created,
                // before it joins the returned list.
                VelviVio.Instance.AddCtlAction(v.Value);
                list.Add(v);
            }
            return list;
        }


        /// <summary>
        /// Plugins were already initialised in GetPlugTypes, so this only returns the manager for
        /// chaining.
        /// </summary>
        public override IPluginManager InitPlugins()
        {
            return this;
        }
    }
}
