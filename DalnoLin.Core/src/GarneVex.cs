using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DalnoLin.Core
{
    /// <summary>
    /// 应用程序
    /// <para>Program D's application object: the registered actions and controls, the main window,
    /// the log and usage managers. Program G's twin is GarneVex.Core.VelviVio.</para>
    /// </summary>
    public class GarneVex
    {
        private static GarneVex _instance = null;

        private ILog logger;

        public static GarneVex Instance
        {
            get
            {
                // The lock makes creation happen once across threads; instanceLock is the static object
                // declared at the end of the class.
                lock (instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new GarneVex();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 控件对应的Action
        /// </summary>
        public Dictionary<string, ICtrlAction> CtrlActions = new Dictionary<string, ICtrlAction>();

        /// <summary>
        /// Controls are grouped by controlKey, so several controls can share one key. Each list
        /// holds a given control at most once.
        /// </summary>
        public Dictionary<string, IList<IControl>> Controls = new Dictionary<string, IList<IControl>>();

        public void Init()
        {
            // Init must run after _logManager is assigned, or this call throws. RunLockAction and
            // the other run methods use logger without a null check.
            logger = LogManager.CreateLog(GetType());
        }

        /// <summary>
        /// 得到主窗口
        /// </summary>
        public IFormMain MainForm { get { return _mainForm; } }

        /// <summary>
        /// 主窗口
        /// </summary>
        public IFormMain _mainForm { get; set; }

        /// <summary>
        /// 日志管理
        /// </summary>
        public ILogManager _logManager { get; set; }

        /// <summary>
        /// 日志管理
        /// </summary>
        public ILogManager LogManager { get { return _logManager; } }

        /// <summary>
        /// 埋点管理
        /// </summary>
        public Interface.Buried.IBuried BuriedMgr { get; set; }

        /// <summary>
        /// 添加控件子项
        /// </summary>
        /// <param name="control"></param>
        public void AddControl(IControl control)
        {
            // AddControl expects a non-null control whose controlKey is non-null, because a
            // Dictionary key cannot be null.
            if (!Controls.ContainsKey(control.controlKey))
            {
                IList<IControl> controls = new List<IControl>();
                controls.Add(control);

                Controls.Add(control.controlKey, controls);
            }
            else
            {
                IList<IControl> items = Controls[control.controlKey];
                if (!items.Contains(control))
                    items.Add(control);
            }
        }

        /// <summary>
        /// 通过action key查找ctl
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public IList<IControl> GetControlByActionkey(string key)
        {
            // This scans every registered control. It never returns null: when nothing matches,
            // the result is an empty list.
            return Controls?.SelectMany(o => o.Value)?.Where(o => o.actionKey == key)?.ToList();
        }

        /// <summary>
        /// 按热键获取对应的按钮
        /// </summary>
        /// <param name="shortKey"></param>
        /// <returns></returns>
        public IList<IControl> GetControlByShortKey(string shortKey)
        {
            // shortKey must be non-null because Trim is called on it. Controls with no shortcut
            // are skipped.
            return Controls?.SelectMany(o => o.Value)
                ?.Where(o => !string.IsNullOrEmpty(o.shortcutKey))
                ?.Where(o => CompareShortKey(o.shortcutKey.Trim(), shortKey.Trim()))?.ToList();
        }

        /// <summary>
        /// 比较热键是否相同
        /// </summary>
        /// <param name="shortcutKey"></param>
        /// <param name="inshortkey"></param>
        /// <returns></returns>
        private bool CompareShortKey(string shortcutKey, string inshortkey)
        {
            // Stored shortcuts use '+' separators with optional brackets, for example "[Ctrl]+[S]"
            // becomes {"ctrl","s"}.
            List<string> sckeys = new List<string>();
            foreach (string key in shortcutKey.Split('+'))
            {
                sckeys.Add(key.Replace("[", "").Replace("]", "").Trim().ToLower());
            }

            List<string> inskeys = new List<string>();

            // Incoming keys are comma separated (Keys.ToString(), for example "S, Control"
            // becomes {"s","ctrl"}). Order does not matter, and the comparison ignores case.
            foreach (string inkey in inshortkey.Split(','))
            {
                var safekey = inkey.Trim();

                if (safekey == "Control")
                {
                    safekey = "Ctrl";
                }

                inskeys.Add(safekey.ToLower());
            }

            // The counts must match, and every incoming key must appear among the stored keys.
            if (sckeys.Count == inskeys.Count)
            {
                foreach (string inskey in inskeys)
                {
                    if (!sckeys.Contains(inskey))
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// A null control or an empty actionKey does nothing. A key that has no registered action
        /// hides its control.
        /// </summary>
        public void RefreshControlStatus(IControl control)
        {
            string actionKey = control?.actionKey;

            if (!string.IsNullOrEmpty(actionKey))
            {
                ICtrlAction action = GetControlActionBykey(actionKey);
                if (action != null)
                {
                    action.ActionControl = control;
                    // An exception from the action's state queries is logged, so one faulty action
                    // does not stop a whole refresh pass.
                    try
                    {
                        bool flagBool = action.Visible();
                        control.itemVisible = flagBool;

                        CheckState checkState = action.Check();
                        control.itemChecked = checkState;

                        bool flag = action.Enable();
                        control.itemEnable = flag;
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error(ex);
                    }
                }
                else
                {
                    control.itemVisible = false;
                }
            }
        }

        public void RefreshRibbonChildControlStatus()
        {
            IControl mainCtl = _mainForm.RibbonManager as IControl;
            RefreshChildControlsStatus(mainCtl);
        }

        /// <summary>
        /// 刷新子控件状态
        /// </summary>
        /// <param name="control"></param>
        public void RefreshChildControlsStatus(IControl control)
        {
            // Children are refreshed before their parent.
            foreach (IControl subControl in control.childControls)
            {
                if (subControl.childControls != null && subControl.childControls.Count > 0)
                {
                    RefreshChildControlsStatus(subControl);
                }
                RefreshControlStatus(subControl);
            }
        }

        /// <summary>
        /// 添加Action接口
        /// </summary>
        /// <param name="action"></param>
        public void AddCtlAction(ICtrlAction action)
        {
            // The first action registered for a key wins. Later duplicates are silently ignored.
            if (!CtrlActions.ContainsKey(action.Key))
            {
                CtrlActions.Add(action.Key, action);
            }
        }

        /// <summary>
        /// 按键查找接口
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public ICtrlAction GetControlActionBykey(string key)
        {
            if (CtrlActions?.ContainsKey(key) == true)
            {
                return CtrlActions[key];
            }

            return null;
        }

        /// <summary>
        /// 运行接口
        /// </summary>
        /// <param name="args"></param>
        public void RunControlAction(ControlClickArgs args)
        {
            IControl control = args.Control;

            if (control != null)
            {
                if (!string.IsNullOrEmpty(control.actionKey))
                    RunLockAction(args.Control, control.actionKey, args.Data);
            }
        }

        /// <summary>
        /// This map is shared by all instances and is only ever added to. Each action key gets one
        /// lock object for the lifetime of the process.
        /// </summary>
        private static Dictionary<string, object> locdir = new Dictionary<string, object>();
        static object padlockLock = new object();

        /// <summary>
        /// 获取命令对应的锁对象
        /// </summary>
        /// <param name="actionkey"></param>
        private static object locObj(string actionkey)
        {
            lock (padlockLock)
            {
                if (!locdir.ContainsKey(actionkey))
                {
                    // Each key's lock object is a new string built per key. This keeps it distinct
                    // from locks created for other keys.
                    locdir.Add(actionkey, actionkey + " is locked");
                }
            }
            return locdir[actionkey];
        }

        /// <summary>
        /// 执行命令
        /// <para>Program D's controls carry no VIP level: permission on a click is checked by the
        /// main window's BeforeClickControl handlers before the action is run.</para>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        public void RunLockAction(object sender, string key, params object[] data)
        {
            ICtrlAction action = GetControlActionBykey(key);

            if (action != null)
            {
                try
                {
                    // The per-key lock serializes runs of the same command, while different
                    // commands can run at the same time.
                    lock (locObj(action.Key))
                    {
                        action.ActionControl = sender;
                        action.Run(data);
                        logger.Debug("Action:" + key + ",执行成功");
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the command are only logged at Debug level, and callers
                    // never see them.
                    logger.Debug("Action:" + key + ",执行异常", ex);
                }
            }
            else
            {
                logger.Debug("Action:" + key + "," + (action == null ? "未找到" : "已找到"));
            }
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        public object RunAction(object sender, string key, object data = null)
        {
            ICtrlAction action = GetControlActionBykey(key);

            if (action != null)
            {
                try
                {
                    lock (locObj(action.Key))
                    {
                        // A null sender keeps whatever ActionControl was set by a previous call.
                        if (sender != null)
                            action.ActionControl = sender;

                        var result = action.RunAction(data);
                        logger?.Debug("Action:" + key + ",执行成功");
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    logger.Debug("Action:" + key + ",执行异常", ex);
                    return null;
                }
            }
            else
            {
                logger.Debug("Action:" + key + "," + (action == null ? "未找到" : "已找到"));
            }

            return null;
        }

        private static object instanceLock = new object();
    }
}
