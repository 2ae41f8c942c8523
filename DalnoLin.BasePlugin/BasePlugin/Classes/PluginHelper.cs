/*
 * Loads third-party plugins on a worker task and merges their menus into the main form's ribbon
 * while reporting progress. All plugin DLLs are composed together first. Then each plugin's config
 * file is parsed into a MenuConfigHandle, registered with the main form, and its element tree is
 * merged into the ribbon by name. The static pluginInfo holds the plugin currently being set up,
 * so GetImageSource resolves images from that plugin's folder; it must be assigned before that
 * plugin's config is processed.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.BasePlugin.Classes
{
    public class PluginHelper
    {
        /// <summary>
        /// The inventory that WriteData serializes.
        /// </summary>
        public static List<PluginInfo> PluginList = new List<PluginInfo>();
        /// <summary>
        /// Set in the init loop before each config is read; GetImageSource depends on it.
        /// </summary>
        private static PluginInfo pluginInfo;
        public static IFormMain Main
        {
            get
            {
                // Resolved again on every access.
                return GarneVex.Instance.MainForm;
            }
        }

        public static void ComposePlugin()
        {
        }

        /// <summary>
        /// Runs on a worker thread. All UI work goes through Main's invoke methods; the progress
        /// calls wait for the window thread, as posts queued together may run there out of order
        /// (Mono's window queue), and only actionSuccess is left to run after the Task completes.
        /// </summary>
        public static Task InitThirdPlugin(List<PluginInfo> PluginInfos, Action actionSuccess=null)
        {
            //开始后台插件初始化任务,防止阻塞主线程
            return Task.Run(() =>
            {
                PluginMef pluginMef = new PluginMef();
                // One step for composing plus one per plugin; with 3 plugins, progress goes 1/4
                // after composing, then 2/4, 3/4 and 4/4.
                var allCount = PluginInfos.Count + 1;
                var _count = 0;
                ShowProgress("装配插件中", "", _count, allCount);
                List<string> _ComposePluginPaths = PluginInfos.Select(o => Path.Combine(ConfigPathBase.StdPluginDirPath, o.PluginDirPath, o.DllName)).ToList();
                var plugins = pluginMef.ComposePartThirdPlugin(_ComposePluginPaths).InitPlugins().Plugins;
                _count++;
                // If no plugin was composed, progress is closed and the method returns without
                // reading any config or running actionSuccess.
                if (plugins.Count() > 0)
                {
                    ShowProgress("插件装配成功", "", _count, allCount);
                }
                else
                {
                    CloseProgress();
                    return;
                }
                foreach (var info in PluginInfos)
                {
                    ShowProgress("初始化插件", info.PluginName, _count, allCount);
                    string path = Path.Combine(ConfigPathBase.StdPluginDirPath, info.PluginDirPath, info.PluginConfig);
                    pluginInfo = info;
                    // A failing config is logged and its IsCompose stays false; the loop continues
                    // with the next plugin.
                    try
                    {
                        InitThirdPluginConfig(path);
                        pluginInfo.IsCompose = true;
                    }
                    catch (Exception ex)
                    {
                        GarneVex.Instance.LogManager.Logger.Error(ex);
                    }
                    _count++;
                    ShowProgress("初始化插件", "", _count, allCount);
                }
                ShowProgress("初始化插件成功", "", allCount, allCount);
                CloseProgress();
                // actionSuccess is posted to the window thread without waiting for it.
                BeginInvoleTask(actionSuccess);
            });
        }

        public static void InitThirdPluginConfig(string pluginConfigPath)
        {
            //插件配置文件
            var configHandle = new MenuConfigHandle(pluginConfigPath);
            // The config is parsed before it is registered, so if parsing throws, the handle is
            // never added to ThirdConfigHandles.
            var _RibbonElement = configHandle.AnalysisRibbonConfig();
            Main.ThirdConfigHandles.Add(configHandle);
            InitRibbon(_RibbonElement);
        }

        public static void InitRibbon(IElement ribbon)
        {
            // The ribbon manager is the root control that first-level elements are merged into.
            var control = Main.RibbonManager as IControl;
            //主窗体顶部菜单
            if (ribbon.ChildElement != null)
                AddChildControl(control, ribbon.ChildElement.ToList());
        }

        public static void AddChildControl(IControl control, List<IElement> elements)
        {
            foreach (var item in elements)
            {
                // Elements are matched by Name against the controlKey of direct children only.
                var find = control.childControls.Where(o => o.controlKey == item.Name).FirstOrDefault();
                //一级菜单子项
                if (find != null)
                {
                    // An existing control is reused, and only its child elements are merged into
                    // it.
                    if (item.ChildElement != null)
                        AddChildControl(find, item.ChildElement.ToList());
                }
                else
                {
                    // A new element gets its click binding and control built here. It is attached
                    // to the parent on the window thread, because this code runs on the worker.
                    Main.BindClick(item);
                    Main.AddControls(item, GetImageSource);
                    InvoleTask(() =>
                    {
                        control.addChildItem(item.ItemControl);
                    });
                }
            }
        }

        static void InvoleTask(Action action)
        {
            Main.InvokeTask(() =>
            {
                action?.Invoke();
            });
        }

        static bool GetImageSource(IElement item)
        {
            // For plugin folder "Demo" and image "a.png" this gives
            // CurrentPath/StdPlugin/Demo/a.png; the method always returns true.
            string imgPath = Path.Combine(ConfigPath.CurrentPath, "StdPlugin/" + pluginInfo.PluginDirPath + "/" + item.Image);
            item.ItemControl.itemImage = ImgHelper.GetBitmap(imgPath);
            return true;
        }

        static void BeginInvoleTask(Action action)
        {
            Main.BeginInvoleTask(() =>
            {
                action?.Invoke();
            });
        }

        static void ShowProgress(string title, string stepinfo, int nowStep, int allStep)
        {
            Main.InvokeTask(() =>
            {
                Main.ProgressBar.ShowProgress(title, stepinfo, nowStep, allStep);
            });
        }
        static void CloseProgress()
        {
            Main.InvokeTask(() =>
            {
                Main.ProgressBar.CloseProgress();
            });
        }
        public static void WriteData()
        {
            string path = ConfigPathBase.StdPluginInventoryPath;
            // IsCompose is marked JsonIgnore, so load state is not written to the inventory.
            JsonHelp.Writejson(PluginList, path);
        }
    }
}
