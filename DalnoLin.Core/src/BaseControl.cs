namespace DalnoLin.Core
{
    /// <summary>
    /// 自定义控件基类，实现IControl接口，提供
    /// ① 设置文本：setCaption、setTip
    /// ② 设置使能状态：setEnable
    /// ③ 设置可见性：setVisible
    /// ④ 添加/移除子项：addChildItem/removeChildItem/removeChildItemAll/removeItem
    /// ⑤ 刷新控件状态：refreshStatus
    /// ⑥ 复制克隆自身控件：CloneControl
    /// ⑦ 快捷键触发：OnShortcutKeyPress
    /// </summary>
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>
    /// 自定义控件基类，实现IControl接口
    /// </summary>
    public class BaseControl : IControl
    {
        #region IControl全部属性定义
        /// <summary>
        /// 控件的唯一Key值
        /// </summary>
        public string controlKey { get; set; }

        /// <summary>
        /// 注册Button的Click事件函数的Key
        /// </summary>
        public string actionKey { get; set; }

        /// <summary>
        /// 控件类型
        /// </summary>
        public virtual ControlTypeEnum controlType { get; }

        /// <summary>
        /// 将各类型数据绑定给控件，方便控件取到值
        /// </summary>
        public object data { get; set; }

        /// <summary>
        /// 显示的文本
        /// </summary>
        public virtual string itemCaption { get; set; }

        /// <summary>
        /// 复选框是否选中
        /// </summary>
        public virtual CheckState itemChecked { get; set; }

        /// <summary>
        /// 可见性
        /// </summary>
        public virtual bool itemVisible { get; set; }

        /// <summary>
        /// 使能性
        /// </summary>
        public bool itemEnable { get; set; }

        /// <summary>
        /// 是否属于组的第一个，是否要绘制分割线
        /// </summary>
        public bool itemBeginGroup { get; set; }

        /// <summary>
        /// 提示
        /// </summary>
        public string tip { get; set; }

        /// <summary>
        /// Barbutton宽度
        /// </summary>
        public int width { get; set; }

        /// <summary>
        /// Barbutton高度
        /// </summary>
        public int height { get; set; }

        /// <summary>
        /// 主控件
        /// </summary>
        public IControl mainCtl { get; set; }

        /// <summary>
        /// 父级按钮控件
        /// </summary>
        public IControl parentControl { get; set; }

        /// <summary>
        /// 子级按钮控件
        /// </summary>
        public IList<IControl> childControls { get; set; }

        /// <summary>
        /// 在子级列表中的索引
        /// </summary>
        public virtual int index { get; set; }

        /// <summary>
        /// 按钮的图片
        /// </summary>
        public virtual Image itemImage { get; set; }

        /// <summary>
        /// 左键单击事件
        /// </summary>
        public virtual event EventHandler<ControlClickArgs> ItemMouseClick;

        /// <summary>
        /// 按钮快捷键
        /// </summary>
        public string shortcutKey { get; set; }

        /// <summary>
        /// 按钮所在分组的快捷键
        /// </summary>
        public string tabKey { get; set; }

        /// <summary>
        /// 注册到事件action.Key列表里
        /// </summary>
        public string args { get; set; }

        /// <summary>
        /// Defaults to BarItemLocation.Default, so a control placed without an explicit location
        /// still has a defined value.
        /// </summary>
        public DalnoLin.Core.BarItemLocation itemLocation { get; set; } = BarItemLocation.Default;

        public IElement Element { get; set; }
        #endregion


        /// <summary>
        /// 添加子control
        /// </summary>
        /// <param name="control">子control</param>
        public virtual void addChildItem(IControl control)
        {
            // The child list is created on the first add, so childControls stays null for a
            // control that never had children; the other members here check for that null.
            if (this.childControls == null)
            {
                this.childControls = new List<IControl>();
            }

            this.childControls.Add(control);

            // Links the child back to this control and copies mainCtl at add time, so a later
            // change to this control's mainCtl does not reach children added earlier. The control
            // must not be null, and adding the same control twice puts it in the list twice.
            control.parentControl = this;
            control.mainCtl = this.mainCtl;
        }

        public void controlMouseClick(object sender, EventArgs e)
        {
            // Handlers get the original sender, this control as Control and the raw EventArgs as
            // Data; nothing is raised when no handler is attached.
            ItemMouseClick?.Invoke(sender, new ControlClickArgs() { Control = this, Data = e });
        }

        /// <summary>
        /// 移除子control
        /// </summary>
        /// <param name="control">子control</param>
        public virtual void removeChildItem(IControl control)
        {
            // A null control is ignored. The removed child keeps its parentControl and mainCtl
            // references.
            if (control != null)
            {
                this.childControls?.Remove(control);
            }
        }

        /// <summary>
        /// 子control全部移除
        /// </summary>
        public virtual void removeChildItemAll()
        {
            // Children keep their parentControl references after the list is cleared.
            this.childControls?.Clear();
        }

        /// <summary>
        /// 当前部件从父节点上移除
        /// </summary>
        public virtual void removeItem()
        {
            // Does nothing for a control that has no parent.
            this.parentControl?.removeChildItem(this);
        }

        /// <summary>
        /// 设置按钮显示的文本
        /// </summary>
        /// <param name="caption">按钮显示的文本</param>
        public virtual void setCaption(string caption)
        {
        }

        /// <summary>
        /// 设置界面显示可用/不可用状态
        /// </summary>
        public virtual void setEnable(bool flag)
        {
        }

        /// <summary>
        /// 设置控件鼠标浮动到上面时的提示
        /// </summary>
        /// <param name="tip"></param>
        public virtual void setTip(string tip)
        {
        }

        /// <summary>
        /// 设置控件是否可见
        /// </summary>
        /// <param name="flag"></param>
        public virtual void setVisible(bool flag)
        {
            // The flag is pushed down through the whole subtree, so hiding a control also
            // overwrites each descendant's own itemVisible.
            this.itemVisible = flag;
            if (this.childControls == null)
                return;
            foreach (IControl control in this.childControls)
                control.setVisible(flag);
        }

        /// <summary>
        /// 刷新控件状态
        /// </summary>
        public void refreshStatus()
        {

        }

        /// <summary>
        /// 复制克隆控件
        /// </summary>
        /// <returns></returns>
        public IControl CloneControl()
        {
            return null;
        }

        /// <summary>
        /// 快捷键响应方法
        /// 通过实现这个方法来接收应用程序生命周期中快捷键事件
        /// </summary>
        public void OnShortcutKeyPress()
        {
        }
    }
}
