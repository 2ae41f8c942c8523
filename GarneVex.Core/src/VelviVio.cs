/*
 * Acts as the application-wide singleton hub: it holds the main form and managers, a registry of
 * controls keyed by controlKey and one of ICtrlAction objects keyed by action key. A click goes
 * from RunControlAction to RunLockAction, which checks the control's VIP level and then toggles a
 * switch action or resets the mouse and runs it, under a per-action lock. SetProperty and
 * RefreshControlStatus push an action's Visible, Check and Enable results onto its controls. It
 * also tracks an orbit-around-center mode that ends on the matching FlyTo completion.
 */
using DevExpress.Utils;
using System;
using DalnoLin.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using System.Runtime.CompilerServices;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Input;

namespace GarneVex.Core
{
    /// <summary>
    /// 图新地球应用程序
    /// </summary>
    public class VelviVio
    {
        /// <summary>
        /// Holds the single instance, built lazily by Instance.
        /// </summary>
        private static VelviVio _instance = null;

        /// <summary>
        /// Stays null until Init runs; most run paths call logger.Debug without a null check, so
        /// Init must come first.
        /// </summary>
        private ILog logger;

        public static VelviVio Instance
        {
            get
            {
                // The lock makes creation happen once across threads; instanceLock is the static object
                // declared at the end of the class.
                lock (instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new VelviVio();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Created with the instance and never replaced, as it has only a getter.
        /// </summary>
        public ShortcutRegistry ShortcutRegistry { get; } = new ShortcutRegistry();


        /// <summary>
        /// 控件对应的Action
        /// </summary>
        public Dictionary<string, ICtrlAction> CtrlActions = new Dictionary<string, ICtrlAction>();
        /// <summary>
        /// Maps controlKey to every control registered under it; one key can hold several distinct
        /// controls, and GetControlBykey&lt;T&gt; looks only at the first.
        /// </summary>
        public Dictionary<string, IList<IControl>> Controls = new Dictionary<string, IList<IControl>>();

        /// <summary>
        /// The id of the current orbit, where 0 means none is tracked; _nextOrbitAroundCenterFlyId
        /// is the next id to hand out, and the last two fields record which globe has the
        /// completion handler attached.
        /// </summary>
        private int _orbitAroundCenterFlyId = 0;
        private int _nextOrbitAroundCenterFlyId = 1;
        private bool _orbitFlyCompletedHooked = false;
        private GlobeManipulator _orbitFlyCompletedGlobe = null;
        /// <summary>
        /// 是否处于环绕中心模式（来自轨迹分析面板的控制）
        /// </summary>
        public bool IsOrbitAroundCenterActive { get; private set; } = false;
        /// <summary>
        /// 开始环绕中心（可关联“下一次FlyTo完成”用于自然结束环绕）
        /// </summary>
        public int BeginOrbitAroundCenter(GlobeManipulator globe)
        {
            // 生成一个递增ID，用于关联“下一次FlyTo完成”
            var id = _nextOrbitAroundCenterFlyId++;
            // Wraps to 1 after one million so ids stay positive and never equal 0. E.g. when next
            // is 1000000, id 1000000 is handed out, next becomes 1000001 and is reset to 1.
            if (_nextOrbitAroundCenterFlyId > 1000000) _nextOrbitAroundCenterFlyId = 1;
            _orbitAroundCenterFlyId = id;
            IsOrbitAroundCenterActive = true;
            // With a null globe no handler is attached, so the mode stays active until
            // EndOrbitAroundCenter is called.
            EnsureOrbitFlyCompletedHooked(globe);
            return id;
        }

        /// <summary>
        /// 结束环绕中心（由视角监控环图标点击等场景调用）
        /// </summary>
        public void EndOrbitAroundCenter()
        {
            // Clearing the id as well as the flag makes any later completion event return at the
            // first check.
            IsOrbitAroundCenterActive = false;
            _orbitAroundCenterFlyId = 0;
        }
        
        private void EnsureOrbitFlyCompletedHooked(GlobeManipulator globe)
        {
            if (globe == null) return;
            // Already attached to this same globe, so nothing to do.
            if (_orbitFlyCompletedHooked && ReferenceEquals(_orbitFlyCompletedGlobe, globe)) return;

            // 兼容“切场景/切地球”时重新挂载
            if (_orbitFlyCompletedHooked && _orbitFlyCompletedGlobe != null && !ReferenceEquals(_orbitFlyCompletedGlobe, globe))
            {
                // Detaches from the previous globe so its flights no longer end the orbit; any
                // exception from that removal is swallowed so the switch still proceeds.
                try { _orbitFlyCompletedGlobe.FlyCompletedEvent -= OrbitAroundCenter_FlyCompleted; } catch { }
            }

            // 防重复挂载
            globe.FlyCompletedEvent -= OrbitAroundCenter_FlyCompleted;
            globe.FlyCompletedEvent += OrbitAroundCenter_FlyCompleted;

            _orbitFlyCompletedGlobe = globe;
            _orbitFlyCompletedHooked = true;
        }

        private void OrbitAroundCenter_FlyCompleted(FlyCompletedEventArgs e)
        {
            // 仅当存在环绕任务、且正在环绕时才处理，避免误杀其他飞行过程
            if (!IsOrbitAroundCenterActive) return;
            // With orbit id 5 active: FlyID 0 is ignored, FlyID 7 is ignored, FlyID 5 ends the
            // orbit, and a null e also ends it. With the flag set but id 0, any event ends the
            // mode.
            if (e != null && e.FlyID == 0 && _orbitAroundCenterFlyId != 0) return;
            if (_orbitAroundCenterFlyId != 0 && e != null && e.FlyID != 0 && e.FlyID != _orbitAroundCenterFlyId) return;
            
            IsOrbitAroundCenterActive = false;
            _orbitAroundCenterFlyId = 0;
        }
        public void Init()
        {
            // LogManager simply returns _logManager, so that property must be assigned before Init
            // or this line throws.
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
        public Core.Interface.Buried.IBuried BuriedMgr { get; set; }

        /// <summary>
        /// 得到或设置弹出窗口
        /// </summary>
        public System.Windows.Forms.Form PopupForm { get; set; }


        /// <summary>
        /// 添加控件子项
        /// </summary>
        /// <param name="control"></param>
        public void AddControl(IControl control)
        {
            // A new key gets a fresh list; an existing key appends the control unless that same
            // instance is already present, so registering twice adds nothing. A null controlKey
            // makes the dictionary throw.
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
        /// 通过key查找ctl
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public IList<IControl> GetControlBykey(string key)
        {
            if (Controls.ContainsKey(key))
            {
                // Returns the stored list itself, so a caller's changes alter the registry; an
                // unknown key gives null, not an empty list.
                return Controls[key];
            }

            return null;
        }

        /// <summary>
        /// 通过action key查找ctl
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public IList<IControl> GetControlByActionkey(string key)
        {
            // Flattens all registered lists and filters by actionKey; the result is a new list,
            // empty when nothing matches.
            return Controls?.SelectMany(o => o.Value)?.Where(o => o.actionKey == key)?.ToList();
        }


        /// <summary>
        /// 查找obj
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public T GetControlBykey<T>(string key)
        {
            // Only the first control under the key is tested, so if it is not a T the result is
            // default(T) even when a later control is. A null key gives default without throwing.
            if (key != null && Controls.ContainsKey(key))
            {
                IList<IControl> list = Controls[key];
                var ctl = list.FirstOrDefault();
                if (ctl is T withTarget)
                {
                    return withTarget;
                }
            }
            return default(T);
        }
        /// <summary>
        /// 查找类型相同的ctl
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public IList<T> GetControlsBykey<T>(string key)
        {
            // Keeps only controls of type T: a known key with no matches gives an empty list, an
            // unknown key gives null.
            if (Controls.ContainsKey(key))
            {
                List<T> ctls = new List<T>();
                IList<IControl> list = Controls[key];
                foreach (IControl ctl in list)
                {
                    if (ctl is T withTarget)
                    {
                        ctls.Add(withTarget);
                    }
                }
                return ctls;
            }

            return null;
        }

        /// <summary>
        /// 按热键获取对应的按钮
        /// </summary>
        /// <param name="shortKey"></param>
        /// <returns></returns>
        public IList<IControl> GetControlByShortKey(string shortKey)
        {
            // Controls without a shortcut are skipped; shortKey must not be null, because it is
            // trimmed for every candidate.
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
            // Stored keys use '+' with optional brackets, incoming keys use ',' and the name
            // Control. E.g. stored "[Ctrl]+S" gives {ctrl, s} and incoming "Control, S" gives
            // {ctrl, s}; the counts match and each incoming part is found, so the result is true.
            // Order is ignored.
            List<string> sckeys = new List<string>();
            foreach (string key in shortcutKey.Split('+'))
            {
                sckeys.Add(key.Replace("[", "").Replace("]", "").Trim().ToLower());
            }

            List<string> inskeys = new List<string>();

            foreach (string inkey in inshortkey.Split(','))
            {
                var safekey = inkey.Trim();

                // Only this exact spelling is mapped, because lower-casing happens afterwards.
                if (safekey == "Control")
                {
                    safekey = "Ctrl";
                }

                inskeys.Add(safekey.ToLower());
            }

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

        public void SetProperty(string actionKey)
        {
            // An unregistered action key does nothing. The one shared action object is pointed at
            // each control in turn before Visible, Check and Enable are asked, so these can answer
            // per control through ActionControl. Exceptions from them are not caught here, unlike
            // in RefreshControlStatus.
            ICtrlAction action = GetControlActionBykey(actionKey);
            if (action != null)
            {
                IEnumerable<IControl> list = Controls.SelectMany(o => o.Value)?.Where(o => o.actionKey == actionKey);
                if (list != null)
                {
                    foreach (var control in list)
                    {
                        action.ActionControl = control;
                        control.itemVisible = action.Visible();
                        control.itemChecked = action.Check();
                        control.itemEnable = action.Enable();
                    }
                }
            }
        }

        public void SetProperty(params string[] actionKeys)
        {
            // Applies the single-key overload to each key in order; an empty array does nothing.
            foreach (string key in actionKeys)
            {
                SetProperty(key);
            }
        }

        public void RefreshControlStatus(IControl control)
        {
            string actionKey = control?.actionKey;

            // A null control, or one without an action key, is left as it is.
            if (!string.IsNullOrEmpty(actionKey))
            {
                ICtrlAction action = GetControlActionBykey(actionKey);
                if (action != null)
                {
                    action.ActionControl = control;
                    // A throw from Visible, Check or Enable is logged and skips the remaining
                    // assignments, so values set before the throw are kept.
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
                    // A control whose action key has no registered action is hidden.
                    control.itemVisible = false;
                }
            }
        }

        public void RefreshRibbonChildControlStatus()
        {
            // The ribbon manager must implement IControl and have a non-null childControls,
            // because RefreshChildControlsStatus iterates it directly.
            IControl mainCtl = _mainForm.RibbonManager as IControl;
            RefreshChildControlsStatus(mainCtl, true);
        }

        /// <summary>
        /// 刷新子控件状态
        /// </summary>
        /// <param name="control"></param>
        public void RefreshChildControlsStatus(IControl control, bool isHide = false)
        {
            // Depth first: a node's descendants are refreshed before the node itself, and the
            // control passed in is never refreshed itself.
            foreach (IControl subControl in control.childControls)
            {
                if (subControl.childControls != null && subControl.childControls.Count > 0)
                {
                    RefreshChildControlsStatus(subControl, isHide);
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
            // The first action registered for a key wins; a later one with the same Key is dropped
            // without notice.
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
            // Unknown keys return null, which callers treat as not registered.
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
        /// Maps each action key to the object that RunLockAction and RunAction lock on, so runs of
        /// the same action wait for each other while different actions can overlap. Entries are
        /// created on demand and never removed.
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
                // padlockLock guards the check and the add, so two threads asking for a new key
                // create only one entry.
                if (!locdir.ContainsKey(actionkey))
                {
                    locdir.Add(actionkey, actionkey + " is locked");
                }
            }
            return locdir[actionkey];
        }

        /// <summary>
        /// 执行命令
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
                    // The lock is re-entrant on the same thread, so an action that triggers itself
                    // from inside Run does not block on itself.
                    lock (locObj(action.Key))
                    {
                        //权限管理部分
                        if (sender is IControl sourceCtl && sourceCtl.VipType != null)
                        {
                            // VIP gate: with no license level the call ends without notice; a
                            // level below the control's shows the purchase prompt from the
                            // ActionAuth entry and stops. An equal or higher level goes on.
                            EnumVipType? vipType = MainForm?.Authority?.UserLicense?.VipType;
                            if (vipType == null)
                            {
                                return;
                            }
                            if (vipType < sourceCtl.VipType)
                            {
                                MainForm.Authority.FindByKey("ActionAuth")?.ShowFormPurchaseMsg(sourceCtl.VipMessage,sourceCtl.BuyVipBuriedCode);
                                return;
                            }
                        }

                        action.ActionControl = sender;
                        // A switch action toggles the first control registered with this key,
                        // which replaces the sender as ActionControl: Checked goes to Unchecked
                        // with OnClose, and Unchecked or Indeterminate goes to Checked with
                        // OnSwitch.
                        if (action.IsSwitch)
                        {
                            //toggle按钮
                            IControl ctl = GetControlByActionkey(key).FirstOrDefault();
                            action.ActionControl = ctl;
                            if (ctl != null)
                            {
                                if (ctl.itemChecked == CheckState.Checked)
                                {
                                    ctl.itemChecked = CheckState.Unchecked;
                                    action.OnClose();
                                    logger.Debug("Action:" + key + ",Close执行成功");
                                }
                                else
                                {
                                    ctl.itemChecked = CheckState.Checked;
                                    action.OnSwitch(data);
                                    logger.Debug("Action:" + key + ",OnSwitch执行成功");
                                }
                            }
                            else
                            {
                                logger.Debug("Action:" + key + ",对应的触发控件未能找到");
                            }
                        }
                        else
                        {
                            // Only non-switch actions reset the mouse state before running.
                            ResetMouse();
                            action.Run(data);
                            logger.Debug("Action:" + key + ",执行成功");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the gate, the toggle or the action is logged at debug
                    // level and not rethrown, so the caller never sees it.
                    logger.Debug("Action:" + key + ",执行异常", ex);
                }
            }
            else
            {
                logger.Debug("Action:" + key + "," + (action == null ? "未找到" : "已找到"));
            }
        }

        public void ResetMouse()
        {
            // Does nothing until the globe control is loaded. Model editing is then stopped, but
            // the cursor is reset only when there is no current mouse tool or it is not ShowData,
            // so a ShowData tool is kept.
            if (MainForm.GlobeControl.IsLoaded)
            {
                MainForm.GlobeControl.ModelEditor.StopEditing();
                IMouse mouse = MainForm.GlobeControl.CurrentAction;
                if (mouse == null || mouse.MouseAction != EnumMouseAction.ShowData)
                    MainForm.GlobeControl.SetDefaultCur();
            }
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        public object RunAction(object sender, string key, object data)
        {
            // Has no VIP check, switch handling or mouse reset; it returns what the action's
            // RunAction gives, or null when the key is unknown or the action throws.
            ICtrlAction action = GetControlActionBykey(key);

            if (action != null)
            {
                try
                {
                    lock (locObj(action.Key))
                    {
                        // A null sender keeps the ActionControl left by an earlier call.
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

        public void RunNewAction(object sender, string key, params object[] data)
        {
            ICtrlAction tmp = GetControlActionBykey(key);

            if (tmp != null)
            {
                try
                {
                    // Builds a fresh instance of the registered action's type, so the registered
                    // object's state is untouched and no lock is taken. The type needs a public
                    // parameterless constructor or the error is logged. Properties of the
                    // registered object, such as Key, are not copied.
                    ICtrlAction action = Activator.CreateInstance(tmp.GetType()) as ICtrlAction;
                    action.ActionControl = sender;
                    action.Run(data);
                    logger.Debug("Action:" + key + ",执行成功");
                }
                catch (Exception ex)
                {
                    logger.Debug("Action:" + key + ",执行异常", ex);
                }
            }
            else
            {
                logger.Debug("Action:" + key + "," + (tmp == null ? "未找到" : "已找到"));
            }
        }

        /// <summary>
        /// Being a static field with an initializer, it exists before Instance is first read.
        /// </summary>
        private static object instanceLock = new object();
    }
}
