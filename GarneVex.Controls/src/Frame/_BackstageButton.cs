/*
 * Adapts a DevExpress backstage button to the IControl contract. Caption, image, visibility and
 * enabled state map onto the underlying item, and a click is republished as ItemMouseClick. The
 * constructor attaches one ToolTipItem to the SuperTip, and tip reads and writes that item. Status
 * refresh is handed to VelviVio.Instance.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    public class _BackstageButton : BackstageViewButtonItem, IControl
    {
        #region 属性
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.RighTop;
        public ControlTypeEnum controlType => ControlTypeEnum.BackStageButton;
        public string tabKey { get; set; }
        public string controlKey { get=>Name; set=> Name = value; }
        public string actionKey { get; set; }

        public EnumVipType? VipType { get; set; }
        public string VipMessage { get; set; }

        public string args { get; set; }
        public IElement Element { get; set; }
        public object data { get; set; }
        public string itemCaption { get => this.Caption; set=>this.setCaption(value); }
        public Image itemImage { get => this.Glyph; set=>this.Glyph=value; }
        public CheckState itemChecked { get=> _itemChecked; set {_itemChecked=value;} }
        public bool itemVisible { get=>this.Visible; set=>this.setVisible(value); }
        public bool itemEnable { get=>this.Enabled; set=>this.setEnable(value); }
        public bool itemBeginGroup { get; set; }
        public string tip
        {
            get=>toolTipItem.Text; set
            {
                // A null or empty tip is replaced by the Caption at that moment; later caption
                // changes do not update the tooltip text.
                if(!string.IsNullOrEmpty(value))toolTipItem.Text = value; else toolTipItem.Text = Caption;
            }
        }
        public string shortcutKey { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }
        public IList<IControl> childControls { get; set; }
        public int index { get; set; }
        public string BuyVipBuriedCode { get; set; }
        #endregion

        #region 构造方法
        public _BackstageButton() : base()
        {
            // A SuperTip is created only if the base constructor left none. Either way, one new
            // ToolTipItem is appended and kept in toolTipItem for the tip property.
            if(SuperTip == null)
            {
                this.SuperTip = new SuperToolTip();
            }
            toolTipItem = new ToolTipItem();
            toolTipItem.Text = this.tip;
            SuperTip.Items.Add(toolTipItem);
        }
        #endregion

        #region 事件
        public event EventHandler<ControlClickArgs> ItemMouseClick;
        #endregion

        #region 变量
        ToolTipItem toolTipItem = null;
        private CheckState _itemChecked = CheckState.Unchecked;

        private _BackstageClient _BackstageClient;
        #endregion

        #region 方法
        public void controlMouseClick(object sender, EventArgs e)
        {
            // Unlike the other controls here, Data carries this button's _BackstageClient field
            // instead of the incoming event args.
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = this._BackstageClient });
        }
        /// <summary>
        /// Only the child's parentControl and mainCtl are set. mainCtl is passed down from this
        /// button rather than set to the button itself.
        /// </summary>
        public void addChildItem(IControl control)
        {
            if(childControls == null)
            {
                childControls = new List<IControl>();
            }
            control.parentControl = this;
            control.mainCtl = mainCtl;
        }

        public IControl convertToControl()
        {
            return this;
        }

        public void removeChildItem(IControl control)
        {
        }

        public void removeChildItemAll()
        {
            childControls?.Clear();
        }

        public IControl CloneControl()
        {
            return null;
        }


        public void removeItem()
        {
            // Detaches through the parent's removeChildItem; with no parent nothing happens.
            parentControl?.removeChildItem(this);
        }

        public void setCaption(string caption)
        {
            this.Caption = caption;
        }

        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string _tip)
        {
            tip = _tip;
        }

        public void setVisible(bool flag)
        {
            Visible = flag;
        }

        public void refreshStatus()//刷新当前子项状态
        {
            // _Backstage calls this on every item each time the view is shown.
            VelviVio.Instance.RefreshControlStatus(this);
        }

        #region 快捷键
        public void OnShortcutKeyPress()
        {
            // A shortcut behaves like a click, with empty event args.
            controlMouseClick(this, EventArgs.Empty);
        }
        #endregion
        #endregion 方法
    }
}
