/*
 * A DevExpress ribbon bar button adapted to the project's IControl and IRibbon interfaces, mostly
 * by mapping each property onto a BarButtonItem property: caption, glyphs, visibility, enabled
 * state, check style and ribbon style. Its tooltip text lives in one ToolTipItem, created in the
 * constructor and reached through tip. A DevExpress ItemClick, or a shortcut key through
 * OnShortcutKeyPress, raises ItemMouseClick with this button as Control. The child-item methods
 * and CloneControl do nothing or return null, so the button has no children of its own.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    public class _RibbonButton : BarButtonItem, IRibbon, IControl
    {
        /// <summary>
        /// 关联toolpItem
        /// </summary>
        private ToolTipItem toolTipItem;
        /// <summary>
        /// 控件在主组件的位置
        /// </summary>
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Default;
       
        /// <summary>
        /// SuperTip is created only if the base did not already provide one. The item is then
        /// appended to it, so every later tip change edits that same entry.
        /// </summary>
        public _RibbonButton()
        {
            if (this.SuperTip == null)
            {
                this.SuperTip = new SuperToolTip();
            }
            toolTipItem = new ToolTipItem();
            this.SuperTip.Items.Add(toolTipItem);

            this.ItemClick += _RibbonButton_ItemClick;
        }


        #region IControl
        public bool checkStyle
        {
            get
            {
                return this.ButtonStyle == BarButtonStyle.Check;
            }
            set
            {
                if (value)
                    this.ButtonStyle = BarButtonStyle.Check;
                else
                    this.ButtonStyle = BarButtonStyle.Default;
            }
        }

        /// <summary>
        /// The checked state is read from ButtonStyle alone, not from Down, so any button in Check
        /// style reports Checked even when it is up.
        /// </summary>
        public CheckState itemChecked
        {
            get
            {
                if (this.ButtonStyle == BarButtonStyle.Check)
                    return CheckState.Checked;
                else return CheckState.Unchecked;
            }
            // Setting Checked switches to Check style and presses the button down. Any other
            // value, including Indeterminate, returns to Default style without clearing Down.
            set
            {
                if (value == CheckState.Checked)
                {
                    this.ButtonStyle = BarButtonStyle.Check;
                    this.Down = true;
                }
                else
                {
                    this.ButtonStyle = BarButtonStyle.Default;
                }
            }
        }

        /// <summary>
        /// Only BarItemVisibility.Always counts as visible, so Never and any other visibility read
        /// back as false.
        /// </summary>
        public bool itemVisible
        {
            get
            {
                return this.Visibility == BarItemVisibility.Always;
            }
            set
            {
                setVisible(value);
            }
        }
        public string tabKey { get; set; }
      

        public bool itemEnable
        {
            get { return this.Enabled; }
            set { setEnable(value); }
        }
       
        public bool itemBeginGroup { get; set; }
        /// <summary>
        /// 父级控件
        /// </summary>
        public IControl parentControl { get; set; }
        /// <summary>
        /// 子控件
        /// </summary>
        public IList<IControl> childControls { get; set; }
        /// <summary>
        /// 对应的操作元素
        /// </summary>
        public IElement Element { get; set; }
        /// <summary>
        /// 主组件
        /// </summary>
        public IControl mainCtl { get; set; }
        /// <summary>
        /// 控件绑定的对象
        /// </summary>
        public object data { get; set; }

        /// <summary>
        /// 控件标识
        /// </summary>
        public string controlKey 
        {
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
        /// 控件类型
        /// </summary>
        public ControlTypeEnum controlType
        {
            get { return ControlTypeEnum.RibbonButton; }

        }
        /// <summary>
        /// 选中状态时颜色
        /// </summary>
        public Color CheckedColor { get; set; }
        /// <summary>
        /// 控件的提示信息
        /// </summary>
        public string tip
        {
            // An empty or null tip falls back to the caption current at that moment. With Caption
            // "Open", setting tip to "" stores "Open", and a later caption change does not update
            // it.
            get { return toolTipItem.Text; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                    toolTipItem.Text = value;
                else toolTipItem.Text = this.Caption;
            }

        }
        /// <summary>
        /// 控件在二级菜单的位置
        /// </summary>
        public int index { get; set; }
        /// <summary>
        /// 控件图片
        /// </summary>
        public Image itemImage 
        {
            // A null image does not clear Glyph; it switches PaintStyle to Caption and leaves the
            // previous Glyph stored. A non-null image leaves PaintStyle as it was.
            get { return this.Glyph; }
            set 
            {
                if (value != null)
                    this.Glyph = value;
                else
                    this.PaintStyle = BarItemPaintStyle.Caption;
            }
        }
        /// <summary>
        /// 控件名称
        /// </summary>
        public string itemCaption
        {
            get { return this.Caption; }
            set 
            {
                setCaption(value);
            }
        }
        /// <summary>
        /// 控件图片
        /// </summary>
        public Image itemLargeImage 
        {
            get { return this.LargeGlyph; }
            // A null large image is ignored, and the current LargeGlyph stays.
            set
            {
                if (value != null)
                    this.LargeGlyph = value;
            }
        }
        /// <summary>
        /// 控件宽度
        /// </summary>
        public int width { get; set; }
        /// <summary>
        /// 控件高度
        /// </summary>
        public int height { get; set; }
        /// <summary>
        /// The conversion goes through RibbonWrap, so a RibbonStyle outside its five named cases
        /// reads back as Default.
        /// </summary>
        public RibbonStyles itemRibbonStyle 
        {
            get 
            {
                return RibbonWrap.ConvertToRibbonStyles(this.RibbonStyle);
            }
            set 
            {
                this.RibbonStyle = RibbonWrap.ConvertToRibbonItemStyles(value);
            }
        }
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
            // Raises ItemMouseClick with the given sender and the EventArgs as Data.
            // OnShortcutKeyPress uses it with this button and EventArgs.Empty.
            if (ItemMouseClick != null)
                ItemMouseClick(sender, new ControlClickArgs() { Control = this, Data =e });
        }
        /// <summary>
        /// 与Devexpress的事件触发机制
        ///一定要用Itemclick事件，编辑状态下的点击改成了_RibbonButton_ItemClick事件
        /// </summary>
        private void _RibbonButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Here Data is the DevExpress ItemClickEventArgs, and sender is whatever DevExpress
            // passed to ItemClick, which is not necessarily this button.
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
            this.Caption = caption;
        }
        /// <summary>
        /// 可用性状态
        /// </summary>
        /// <param name="flag"></param>
        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        /// <summary>
        /// 控件的提示信息
        /// </summary>
        /// <param name="_tip"></param>
        public void setTip(string _tip)
        {
            // Routes through the tip property, so the caption fallback for empty text applies here
            // too.
            this.tip = _tip;
        }
        /// <summary>
        /// 可见状态
        /// </summary>
        /// <param name="flag"></param>
        public void setVisible(bool flag)
        {
            // Visibility has two states here: true maps to Always and false to Never.
            this.Visibility = flag ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        public IControl convertToControl()
        {
            return this;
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
        /// 在子项添加新的控件
        /// </summary>
        /// <param name="controlType"></param>
        public IControl createChildItem(ControlTypeEnum controlType)
        {
            // A ribbon button holds no children, so both creation methods return null and add
            // nothing.
            return null;
        }
        /// <summary>
        /// 在子项指定位置添加新的控件
        /// </summary>
        /// <param name="controlType"></param>
        /// <param name="index"></param>
        public  IControl insertChildItem(ControlTypeEnum controlType,int index)
        {
            return null;
        }
        /// <summary>
        /// 将该控件复制另外一个控件并返回
        /// </summary>
        /// <returns></returns>
        public IControl CloneControl()
        {
            return null;
        }
        /// <summary>
        /// 快捷键触发行为
        /// </summary>
        public void OnShortcutKeyPress()
        {
            // A shortcut press raises the same ItemMouseClick event as a click, with this button
            // as sender and EventArgs.Empty as Data.
            controlMouseClick(this, EventArgs.Empty);
        }

        public void InsertChildByIndex(IControl control)
        {
        }
        #endregion
    }
}
