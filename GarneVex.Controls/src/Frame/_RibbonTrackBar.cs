using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using DevExpress.XtraBars;

namespace GarneVex.Frame
{

    /// <summary>
    /// Ribbon滑块
    /// </summary>
	public class _RibbonTrackBar : RepositoryItemTrackBar, IControl
    {

        /// <summary>
        /// Track bar slider placed on the ribbon through a BarEditItem wrapper; its value runs from
        /// 0 to 100 unless changed.
        /// </summary>
        public _RibbonTrackBar()
        {
            this.TickStyle = TickStyle.TopLeft;
            this.AutoSizeMode = DevExpress.XtraEditors.Repository.TrackBarAutoSizeMode.Vertical;
            this.AllowFocused = false;
            // Maximum is set to 100 and Minimum is left at its default.
            this.Maximum = 100;
            if (this.OwnerEdit != null)
                this.OwnerEdit.EditValue = 0;
        }
        /// <summary>
        /// The control key is the repository item's Name, so setting one changes the other.
        /// </summary>
        public string controlKey { get { return this.Name; } set { this.Name = value; } }
        public string actionKey { get; set; }
        /// <summary>
        /// VIP限制类型
        /// </summary>
        public EnumVipType? VipType { get; set; }
        /// <summary>
        /// VIP限制提示
        /// </summary>
        public string VipMessage { get; set; }
        public string args { get; set; }
        public string shortcutKey { get; set; }
        /// <summary>
        /// 控件信息
        /// </summary>
        public IElement Element { get; set; }
        /// <summary>
        /// Reported as Bar type, and handled as a RepositoryItem when added to a toolbar.
        /// </summary>
        public ControlTypeEnum controlType { get { return ControlTypeEnum.Bar; } }
        public object data { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string itemCaption { get; set; }
        /// <summary>
        /// 小图标
        /// </summary>
        public Image itemImage { get; set; }
        /// <summary>
        /// 复选状态
        /// </summary>
        public CheckState itemChecked { get; set; }
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool itemVisible { get; set; }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool itemEnable { get; set; }
        /// <summary>
        /// 是否分割
        /// </summary>
        public bool itemBeginGroup { get; set; }
        /// <summary>
        /// 描述文本
        /// </summary>
        public string tip { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public BarItemLocation itemLocation { get; set; }
        /// <summary>
        /// 主控件
        /// </summary>
        public IControl mainCtl { get; set; }
        /// <summary>
        /// 父控件
        /// </summary>
        public IControl parentControl { get; set; }
        /// <summary>
        /// 子控件
        /// </summary>
        public IList<IControl> childControls { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int index { get; set; }
        /// <summary>
        /// 单击事件
        /// </summary>
        public event EventHandler<ControlClickArgs> ItemMouseClick;
        /// <summary>
        /// 页面键值
        /// </summary>
        public string tabKey { get; set; }
        /// <summary>
        /// 父级BarEditItem
        /// </summary>
        public BarEditItem OwnerBarEditItem { get; set; }
        /// <summary>
        /// 购买VIP埋点配置代码
        /// </summary>
        public string BuyVipBuriedCode { get; set; }
        /// <summary>
        /// 添加子项
        /// </summary>
        /// <param name="control"></param>
        public void addChildItem(IControl control)
        {

        }
        /// <summary>
        /// 单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void controlMouseClick(object sender, EventArgs e)
        {
            // The sender is the wrapping BarEditItem when the call comes from a value change.
            BarEditItem barEdit = sender as BarEditItem;
            // The first caller's BarEditItem is kept as owner if the toolbar did not set one.
            if (OwnerBarEditItem == null)
            {
                OwnerBarEditItem = barEdit;
            }
            if (ItemMouseClick != null)
            {
                // The slider's current value goes out as Data; a sender that is not a BarEditItem
                // makes barEdit null and this read throws.
                ItemMouseClick(sender, new ControlClickArgs { Control = this, Data = barEdit.EditValue });
            }
        }
        /// <summary>
        /// 刷新状态
        /// </summary>
        public void refreshStatus()
        {

        }
        /// <summary>
        /// 移除子项
        /// </summary>
        /// <param name="control"></param>
        public void removeChildItem(IControl control)
        {

        }
        /// <summary>
        /// 移除所有子项
        /// </summary>
        public void removeChildItemAll()
        {

        }
        /// <summary>
        /// 移除
        /// </summary>
        public void removeItem()
        {

        }
        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="caption"></param>
        public void setCaption(string caption)
        {

        }
        /// <summary>
        /// 设置可用
        /// </summary>
        /// <param name="flag"></param>
        public void setEnable(bool flag)
        {

        }
        /// <summary>
        /// 设置描述
        /// </summary>
        /// <param name="tip"></param>
        public void setTip(string tip)
        {

        }
        /// <summary>
        /// 设置可见
        /// </summary>
        /// <param name="flag"></param>
        public void setVisible(bool flag)
        {

        }

        public IControl CloneControl()
        {
            return null;
        }

        public void OnShortcutKeyPress()
        {

        }
    }
}
