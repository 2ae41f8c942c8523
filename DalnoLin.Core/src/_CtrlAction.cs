using System.Reflection;
using System.Windows.Forms;

namespace DalnoLin.Core
{
    /// <summary>
    /// This is the base for commands. Key is the registry key, and overrides of Check, Enable and
    /// Visible drive the control state set by the application. Program G's twin is
    /// GarneVex.Core._CtrlAction.
    /// </summary>
    public abstract class _CtrlAction : ICtrlAction
    {
        public string Key { get; set; }

        /// <summary>
        /// 执行主方法
        /// </summary>
        /// <param name="data">参数信息</param>
        public abstract void Run(params object[] data);

        /// <summary>
        /// 获取/设置对应的控件
        /// </summary>
        public object ActionControl { get; set; }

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
        public virtual object RunAction(object obj)
        {
            // This is the entry point used by RunAction. By default it returns null.
            return null;
        }

        /// <summary>
        /// 获取地球对象
        /// </summary>
        public SceneControl Globe
        {
            // These accessors read the singleton each time, so they reflect the current main form.
            // They throw if MainForm is not set.
            get { return GarneVex.Instance.MainForm.GlobeControl; }
        }

        /// <summary>
        /// 获取界面主窗口
        /// </summary>
        public IFormMain Main
        {
            get { return GarneVex.Instance.MainForm; }
        }

        /// <summary>
        /// 获取树对象
        /// </summary>
        public ITreeList TreeView
        {
            get { return GarneVex.Instance.MainForm.TreeView; }
        }

        /// <summary>
        /// 获取控件对象
        /// </summary>
        public IControl ControlCall
        {
            get { return ActionControl as IControl; }
        }

        /// <summary>
        /// 获取控制命令属性
        /// </summary>
        /// <returns></returns>
        public ActionAttr GetAttribute()
        {
            ActionAttr attr = this.GetType().GetCustomAttribute<ActionAttr>();
            return attr;
        }

        /// <summary>
        /// 刷新状态
        /// </summary>
        public void RefreshStatus()
        {
            // The lookup returns an empty list, not null, when no control uses this key.
            var controls = GarneVex.Instance.GetControlByActionkey(this.Key);
            foreach (var control in controls)
            {
                GarneVex.Instance.RefreshControlStatus(control);
            }
        }
    }
}
