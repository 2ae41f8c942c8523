/*
 * Adapts a DevExpress check bar item to the IRibbon and IControl interfaces. Many interface
 * properties forward to the base item: Checked, Visibility, Enabled, Caption, the glyphs,
 * ButtonStyle and RibbonStyle. The rest are plain stored values. A single ToolTipItem, created in
 * the constructor, holds the tip text. Item clicks, direct controlMouseClick calls and shortcut
 * presses all raise ItemMouseClick with this control attached.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Frame;

namespace GarneVex.Controls.Entity.Control.Ribbon
{
    public class _RibbonCheckButton : BarCheckItem, IRibbon, IControl
    {
        /// <summary>
        /// The item the constructor adds to SuperTip; tip reads and writes its text.
        /// </summary>
        private ToolTipItem toolTipItem;

        public _RibbonCheckButton()
        {
            // A new SuperToolTip is created only when none exists; otherwise the tip item is
            // appended to the existing one.
            if (SuperTip == null)
            {
                SuperTip = new SuperToolTip();
            }
            toolTipItem = new ToolTipItem();
            SuperTip.Items.Add(toolTipItem);
            // Routes DevExpress item clicks to ItemMouseClick.
            ItemClick += _RibbonButton_ItemClick;
        }

        /// <summary>
        /// 按钮样式
        /// </summary>
        public bool checkStyle
        {
            get
            {
                // DropDown reads as true; every other ButtonStyle reads as false, and writing
                // false sets Default.
                if (ButtonStyle == BarButtonStyle.DropDown)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
                else
                    ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Default;
            }
        }
        /// <summary>
        /// 按钮选择状态
        /// </summary>
        public CheckState itemChecked
        {
            get
            {
                if (Checked) return CheckState.Checked;
                else return CheckState.Unchecked;
            }
            set
            {
                // Indeterminate and Unchecked both clear Checked, so setting Indeterminate reads
                // back as Unchecked.
                if (value == CheckState.Checked)
                {
                    Checked = true;
                }
                else
                {
                    Checked = false;
                }
            }

        }
        /// <summary>
        /// 实现Control接口的控件可视
        /// </summary>
        public bool itemVisible
        {
            get
            {
                // Only BarItemVisibility.Always counts as visible; Never and every other mode read
                // as false.
                if (this.Visibility == BarItemVisibility.Always)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // Goes through setVisible, which maps true to Always and false to Never.
                setVisible(value);
            }
        }

        public string tabKey { get; set; }
        /// <summary>
        /// 实现Control接口的控件可用
        /// </summary>
        public bool itemEnable
        {
            get
            {
                return Enabled;
            }
            set
            {
                setEnable(value);
            }
        }
        /// <summary>
        /// 分组显示
        /// </summary>
        public bool itemBeginGroup { get; set; }
        /// <summary>
        /// 父结点
        /// </summary>
        public IControl parentControl { get; set; }

        /// <summary>   
        /// 子结点
        /// </summary>
        public IList<IControl> childControls { get; set; }
        /// <summary>
        /// 关联控件(名称,提示,按钮样式)
        /// </summary>
        public IElement Element { get; set; }
        /// <summary>
        /// 关联的主控件	
        /// </summary>
        public IControl mainCtl { get; set; }
        /// <summary>
        /// 绑定的数据
        /// </summary>
        public object data { get; set; }
        /// <summary>
        /// 绑定的Key，也表示Control.Name
        /// </summary>
        public string controlKey
        {
            // controlKey is the bar item's Name, so changing one changes the other.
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
                // Always XtraMenuItem, the same value the static item reports.
                return ControlTypeEnum.XtraMenuItem;
            }
        }
        /// <summary>
        /// 实现IRibbon接口的控件图标的非选中颜色
        /// </summary>
        public Color CheckedColor { get; set; }
        /// <summary>
        /// 实现IRibbon接口的控件的提示消息
        /// </summary>
        public string tip
        {
            get
            {
                return toolTipItem.Text;
            }
            set
            {
                // A null or empty tip falls back to the caption at that moment; later caption
                // changes do not update the tooltip.
                if (!string.IsNullOrEmpty(value))
                    toolTipItem.Text = value;
                else
                    toolTipItem.Text = Caption;
            }
        }
        /// <summary>
        /// 索引
        /// </summary>
        public int index { get; set; }

        /// <summary>
        /// LOGO
        /// </summary>
        public Image itemImage
        {
            get
            {
                return Glyph;
            }
            set
            {
                // Paint style switches to caption plus glyph even for null, and a null value keeps
                // whatever glyph was set before.
                PaintStyle = BarItemPaintStyle.CaptionGlyph;
                if (value != null)
                    Glyph = value;
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string itemCaption
        {
            get
            {
                return Caption;
            }
            set
            {
                setCaption(value);
            }
        }
        /// <summary>
        /// Pannel栏大图标
        /// </summary>
        public Image itemLargeImage
        {
            get
            {
                return LargeGlyph;
            }
            set
            {
                // Null is ignored, so the large glyph cannot be cleared through this property.
                if (value != null)
                    LargeGlyph = value;
            }
        }
        /// <summary>
        /// 宽度
        /// </summary>
        public int width { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        public int height { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public RibbonStyles itemRibbonStyle
        {
            get
            {
                // Both directions convert through RibbonWrap between the base RibbonStyle and the
                // RibbonStyles type.
                return RibbonWrap.ConvertToRibbonStyles(RibbonStyle);
            }
            set
            {
                RibbonStyle = RibbonWrap.ConvertToRibbonItemStyles(value);
            }
        }
        /// <summary>
        /// 查看VIP容模块埋点唯一码
        /// </summary>
        public string BuyVipBuriedCode { get; set; }

        /// <summary>
        /// Defaults to Left; the value is only stored here.
        /// </summary>
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Left;

        /// <summary>
        /// Raised with ControlClickArgs carrying this control and the original event args in Data.
        /// </summary>
        public event System.EventHandler<ControlClickArgs> ItemMouseClick;

        public void controlMouseClick(object sender, System.EventArgs e)
        {
            // Shortcut presses arrive here with EventArgs.Empty, so Data is not always an
            // ItemClickEventArgs.
            ItemMouseClick?.Invoke(sender, new ControlClickArgs()
            {
                Control = this,
                Data = e
            });
        }
        private void _RibbonButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs()
            {
                Control = this,
                Data = e
            });
        }
        /// <summary>
        /// 向子结点添加一个控件
        /// </summary>
        /// <param name="control"></param>
        public void addChildItem(IControl control)
        {

        }
        /// <summary>
        /// 删除子结点一个控件
        /// </summary>
        /// <param name="control"></param>
        public void removeChildItem(IControl control)
        {

        }
        /// <summary>
        /// 删除所有子结点
        /// </summary>
        public void removeChildItemAll()
        {

        }
        /// <summary>
        /// 删除当前结点
        /// </summary>
        public void removeItem()
        {
            // Removal is delegated to the parent; with no parent, nothing happens.
            if (parentControl != null)
                parentControl.removeChildItem(this);
        }
        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="caption"></param>
        public void setCaption(string caption)
        {
            Caption = caption;
        }
        /// <summary>
        /// 设置可用
        /// </summary>
        /// <param name="flag"></param>
        public void setEnable(bool flag)
        {
            Enabled = flag;
        }
        /// <summary>
        /// 设置提示消息
        /// </summary>
        /// <param name="_tip"></param>
        public void setTip(string _tip)
        {
            // Goes through tip, so a null or empty value falls back to the caption.
            tip = _tip;
        }
        /// <summary>
        /// 设置可见
        /// </summary>
        /// <param name="flag"></param>
        public void setVisible(bool flag)
        {
            Visibility = flag ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }
        /// <summary>
        /// 转到相应的控件，这样可以转到继承的接口IControl
        /// </summary>
        /// <returns></returns>
        public IControl convertToControl()
        {
            return this;
        }

        public void refreshStatus()
        {
            // Hands this control to VelviVio.Instance.RefreshControlStatus.
            VelviVio.Instance.RefreshControlStatus(this);
        }


        public IControl createChildItem(ControlTypeEnum controlType)
        {
            return null;
        }

        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            return null;
        }


        public IControl CloneControl()
        {
            return null;
        }

        public void OnShortcutKeyPress()
        {
            // A shortcut acts like a click, raising ItemMouseClick with this control as sender.
            controlMouseClick(this, System.EventArgs.Empty);
        }

        public void InsertChildByIndex(IControl control)
        {

        }
    }
}
