/*
 * A borderless DevExpress SimpleButton that fills the IControl role in a floating menu and draws
 * its image as a centered background. SetSize records a base size; hovering enlarges the button by
 * two pixels in each direction, and leaving restores the base size. A click raises BeforeClick and
 * then ItemMouseClick with the bound data object, while controlMouseClick raises ItemMouseClick
 * with the event args instead. The enabled state and the two image properties share
 * BackgroundImage, and setEnable picks the disabled or the normal image for it. Most IControl
 * members are plain stored properties, and the child-management methods do nothing here.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    public class _FloatMenuButton : SimpleButton, IControl
    {
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Default;

        /// <summary>
        /// These hold the base height and width from SetSize, and MouseLeave copies them back.
        /// SetSize is therefore expected to run before the button is hovered; until then both
        /// fields are still zero.
        /// </summary>
        private int rheight;
        private int rwidth;

        /// <summary>
        /// 点击前事件
        /// </summary>
        public event EventHandler BeforeClick;
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        public event EventHandler<MouseEventArgs> MouseMoveEvent;

        /// <summary>
        /// The click and hover handlers are wired once per instance. Center layout makes itemImage,
        /// which goes into BackgroundImage, draw unscaled in the middle of the button.
        /// </summary>
        public _FloatMenuButton()
        {
            Click += _ContextMenuButton_Click;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            this.MouseHover += _FloatMenuButton_MouseHover;
            this.MouseLeave += _FloatMenuButton_MouseLeave;
        }


        /// <summary>
        /// Sets the visible size and records it as the base that MouseLeave returns to.
        /// </summary>
        public void SetSize(int width, int height)
        {
            this.rheight = height;
            this.rwidth = width;

            this.Width = width;
            this.Height= height;
        }

        /// <summary>
        /// Every mouse move is passed on to MouseMoveEvent after the base class has handled it.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            MouseMoveEvent?.Invoke(this, e);
        }

        private void _FloatMenuButton_MouseLeave(object sender, EventArgs e)
        {
            this.Width = rwidth;
            this.Height = rheight;
        }

        /// <summary>
        /// The button grows from its current size, not from the base size. After SetSize(32, 32), a
        /// hover gives 34 by 34 and leaving returns to 32 by 32.
        /// </summary>
        private void _FloatMenuButton_MouseHover(object sender, EventArgs e)
        {
            this.Height = this.Height + 2;
            this.Width = this.Width + 2;
        }

        /// <summary>
        /// BeforeClick always runs first. ItemMouseClick then carries the bound data object as Data
        /// and keeps the original sender rather than this button.
        /// </summary>
        private void _ContextMenuButton_Click(object sender, EventArgs e)
        {
            if(BeforeClick !=null)
            {
                BeforeClick(this, EventArgs.Empty);
            }
            if (ItemMouseClick != null)
                ItemMouseClick(sender, new ControlClickArgs() { Control = this, Data = data });
        }

        /// <summary>
        /// tab页标识
        /// </summary>
        public string tabKey { get; set; }
        /// <summary>
        /// 控件标识
        /// </summary>
        public string controlKey
        {
            // The key has no storage of its own; it reads and writes the control's Name.
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }
        /// <summary>
        /// 控件调用的功能
        /// </summary>
        public string actionKey { get; set; }

        /// <summary>
        /// 会员身份
        /// </summary>
        public EnumVipType? VipType { get; set; }
        /// <summary>
        /// 付费提示内容
        /// </summary>
        public string VipMessage { get; set; }

        /// <summary>
        /// 启动参数
        /// </summary>
        public string args { get; set; }

        /// <summary>
        /// 快捷键
        /// </summary>
        public string shortcutKey { get; set; }
        /// <summary>
        /// 对应的操作元素，一般绑定在图层上
        /// </summary>
        public IElement Element { get; set; }
        /// <summary>
        /// 控件类型
        /// </summary>
        public ControlTypeEnum controlType
        {
            get { return ControlTypeEnum.SimpleButonItem; }
        }
        /// <summary>
        /// 控件绑定的对象
        /// </summary>
        public object data { get; set; }
        /// <summary>
        /// 控件名称
        /// </summary>
        public string itemCaption { get; set; }
        /// <summary>
        /// 选中状态
        /// </summary>
        public CheckState itemChecked { get; set; }
        /// <summary>
        /// 可见性
        /// </summary>
        public bool itemVisible
        {
            get { return this.Visible; }
            set { setVisible(value); }
        }
        /// <summary>
        /// 控件是否可用
        /// </summary>
        public bool itemEnable
        {
            get { return this.Enabled; }
            set { setEnable(value); }
        }
        /// <summary>
        /// 是否分组
        /// </summary>
        public bool itemBeginGroup { get; set; }
        /// <summary>
        /// 控件的提示信息
        /// </summary>
        public string tip
        {
            get { return this.ToolTip; }
            set { setTip(value); }
        }
        /// <summary>
        /// 控件宽度(仅对下拉按钮和将组件放在右下角适用)
        /// </summary>
        public int width { get; set; }
        /// <summary>
        /// 控件高度(仅对将组件放在右下角适用)
        /// </summary>
        public int height { get; set; }
        /// <summary>
        /// 子控件
        /// </summary>
        public IList<IControl> childControls { get; set; }
        /// <summary>
        /// 父级控件
        /// </summary>
        public IControl parentControl { get; set; }
        /// <summary>
        /// 主组件
        /// </summary>
        public IControl mainCtl { get; set; }
        public int index { get; set; }

        /// <summary>
        /// 正常鼠标状态下的图片
        /// </summary>
        private Image _itemImage;
        /// <summary>
        /// Setting the normal image replaces BackgroundImage at once, even while the button is
        /// disabled. setEnable later swaps between this image and itemEnableImage.
        /// </summary>
        public Image itemImage 
        {
            get { return _itemImage; }
            set 
            {
                this.BackgroundImage = value;
                _itemImage = value;
            }
        }
        /// <summary>
        /// 不可用状态下的图片
        /// </summary>
        public Image itemEnableImage { get; set; }
        /// <summary>
        /// 付费弹窗埋点编码
        /// </summary>
        public string BuyVipBuriedCode { get; set; }
        /// <summary>
        /// 鼠标事件
        /// </summary>
        public event EventHandler<ControlClickArgs> ItemMouseClick;
        /// <summary>
        /// 鼠标点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void controlMouseClick(object sender, EventArgs e)
        {
            // Unlike the Click path, this passes the EventArgs e as Data rather than the bound
            // data object, and it does not raise BeforeClick.
            if (ItemMouseClick != null)
                ItemMouseClick(sender, new ControlClickArgs() { Control = this, Data = e });
        }
        /// <summary>
        /// 添加子项
        /// </summary>
        /// <param name="control"></param>
        public void addChildItem(IControl control)
        {
          
        }
        /// <summary>
        /// 删除子项
        /// </summary>
        /// <param name="control"></param>
        public void removeChildItem(IControl control)
        {
        }
        /// <summary>
        /// 删除所有子项
        /// </summary>
        public void removeChildItemAll()
        {
        }

        /// <summary>
        /// Removal is delegated to the parent's removeChildItem; without a parent nothing happens.
        /// </summary>
        public void removeItem()
        {
            if (this.parentControl != null)
                this.parentControl.removeChildItem(this);
        }
        /// <summary>
        /// 设置控件名称
        /// </summary>
        /// <param name="caption"></param>
        public void setCaption(string caption)
        {

        }
        /// <summary>
        /// 可用性状态
        /// </summary>
        /// <param name="flag"></param>
        public void setEnable(bool flag)
        {
            // With flag false the button shows itemEnableImage, which leaves no image when that
            // property is null. With true it restores the last value given to itemImage.
            this.Enabled = flag;
            if (!flag)
            {
                this.BackgroundImage =  this.itemEnableImage;
            }
            else
            {
                this.BackgroundImage = this._itemImage;
            }
        }

        /// <summary>
        /// 控件的提示信息
        /// </summary>
        /// <param name="tip"></param>
        public void setTip(string tip)
        {
            this.ToolTip = tip;
        }
        /// <summary>
        /// 可见状态
        /// </summary>
        /// <param name="flag"></param>
        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }


        /// <summary>
        /// 根据条件刷新控件状态
        /// </summary>
        public void refreshStatus()
        {
            // Status rules are applied by RefreshControlStatus on the shared VelviVio.Instance,
            // which receives this button.
            VelviVio.Instance.RefreshControlStatus(this);
        }
        /// <summary>
        /// 将该控件复制另外一个控件并返回
        /// </summary>
        /// <returns></returns>
        public IControl CloneControl()
        {
            // The copy shares the same data, image, parent and main-control references and the
            // ItemMouseClick handler list, so clicking the clone reaches the original subscribers.
            // BeforeClick, MouseMoveEvent, Element, VipType, VipMessage, BuyVipBuriedCode and
            // childControls stay at their defaults, and SetSize is not repeated on the clone.
            _FloatMenuButton btn = new _FloatMenuButton()
            {
                tabKey = this.tabKey,
                actionKey = this.actionKey,
                args = this.args,
                controlKey = this.controlKey,
                shortcutKey = this.shortcutKey,
                data = this.data,
                itemCaption = this.itemCaption,
                itemChecked = this.itemChecked,
                itemLocation = this.itemLocation,
                itemVisible = this.itemVisible,
                itemEnable = this.itemEnable,
                itemBeginGroup = this.itemBeginGroup,
                tip = this.tip,
                width = this.width,
                height = this.height,
                mainCtl = this.mainCtl,
                parentControl = this.parentControl,
                index = this.index,
                itemImage = this.itemImage,
                itemEnableImage = this.itemEnableImage,
                ItemMouseClick = this.ItemMouseClick
            };
            btn.BackgroundImageLayout= ImageLayout.Center;
            return btn;
        }
        /// <summary>
        /// 快捷键触发行为
        /// </summary>
        public void OnShortcutKeyPress()
        { }
    }
}
