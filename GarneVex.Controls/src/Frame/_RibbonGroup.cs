/*
 * Wraps a DevExpress ribbon page group so it can be driven through the IRibbon and IControl
 * interfaces. Interface properties either map onto the group's own members (Text, Enabled,
 * Visible, Name, Glyph, and a tooltip item inside SuperTip) or are stored as plain values. Child
 * controls are kept in two parallel lists, childControls and the group's ItemLinks. Every add,
 * insert and remove touches both lists at the same position, so positions in one match positions
 * in the other. Caption-button clicks and controlMouseClick both surface through the
 * ItemMouseClick event, with this group as the Control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    public class _RibbonGroup : RibbonPageGroup, IRibbon, IControl
    {
        /// <summary>
        /// Single tooltip line held inside SuperTip; the tip property reads and writes its Text, so
        /// this item must exist before tip is used.
        /// </summary>
        private ToolTipItem toolTipItem;

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Ribbon;

        public _RibbonGroup()
        {
            // Keeps any SuperTip the base already has and creates one only when none exists, then
            // adds this group's tooltip item to it.
            if (SuperTip == null)
            {
                SuperTip = new SuperToolTip();
            }
            toolTipItem = new ToolTipItem();
            toolTipItem.Text = tip;
            SuperTip.Items.Add(toolTipItem);
            // Caption-button clicks are forwarded as ItemMouseClick, with the ribbon's group event
            // args as Data.
            CaptionButtonClick += new RibbonPageGroupEventHandler(this._RibbonGroup_CaptionButtonClick);

            AllowTextClipping = false;
            // The caption button is hidden, so the handler above only runs once something sets
            // ShowCaptionButton to true.
            ShowCaptionButton = false;
        }

        private void _RibbonGroup_CaptionButtonClick(object sender, RibbonPageGroupEventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs() { Control = this, Data = e });
        }

        #region Action接口实现

        /// <summary>
        /// 选项卡名字
        /// </summary>
        public string tabKey { get; set; }

        public IElement Element { get; set; }

        /// <summary>
        /// 是否有选中状态
        /// </summary>
        public bool checkStyle { get; set; }

        /// <summary>
        /// 选中状态
        /// </summary>
        public CheckState itemChecked { get; set; }

        /// <summary>
        /// 是否开启
        /// </summary>
        public bool itemEnable
        {
            get { return Enabled; }
            set { this.setEnable(value); }
        }

        /// <summary>
        /// 是否分隔符
        /// </summary>
        public bool itemBeginGroup { get; set; }

        /// <summary>
        /// 父菜单
        /// </summary>
        public IControl parentControl { get; set; }

        /// <summary>
        /// 子菜单项
        /// </summary>
        public IList<IControl> childControls { get; set; }

        /// <summary>
        /// 控件关联对象
        /// </summary>
        public object data { get; set; }

        public bool itemVisible
        {
            get { return Visible; }
            set { this.setVisible(value); }
        }

        public IControl mainCtl { get; set; }

        /// <summary>
        /// The control key and the component Name are one value: writing either changes both.
        /// </summary>
        public string controlKey
        {
            get { return Name; }
            set { Name = value; }
        }

        public string actionKey { get; set; }

        public EnumVipType? VipType { get; set; }

        public string VipMessage { get; set; }

        public string args { get; set; }

        public string shortcutKey { get; set; }

        public ControlTypeEnum controlType
        {
            get { return ControlTypeEnum.ITEM_GROUP; }
        }

        public Color CheckedColor { get; set; }

        public string tip
        {
            get { return toolTipItem.Text; }

            // Writes straight into the tooltip item created in the constructor.
            set { toolTipItem.Text = value; }
        }

        public string itemCaption
        {
            get { return Text; }

            set { this.setCaption(value); }
        }

        public int index { get; set; }

        public Image itemImage
        {
            get { return Glyph; }

            set { Glyph = value; }
        }

        /// <summary>
        /// Only stored; unlike itemImage, it is not applied to the group's Glyph.
        /// </summary>
        public Image itemLargeImage { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        public RibbonStyles itemRibbonStyle { get; set; }

        public string BuyVipBuriedCode { get; set; }

        #endregion

        #region 事件

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        #endregion

        #region 事件

        /// <summary>
        /// Called by outside click handlers; wraps the incoming args in ControlClickArgs with this
        /// group as the Control.
        /// </summary>
        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs() { Control = this, Data = e });
        }

        #endregion

        #region Action对象操作实现


        /// <summary>
        /// 根据索引值插入按钮
        /// </summary>
        /// <param name="control"></param>
        public void InsertChildByIndex(IControl control)
        {
            // With no children yet there is nothing to order against, so the control is appended;
            // addChildItem also creates the list if needed.
            if ((this.childControls == null || this.childControls.Count == 0))
            {
                this.addChildItem(control);
                return;
            }
            else
            {
                control.parentControl = this;

                control.mainCtl = this.mainCtl;
                // Finds the child with the largest index below the new control's index. Example:
                // children with index 1, 3 and 5 and a new control with index 4 give start = the
                // index-3 child at list position 1, so the new control goes to position 2. Equal
                // indexes are placed before the existing ones, and ascending order is kept only if
                // childControls is already sorted by index.
                var start = this.childControls.Where(o => o.index < control.index)?.OrderBy(o => o.index)?.LastOrDefault();
                if (start != null)
                {
                    var index = this.childControls.IndexOf(start);
                    // The control is added to childControls and ItemLinks at the same position.
                    this.childControls.Insert(index + 1, control);
                    // ItemLinks positions must match childControls positions for this insert to
                    // land in the right place; the cast throws InvalidCastException if the control
                    // is not a BarItem.
                    this.ItemLinks.Insert(index + 1, (BarItem)control);
                }
                else
                {
                    // No child has a smaller index, so the control becomes the first child in both
                    // lists.
                    this.childControls.Insert(0, control);
                    this.ItemLinks.Insert(0, (BarItem)control);
                }
            }
        }

        /// <summary>
        /// Appends the control to both lists and sets its parent and main control; the list is
        /// created on first use.
        /// </summary>
        public void addChildItem(IControl control)
        {
            if (this.childControls == null)
                this.childControls = new List<IControl>();
            this.childControls.Add(control);
            control.parentControl = this;

            control.mainCtl = this.mainCtl;
            this.ItemLinks.Add((BarItem)control);
        }

        public void removeChildItem(IControl control)
        {
            // Removes the control from both parallel lists; a null childControls is skipped.
            this.childControls?.Remove(control);
            this.ItemLinks?.Remove((BarItem)control);
        }

        public void removeChildItemAll()
        {
            this.childControls?.Clear();
            this.ItemLinks?.Clear();
        }

        public void removeItem()
        {
            // Detaches this group from its parent's children; does nothing when there is no
            // parent.
            this.parentControl?.removeChildItem(this);
        }

        public void setCaption(string caption)
        {
            this.Text = caption;
        }

        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string _tip)
        {
            this.tip = _tip;
        }

        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }

        public IControl convertToControl()
        {
            return this;
        }

        public void refreshStatus()
        {
        }

        /// <summary>
        /// Creates a child of the given type and appends it; unsupported types yield null and
        /// nothing is added.
        /// </summary>
        public IControl createChildItem(ControlTypeEnum controlType)
        {
            var childControl = GetControl(controlType);
            if (childControl != null)
            {
                this.addChildItem(childControl);
            }

            return childControl;
        }

        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            var childControl = GetControl(controlType);
            if (childControl != null)
            {
                // Here index is a list position and is not compared with the children's index
                // values.
                this.insertItem(childControl, index);
            }

            return childControl;
        }

        private void insertItem(IControl control, int index)
        {
            if (this.childControls == null)
                this.childControls = new List<IControl>();
            // An out-of-range position makes the insert throw; childControls is updated before
            // ItemLinks.
            this.childControls.Insert(index, control);
            control.parentControl = this;

            control.mainCtl = this.mainCtl;
            this.ItemLinks.Insert(index, (BarItem)control);
        }

        /// <summary>
        /// Only VIEW_MENU (a PluginButton item) and ITEM_BUTTON (a PluginDropDown item) are
        /// supported; every other type returns null.
        /// </summary>
        private IControl GetControl(ControlTypeEnum controlType)
        {
            IControl ctl = null;
            switch (controlType)
            {
                //控件类型的视图菜单
                case ControlTypeEnum.VIEW_MENU:
                    ctl = new PluginButton().CreateItemControl();
                    break;
                case ControlTypeEnum.ITEM_BUTTON:
                    ctl = new PluginDropDown().CreateItemControl();
                    break;
            }
            return ctl;
        }

        public IControl CloneControl()
        {
            // A group cannot be cloned; callers always receive null.
            return null;
        }

        public void OnShortcutKeyPress()
        {
        }

        #endregion
    }
}
