using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Controls.Entity.Control.Ribbon
{
    /// <summary>
    /// User control hosted in a ribbon drop-down popup. Subclasses override the ControlBeforePopup,
    /// ControlPopup and ControlCloseUp hooks to react to the popup.
    /// </summary>
    public class _RibbonDropDownCustom : XtraUserControl, IControl
    {
        private System.ComponentModel.IContainer components = null;

        public _RibbonDropDownCustom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 绑定的Key，也表示Control.Name
        /// </summary>
        public string controlKey
        {
            get { return Name; }
            set { Name = value; }
        }
        /// <summary>
        /// 匹配的动态事件唯一标识
        /// </summary>
        public string actionKey { get; set; }
        /// <summary>
        /// 会员类型
        /// </summary>
        public EnumVipType? VipType { get; set; }
        /// <summary>
        /// 非VIP提示信息（强VIP判定时有效）
        /// </summary>
        public string VipMessage { get; set; }
        /// <summary>
        /// 携带的参数
        /// </summary>
        public string args { get; set; }
        /// <summary>
        /// 快捷键
        /// </summary>
        public string shortcutKey { get; set; }
        /// <summary>
        /// 菜单组件类型
        /// </summary>
        public ControlTypeEnum controlType
        {
            get
            {
                return ControlTypeEnum.XtraDropDownCustom;
            }
        }
        /// <summary>
        /// 绑定的数据
        /// </summary>
        public object data { get; set; }
        /// <summary>
        /// 关联控件
        /// </summary>
        public IElement Element { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string itemCaption { get; set; }
        /// <summary>
        /// 图标
        /// </summary>
        public System.Drawing.Image itemImage { get; set; }
        /// <summary>
        /// 选择
        /// </summary>
        public CheckState itemChecked { get; set; }
        /// <summary>
        /// 可见性
        /// </summary>
        public bool itemVisible { get; set; }
        /// <summary>
        /// 可用性
        /// </summary>
        public bool itemEnable
        {
            get
            {
                // Enabled state is the real control's state, set through setEnable.
                return base.Enabled;
            }
            set { setEnable(value); }
        }
        /// <summary>
        /// 是否分组
        /// </summary>
        public bool itemBeginGroup { get; set; }
        /// <summary>
        /// tip提示
        /// </summary>
        public string tip { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public int width
        {
            get
            {
                // width and height read and write the control's real size, unlike the ribbon
                // items, where they are plain values.
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }
        /// <summary>
        /// 高度
        /// </summary>
        public int height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }
        /// <summary>
        /// 栏位置设置
        /// </summary>
        public BarItemLocation itemLocation { get; set; }
        /// <summary>
        /// 所属的根结点控件
        /// </summary>
        public IControl mainCtl { get; set; }
        /// <summary>
        /// 父级结点控件
        /// </summary>
        public IControl parentControl { get; set; }

        /// <summary>   
        /// 子结点
        /// </summary>
        public IList<IControl> childControls { get; set; }
        /// <summary>
        /// 索引
        /// </summary>
        public int index { get; set; }
        /// <summary>
        /// 所属标签页
        /// </summary>
        public string tabKey { get; set; }

        /// <summary>
        /// 查看VIP容模块埋点唯一码
        /// </summary>
        public string BuyVipBuriedCode { get; set; }

        public PopupControlContainer PopupControlContainer { get; set; }

        public event System.EventHandler<ControlClickArgs> ItemMouseClick;

        /// <summary>
        /// 添加控件
        /// </summary>
        /// <param name="control"></param>
        public void addChildItem(IControl control)
        {

        }
        /// <summary>
        /// 克隆控件
        /// </summary>
        /// <returns></returns>
        public IControl CloneControl()
        {
            // Always returns null, so callers must cope with no clone.
            return null;
        }
        /// <summary>
        /// 控件点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void controlMouseClick(object sender, System.EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs()
            {
                Control = this,
                Data = e
            });
        }
        /// <summary>
        /// 动态处理快捷键
        /// </summary>
        public void OnShortcutKeyPress()
        {
            // A shortcut raises the same event as a click, with EventArgs.Empty as Data.
            controlMouseClick(this, System.EventArgs.Empty);
        }
        /// <summary>
        /// 刷新状态
        /// </summary>
        public void refreshStatus()
        {
            // Status refresh is left to the application, with this control as the target.
            VelviVio.Instance.RefreshControlStatus(this);
        }
        /// <summary>
        /// 删除子级控件
        /// </summary>
        /// <param name="control"></param>
        public void removeChildItem(IControl control)
        {

        }
        /// <summary>
        /// 删除所有子级控件
        /// </summary>
        public void removeChildItemAll()
        {

        }
        /// <summary>
        /// 删除自己
        /// </summary>
        public void removeItem()
        {
            // A no-op without a parent. The parent does the actual removal.
            if (parentControl != null)
                parentControl.removeChildItem(this);
        }
        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="caption"></param>
        public void setCaption(string caption)
        {

        }
        /// <summary>
        /// 设置可用性
        /// </summary>
        /// <param name="flag"></param>
        public void setEnable(bool flag)
        {
            // setEnable is the only path that changes the real Enabled state; itemEnable routes
            // through it.
            base.Enabled = flag;
        }
        /// <summary>
        /// 设置tip
        /// </summary>
        /// <param name="_tip"></param>
        public void setTip(string _tip)
        {
            tip = _tip;
        }
        /// <summary>
        /// 设置可见性
        /// </summary>
        /// <param name="flag"></param>
        public void setVisible(bool flag)
        {
            // This changes real visibility. itemVisible is a separate stored value and does not
            // follow it.
            base.Visible = flag;
        }

        /// <summary>
        /// 初始化Popup事件
        /// </summary>
        public virtual void InitPopup()
        {
            // PopupControlContainer must be assigned before this call, or it throws. Each call
            // attaches the three handlers again, so calling twice fires every hook twice.
            PopupControlContainer.BeforePopup += PopupControlContainer_BeforePopup;
            PopupControlContainer.Popup += PopupControlContainer_Popup;
            PopupControlContainer.CloseUp += PopupControlContainer_CloseUp;
        }

        private void PopupControlContainer_CloseUp(object sender, System.EventArgs e)
        {
            ControlCloseUp(sender, e);
        }

        private void PopupControlContainer_Popup(object sender, System.EventArgs e)
        {
            ControlPopup(sender, e);
        }

        private void PopupControlContainer_BeforePopup(object sender, CancelEventArgs e)
        {
            // Cancelling e in the ControlBeforePopup override stops the popup from opening.
            ControlBeforePopup(sender, e);
        }

        /// <summary>
        /// 重写组件打开前的响应方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ControlBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// 重写组件关闭响应方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ControlCloseUp(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// 重写组件打开后的响应方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ControlPopup(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// 隐藏Popup
        /// </summary>
        public void HidePopup()
        {
            // Requires PopupControlContainer to be assigned. The popup is shared with whatever
            // item hosts it.
            PopupControlContainer.HidePopup();
        }

        /// <summary>
        /// 显示Popup
        /// </summary>
        /// <param name="p"></param>
        public void ShowPopup(System.Drawing.Point p)
        {
            // Requires PopupControlContainer to be assigned. The point is passed through
            // unchanged.
            PopupControlContainer.ShowPopup(p);
        }


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components. The base control is disposed in every
            // case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
