using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Controls.FormBase
{
    /// <summary>
    /// 插件界面基类
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.UserControl))]
    public partial class BaseUserCtl : DevExpress.XtraEditors.XtraUserControl, IControl, IUserControl
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public BaseUserCtl()
        {
            InitializeComponent();
        }

        #region 对外字段和属性
        /// <summary>
        /// Main and TreeView are read from the application singleton on every access, so the main
        /// form must already be set before these are used.
        /// </summary>
        public IFormMain Main
        {
            get { return VelviVio.Instance.MainForm; }
        }
        public ITxTree TreeView
        {
            get { return VelviVio.Instance.MainForm.TreeView; }
        }
        /// <summary>
        /// 标识
        /// </summary>
        public string controlKey
        {
            get;
            set;
        }

        /// <summary>
        /// 操作标识
        /// </summary>
        public string actionKey
        {
            get;
            set;
        }

        /// <summary>
        /// 指定需要vip的类型
        /// </summary>
        public EnumVipType? VipType
        {
            get;
            set;
        }

        /// <summary>
        /// 开通VIP提示信息
        /// </summary>
        public string VipMessage
        {
            get;
            set;
        }

        /// <summary>
        /// 类型
        /// </summary>
        public ControlTypeEnum controlType
        {
            get;
            set;
        }

        /// <summary>
        /// 数据
        /// </summary>
        public object data
        {
            get;
            set;
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string itemCaption
        {
            get;
            set;
        }

        /// <summary>
        /// 图标
        /// </summary>
        public Image itemImage
        {
            get;
            set;
        }

        /// <summary>
        /// 选中状态
        /// </summary>
        public CheckState itemChecked
        {
            get;
            set;
        }

        /// <summary>
        /// 可见性
        /// </summary>
        public bool itemVisible
        {
            // The setter goes through the virtual setVisible, so a subclass override also runs
            // when hosts assign itemVisible.
            get { return Visible; }
            set { setVisible(value); }
        }

        /// <summary>
        /// 可用性
        /// </summary>
        public bool itemEnable
        {
            // The setter goes through the virtual setEnable, so a subclass override also runs when
            // hosts assign itemEnable.
            get { return this.Enabled; }
            set { setEnable(value); }
        }

        /// <summary>
        /// 是否设置分割
        /// </summary>
        public bool itemBeginGroup
        {
            get;
            set;
        }

        /// <summary>
        /// 指定悬浮提示文本
        /// </summary>
        public string tip
        {
            get;
            set;
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public int width
        {
            get;
            set;
        }

        /// <summary>
        /// 高度
        /// </summary>
        public int height
        {
            get;
            set;
        }

        /// <summary>
        /// 当前动作对象所属插件控件
        /// </summary>
        public IControl mainCtl
        {
            get;
            set;
        }

        /// <summary>
        /// 父控件
        /// </summary>
        public IControl parentControl
        {
            get;
            set;
        }

        /// <summary>
        /// 子控件集合
        /// </summary>
        public IList<IControl> childControls
        {
            get;
            set;
        }

        /// <summary>
        /// 组件顺序
        /// </summary>
        public int index
        {
            get;
            set;
        }

        /// <summary>
        /// 指定运行快捷键
        /// </summary>
        public string shortcutKey
        {
            get;
            set;
        }

        /// <summary>
        /// 停靠项标识
        /// </summary>
        public string tabKey
        {
            get;
            set;
        }

        /// <summary>
        /// 参数
        /// </summary>
        public string args
        {
            get;
            set;
        }

        /// <summary>
        /// 空间数据
        /// </summary>
        public IElement Element
        {
            get;
            set;
        }

        /// <summary>
        /// Plain storage. This class never reads it.
        /// </summary>
        public string BuyVipBuriedCode
        {
            get;
            set;
        }

        /// <summary>
        /// RibbonBar上控件位置
        /// </summary>
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Other;
        #endregion

        /// <summary>
        /// 控件鼠标单击运行事件
        /// </summary>
        public event EventHandler<ControlClickArgs> ItemMouseClick;
        /// <summary>
        /// 添加子项
        /// </summary>
        /// <param name="control">组件</param>
        public virtual void addChildItem(IControl control)
        {

        }
        #region 对外方法
        /// <summary>
        /// 响应鼠标点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void controlMouseClick(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 控件状态更新
        /// </summary>
        public virtual void refreshStatus()
        {

        }
        /// <summary>
        /// 克隆组件
        /// </summary>
        /// <returns>克隆组件</returns>
        public IControl CloneControl()
        {
            // Always returns null, so callers cannot rely on cloning a panel.
            return null;
        }
        /// <summary>
        /// 移除子项
        /// </summary>
        /// <param name="control">组件</param>
        public virtual void removeChildItem(IControl control)
        {
            // Only items that are WinForms controls are removed. Any other IControl is left in
            // childControls and nothing happens.
            if (control is System.Windows.Forms.Control)
            {
                // childControls may be null, because no constructor here sets it.
                childControls?.Remove(control);
                Controls?.Remove((System.Windows.Forms.Control)control);
            }
        }
        /// <summary>
        /// 移除所有子项
        /// </summary>
        public virtual void removeChildItemAll()
        {
            // Clears both the logical child list and the WinForms control collection, so the two
            // stay in step.
            childControls?.Clear();
            Controls?.Clear();
        }
        /// <summary>
        /// 移除
        /// </summary>
        public virtual void removeItem()
        {
            // No parent means this does nothing. Otherwise the parent decides how this panel is
            // detached.
            parentControl?.removeChildItem(this as IControl);
        }
        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="caption">标题</param>
        public virtual void setCaption(string caption)
        {
        }
        /// <summary>
        /// 设置可用性
        /// </summary>
        /// <param name="flag">true可以false不可用</param>
        public virtual void setEnable(bool flag)
        {
            Enabled = flag;
        }
        /// <summary>
        /// 设置提示文本
        /// </summary>
        /// <param name="tip">提示文本</param>
        public virtual void setTip(string tip)
        {
        }
        /// <summary>
        /// 设置可见性
        /// </summary>
        /// <param name="flag">true可见false不可见</param>
        public virtual void setVisible(bool flag)
        {
            Visible = flag;
        }
        #endregion

        #region ICommand接口（命令动作）
        /// <summary>
        /// 应用
        /// </summary>
        public virtual void Apply()
        {
        }

        /// <summary>
        /// 取消
        /// </summary>
        public virtual void Cancel()
        {
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual void Save()
        {

        }

        /// <summary>
        /// Both arguments are ignored. This never calls the virtual hooks.
        /// </summary>
        public void CustomAction(string actionKey, object data)
        {
            return;
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        public void OnShortcutKeyPress()
        {
        }
        #endregion
    }
}
