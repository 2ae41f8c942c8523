/*
 * Gives command classes a base ICtrlAction: a subclass supplies Run and can override IsSwitch,
 * OnClose, OnSwitch, Check, Enable, Visible and RunAction. By default a command is not a switch,
 * unchecked, enabled and visible. VelviVio sets ActionControl to the triggering control before
 * calling these, so SetCaption, ControlCall and IsSceneContextMenu act on that control. Globe,
 * Main, TreeView and BuriedMgr read through VelviVio.Instance on every access, so they reflect the
 * current main form.
 */
using System.Windows.Forms;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using System.Reflection;

namespace GarneVex.Core
{
    public abstract class _CtrlAction : ICtrlAction
    {
        /// <summary>
        /// Serves as the registry key in VelviVio.AddCtlAction and as the per-action lock key, so
        /// it must be set and unique before registration.
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 执行主方法
        /// </summary>
        /// <param name="data">参数信息</param>
        public abstract void Run(params object[] data);

        /// <summary>
        /// 获取/设置对应的控件
        /// </summary>
        public object  ActionControl { get; set; } 

        /// <summary>
        /// 标识是否是Switch按钮，如果是会进行收放控制
        /// </summary>
        public virtual bool IsSwitch
        {
            // Returning true makes RunLockAction toggle the first control with this Key and call
            // OnClose or OnSwitch instead of Run.
            get { return false; }
        }
        /// <summary>
        /// 处理switch按钮关闭情况
        /// </summary>
        public virtual void OnClose()
        {
        }
        /// <summary>
        /// 处理switch按钮打开情况
        /// </summary>
        public virtual void OnSwitch(params object[] data)
        {
        }
        /// <summary>
        /// 检查按钮选中状态
        /// </summary>
        /// <returns></returns>
        public virtual CheckState Check()
        {
            return CheckState.Unchecked;
        }
        /// <summary>
        /// 检查按钮是否可用
        /// </summary>
        /// <returns></returns>
        public virtual bool Enable()
        {
            return true;
        }
        /// <summary>
        /// 检查按钮是否可见
        /// </summary>
        /// <returns></returns>
        public virtual bool Visible()
        {
            return true;
        }

        /// <summary>
        /// 自定义获取某种类型数据的方法
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual  object RunAction(object obj)
        {
            return null;
        }

        /// <summary>
        /// 获取地球对象
        /// </summary>
        public TxSceneControl Globe
        {
            // Dereferences MainForm directly, so it throws while the main form is unset.
            get { return VelviVio.Instance.MainForm.GlobeControl; }
        }

        /// <summary>
        /// 获取界面主窗口
        /// </summary>
        public IFormMain Main
        {
            get { return VelviVio.Instance.MainForm; }
        }

        /// <summary>
        /// 获取树对象
        /// </summary>
        public ITxTree TreeView
        {
            get { return VelviVio.Instance.MainForm.TreeView; }
        }

        public Interface.Buried.IBuried BuriedMgr
        {
            get { return VelviVio.Instance.BuriedMgr; }
        }

        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="caption"></param>
        public void SetCaption(string caption)
        {
            // Returns without effect when ActionControl is not an IControl, including a null
            // sender.
            if ((ActionControl as IControl) == null) return;

            (ActionControl as IControl).setCaption(caption);
        }

        /// <summary>
        /// 获取控件对象
        /// </summary>
        public IControl ControlCall
        {
            get { return ActionControl as IControl; }
        }

        protected bool IsSceneContextMenu()
        {
            // Walks up from the triggering control and returns true at the first IMenuStrip
            // ancestor whose ClickControl is a TxSceneControl; a menu strip with another
            // ClickControl does not stop the walk, and reaching the root gives false.
            IControl  parent =  ControlCall?.parentControl;

            while (parent != null)
            {
                if (parent is IMenuStrip item)
                {
                    if (item.ClickControl is TxSceneControl)
                        return true;
                }

                parent = parent.parentControl;
            }

            return false;
        }

        /// <summary>
        /// 获取控制命令属性
        /// </summary>
        /// <returns></returns>
        public ActionAttr GetAttribute()
        {
            // Reads ActionAttr from the concrete subclass; null when that class has none.
            ActionAttr attr = this.GetType().GetCustomAttribute<ActionAttr>();
            return attr;
        }

        /// <summary>
        /// 刷新状态
        /// </summary>
        public void RefreshStatus()
        {
            // Reapplies Visible, Check and Enable to every control bound to this Key through
            // RefreshControlStatus.
            var controls = VelviVio.Instance.GetControlByActionkey(this.Key);
            foreach (var control in controls)
            {
                VelviVio.Instance.RefreshControlStatus(control);
            }

        }

        /// <summary>
        /// 设置功能菜单及功能树是否可用
        /// </summary>
        /// <param name="flag"></param>
        public void SetRibbonTreeEnable(bool flag)
        {
            SetRibbonEnable(flag);
            SetTreeEnable(flag);
        }

        /// <summary>
        /// 设置功能菜单是否可用
        /// </summary>
        /// <param name="flag"></param>
        public void SetRibbonEnable(bool flag)
        {
            // The ribbon manager must implement IControl, or ctrl is null and setEnable throws.
            IControl ctrl = VelviVio.Instance.MainForm.RibbonManager as IControl;
            ctrl.setEnable(flag);
        }

        /// <summary>
        /// 设置功能树是否可用
        /// </summary>
        /// <param name="flag"></param>
        public void SetTreeEnable(bool flag)
        {
            IDockbar dockbar = VelviVio.Instance.MainForm.TreeDockPanel;
            // A missing tree dock panel is skipped without error.
            if (dockbar != null)
            {
                dockbar.IsEnabled = flag;
            }
        }
    }
}
