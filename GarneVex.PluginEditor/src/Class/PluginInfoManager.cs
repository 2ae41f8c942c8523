/*
 * Loads plugin assemblies listed in a JSON inventory file, records each plugin that assembles in
 * PluginList, and merges the menu entries from each plugin's config file into the main form's
 * ribbon. The parameterless LoadPlugins reads the inventory and hands the usable entries to the
 * Task overload. For each plugin, that overload loads the DLL through PluginMef, collects its
 * plugins and actions, then runs InitPluginConfig, InitRibbon and AddChildControl in that order.
 * The loading runs on a thread-pool task, while progress updates, control insertion and the
 * success callback go to the main form through Main.BeginInvokeTask or Main.InvokeTask. WriteData
 * serializes PluginList back to the same inventory path.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.PluginEditor.Class
{
    public class PluginInfoManager
    {
        #region 单例

        /// <summary>
        /// Lazily created under the lock on instanceLock, so concurrent first callers get one instance; the
        /// constructor is public, so other instances can still be made.
        /// </summary>
        private static PluginInfoManager _instance;

        public static PluginInfoManager Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (_instance == null)
                        _instance = new PluginInfoManager();
                    return _instance;
                }
            }
        }

        private static object instanceLock = new object();

        #endregion

        ILog logger;
        public List<PluginInfo> PluginList = new List<PluginInfo>();

        public PluginInfoManager()
        {
            // Needs VelviVio.Instance.LogManager to exist already, so the first access to
            // Instance must come after the application has started.
            logger = VelviVio.Instance.LogManager.CreateLog(typeof(PluginInfoManager));
        }

        /// <summary>
        /// Returns true when the inventory file is missing, and also as soon as loading has been
        /// started; the load itself runs on a background task and is not awaited, and a plugin that
        /// fails to assemble there is logged and skipped.
        /// </summary>
        public bool LoadPlugins()
        {
            try
            {
                var inventoryFile = PluginEditorConfigPath.StdPluginInventoryPath;
                if (File.Exists(inventoryFile))
                {

                    var readList = JsonHelp.Readjson<List<PluginInfo>>(inventoryFile);
                    // Only Normal and Deactivate entries are loaded, so Removed and Abnormal ones
                    // are dropped. A null deserialization result gives a null list, which the
                    // overload skips without showing progress or calling the callback.
                    var loadlist = readList?.Where(o => o.Status == PluginStatus.Normal || o.Status == PluginStatus.Deactivate)?.ToList();
                    LoadPlugins(loadlist, true);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 插件装配
        /// </summary>
        /// <param name="plugins"></param>
        /// <param name="isShowStep"></param>
        /// <param name="actionSuccess"></param>
        /// <returns></returns>
        public Task LoadPlugins(List<PluginInfo> plugins, bool isShowStep = false, Action actionSuccess = null)
        {
            return Task.Run(() =>
            {
                if (plugins != null)
                {
                    //加载插件
                    var allList = plugins.Select(o => Path.Combine(PluginEditorConfigPath.StdPluginDirPath, o.PluginDirPath, o.DllName)).ToList();
                    // count is the number of inventory entries, so skipped or failing plugins
                    // leave index below count until the final ShowProgress forces count of count.
                    // For example, with 3 entries and 1 failure the bar reaches 2 of 3, then jumps
                    // to 3 of 3.
                    var count = plugins.Count;
                    var index = 0;
                    // isShowStep controls only this first progress call; every later ShowProgress
                    // call runs regardless.
                    if (isShowStep)
                        ShowProgress("装配插件中", "", index, count);
                    foreach (var val in plugins)
                    {
                        // Each plugin has its own try, so a failing DLL is logged and the loop
                        // continues. A failure after PluginList.Add leaves that entry in
                        // PluginList with IsCompose still false.
                        try
                        {
                        var filePath = Path.Combine(PluginEditorConfigPath.StdPluginDirPath, val.PluginDirPath, val.DllName);

                        // A fresh PluginMef is made per DLL, so the plugins and CtlActions
                        // collected come only from this file path.
                        PluginMef mef = new PluginMef();
                        mef.LoadPlugins(new List<string>() { filePath });
                        var objList = mef.InitPlugins().Plugins;
                        var mefList = mef.CtlActions;

                        // A DLL that yields no plugins is not added to PluginList, does not
                        // advance index, and its actions are ignored.
                        if (objList.Count() > 0)
                        {
                            foreach (var item in objList)
                            {
                                val.Plugins.Add(item.Value);
                            }

                            foreach (var item in mefList)
                            {
                                val.Actions.Add(item.Value);
                            }

                            this.PluginList.Add(val);

                            ShowProgress("初始化插件", val.PluginName, index, count);

                            // The config file is resolved inside the plugin's own folder under
                            // StdPluginDirPath, the same folder as its DLL.
                            var pluginConfigPath = Path.Combine(PluginEditorConfigPath.StdPluginDirPath, val.PluginDirPath, val.PluginConfig);
                            InitPluginConfig(pluginConfigPath, val);
                            val.IsCompose = true;
                            index++;
                            ShowProgress("初始化插件", "", index, count);
                        }
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex);
                        }
                    }

                    ShowProgress("初始化插件成功", "", count, count);
                    CloseProgress();

                    // The callback is queued after CloseProgress and may be null, because the
                    // wrapper uses ?.Invoke.
                    BeginInvoleTask(actionSuccess);
                }
            });
        }

        /// <summary>
        /// 加载插件配置文件
        /// </summary>
        public void InitPluginConfig(string pluginConfigPath, PluginInfo item)
        {
            // The parsed handle is kept in Main.ThirdConfigHandles. A deactivated plugin still
            // gets its controls created and inserted, and they are then hidden through
            // SetControlVisible(false).
            var menuConfigHandle = new MenuConfigHandle(pluginConfigPath);
            var nav = menuConfigHandle.AnalysisRibbonConfig();
            Main.ThirdConfigHandles.Add(menuConfigHandle);
            InitRibbon(nav, item);

            if (item.Status == PluginStatus.Deactivate)
            {
                item.SetControlVisible(false);
            }
        }

        /// <summary>
        ///  初始插件
        /// </summary>
        /// <param name="ribbon"></param>
        public void InitRibbon(IElement ribbon, PluginInfo item)
        {
            // The ribbon manager is the root of the tree walk; top-level config elements are
            // matched against its child controls.
            IControl bridge = VelviVio.Instance.MainForm.RibbonManager as IControl;
            if (ribbon.ChildElement != null)
                AddChildControl(bridge, ribbon.ChildElement.ToList(), item);
        }

        private void BeginInvoleTask(Action action)
        {
            Main.BeginInvokeTask(new Action(() =>
            {
                action?.Invoke();
            }));
        }


        /// <summary>
        /// 添加子菜单
        /// </summary>
        /// <param name="control"></param>
        /// <param name="elements"></param>
        public void AddChildControl(IControl control, List<IElement> elements, PluginInfo pluginInfo)
        {
            // An element whose Name equals an existing control's controlKey reuses that control,
            // and only its children are merged into it. An unmatched element gets a new control.
            // FirstOrDefault takes the first control when several share a key.
            foreach (var item in elements)
            {
                var c = control.childControls.Where(o => o.controlKey == item.Name)?.FirstOrDefault();
                if (c != null)
                {
                    if (item.ChildElement != null)
                        AddChildControl(c, item.ChildElement.ToList(), pluginInfo);
                }
                else
                {
                    // Image paths are resolved for this element and all its descendants before
                    // CreateControl builds the control.
                    GetImageSource(item, pluginInfo);
                    item.CreateControl();
                    this.Main.AddControls(item);

                    (this.Main as FormMain).BindClick(item.ItemControl);

                    // Ribbon parents insert through InsertChildByIndex, and other parents through
                    // addChildItem. Recording the control in pluginInfo.Controls is what later
                    // lets RemoveControl and SetControlVisible reach it.
                    InvoleTask(() =>
                    {
                        if (control is IRibbon)
                        {
                            var ribbon = control as IRibbon;
                            ribbon.InsertChildByIndex(item.ItemControl);
                        }
                        else
                            control.addChildItem(item.ItemControl);

                        pluginInfo.Controls.Add(item.ItemControl);
                    });
                }
            }
        }

        private void GetImageSource(IElement item, PluginInfo pluginInfo)
        {
            // Only non-empty Image values are rewritten, relative to the plugin's folder; the
            // recursion below then visits every child element.
            if (!string.IsNullOrEmpty(item.Image))
            {
                item.Image = PathWrap.GetFullPathName(PluginEditorConfigPath.StdPluginDirPath + "/" + pluginInfo.PluginDirPath, item.Image);
            }
            foreach (var f in item.ChildElement)
            {
                GetImageSource(f, pluginInfo);
            }
        }

        /// <summary>
        /// Progress updates are handed to the main form through BeginInvokeTask, so the loading
        /// task never calls the progress bar itself.
        /// </summary>
        private void ShowProgress(string title, string stepinfo, int nowStep, int allStep)
        {
            Main.BeginInvokeTask(new Action(() =>
            {
                Main.ProgressBar.ShowProgress(title, stepinfo, nowStep, allStep);
            }));
        }

        private void CloseProgress()
        {
            Main.BeginInvokeTask(new Action(() =>
            {
                Main.ProgressBar.CloseProgress();
            }));
        }

        private void InvoleTask(Action action)
        {
            Main.InvokeTask(new Action(() =>
            {
                action?.Invoke();
            }));
        }

        /// <summary>
        /// 序列化json写文件
        /// </summary>
        public void WriteData()
        {
            // Only plugins that reached PluginList are written, so filtered or failed inventory
            // entries are absent from the rewritten file. The JsonIgnore properties are left out
            // of the JSON.
            var inventoryFile = PluginEditorConfigPath.StdPluginInventoryPath;
            JsonHelp.Writejson(this.PluginList, inventoryFile);
        }

        public IFormMain Main
        {
            // Looked up from VelviVio.Instance.MainForm on every access rather than cached.
            get
            {
                return VelviVio.Instance.MainForm;
            }
        }
    }
}
