/*
 * Loads external plugins and cleans up their folders. InitThirdPlugin reads a JSON inventory and
 * starts loading the entries marked Normal. It then deletes every plugin folder that no Normal
 * entry names, after loading finishes or at once when nothing was started. InitDebuggerPlugin
 * works only in debug mode: it composes each DLL in a debug folder separately and adds one ribbon
 * page per plugin, with a button for each of its actions. Instance gives a shared object; the
 * constructor asks GarneVex for a logger, so GarneVex must be ready first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.BasePlugin.Classes.Tools
{
    public class ThirdPlugin
    {
        /// <summary>
        /// Created once under instanceLock by the Instance getter, which takes the lock on every
        /// access.
        /// </summary>
        private static ThirdPlugin _instance = null;

        private static object instanceLock = new object();

        private ILog logger;
        public static ThirdPlugin Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new ThirdPlugin();
                    }
                }

                return _instance;
            }
        }

        private IFormMain Main
        {
            get { return GarneVex.Instance.MainForm; }
        }

        /// <summary>
        /// Public, so instances besides Instance can be created; each gets its own logger.
        /// </summary>
        public ThirdPlugin() { logger = GarneVex.Instance.LogManager.CreateLog(this.GetType()); }

        /// <summary>
        /// 加载第三方插件
        /// </summary>
        /// <returns></returns>
        public bool InitThirdPlugin()
        {
            Task t = null;
            try
            {
                var pluginInventoryPath = ConfigPathBase.StdPluginInventoryPath;
                if (File.Exists(pluginInventoryPath))
                {
                    PluginHelper.PluginList = JsonHelp.Readjson <List<PluginInfo>>(pluginInventoryPath);
                    // Only Normal entries are loaded; a null PluginList leaves list null.
                    var list = PluginHelper.PluginList?.Where(o => o.Status == PluginStatus.Normal).ToList();
                    if (list != null && list.Count > 0)
                    {
                        t = PluginHelper.InitThirdPlugin(list, null);
                    }

                    //清理丢弃插件
                    try
                    {
                        if (t != null)
                        {
                            // The continuation runs whether the task completed or faulted, and an
                            // exception thrown inside it is not caught by the try around it.
                            t.ContinueWith((task) =>
                            {
                                DeletePlugin(list, pluginInventoryPath);

                            });
                        }
                        else
                        {
                            // With a null list, DeletePlugin throws as soon as it meets a
                            // subdirectory, and the catch below logs that.
                            DeletePlugin(list, pluginInventoryPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error("插件清理异常", ex);
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return false;
        }
        /// <summary>
        /// Recursively deletes each subdirectory of the inventory's folder whose name matches no
        /// PluginDirPath in list, using an exact string comparison. For example, folders A and B
        /// with only "A" listed delete B. Because list holds only Normal entries, folders of
        /// plugins in any other status are deleted too.
        /// </summary>
        private void DeletePlugin(List<PluginInfo> list, string pluginInventoryPath)
        {
            var dir = Path.GetDirectoryName(pluginInventoryPath);
            var dicArr = Directory.GetDirectories(dir);
            foreach (var dicPath in dicArr)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(dicPath);
                string dirName = directoryInfo.Name;
                if (!(list.Exists(o => o.PluginDirPath == dirName)))
                {
                    directoryInfo.Delete(true);
                }
            }
        }
        /// <summary>
        /// 开发调试插件目录dll的加载
        /// </summary>
        public void InitDebuggerPlugin()
        {
            // Does nothing outside debug mode; a missing folder or a folder with no DLLs also
            // returns quietly.
            if (Main.IsDebugger)
            {
                try
                {
                    string sJgPluginPath = ConfigPathBase.DebugPluginDirPath;
                    if (!Directory.Exists(sJgPluginPath))
                    {
                        return;
                    }
                    DirectoryInfo jgdir = new DirectoryInfo(sJgPluginPath);
                    var files = jgdir.GetFiles("*.dll");
                    if (files.Length == 0)
                    {
                        return;
                    }
                    PluginMef pm = new PluginMef();
                    var control = Main.RibbonManager as IControl;
                    foreach (var fi in files)
                    {
                        // Each DLL is composed on its own, so each gets its own ribbon page.
                        var ipm = pm.ComposePartThirdPlugin(new List<string>() { fi.FullName }).InitPlugins();
                        var list = ipm.CtlActions;
                        // Only the first plugin in a DLL names the page; a DLL with no plugin is
                        // skipped even if it has actions.
                        var plugin = ipm.Plugins.FirstOrDefault()?.Value;
                        if (plugin == null)
                        {
                            continue;
                        }
                        // The caption falls back to the DLL file name without its extension, for
                        // example "Tools" for Tools.dll.
                        _RibbonPage page = new _RibbonPage() { itemCaption = plugin?.GetAttribute()?.Name ?? Path.GetFileNameWithoutExtension(fi.FullName), itemEnable = true };
                        Main.BindClick(page);
                        control.addChildItem(page);
                        // One group per page holds all of that DLL's action buttons.
                        _RibbonGroup group = new _RibbonGroup() { itemEnable = true };
                        page.addChildItem(group);

                        foreach (var item in list)
                        {
                            var ctlAction = item.Value;
                            _RibbonButton button = new _RibbonButton()
                            {
                                itemEnable = true,
                                actionKey = ctlAction.Key,
                            };
                            string name = ctlAction.GetAttribute()?.Name;
                            Main.BindClick(button);
                            // When the action has no attribute name or an empty one, its type name
                            // becomes the caption.
                            button.itemCaption = string.IsNullOrEmpty(name) ? ctlAction.GetType().Name ?? "" : name;
                            group.addChildItem(button);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception stops processing the remaining DLLs, and pages already added
                    // stay in the ribbon.
                    logger.Error(ex);
                }

            }
        }
    }
}
