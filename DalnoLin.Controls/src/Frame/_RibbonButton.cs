/*
 * Adapts a DevExpress BarButtonItem to the project's IRibbon/IControl contract. Most interface
 * properties read and write the matching bar-item members (Caption, Enabled, Visibility, Name,
 * Glyph, LargeGlyph, RibbonStyle), while the rest are plain stored values. The tooltip text lives
 * in a single ToolTipItem that the constructor places in the item's SuperTip. Clicks from
 * DevExpress and shortcut presses both reach subscribers through ItemMouseClick, with a
 * ControlClickArgs naming this button. A button takes no children here, so the child-management
 * members do nothing or return null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DalnoLin.Core;


namespace DalnoLin.Frame
{
    public class _RibbonButton : BarButtonItem, IRibbon, IControl
    {

        /// <summary>
        /// Defaults to Ribbon; nothing in this class reads it.
        /// </summary>
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Ribbon;


        #region construct
        public _RibbonButton()
        {
            // An existing SuperTip is reused. The tooltip item is appended to it either way, and
            // tip reads and writes only that item.
            if (this.SuperTip == null)
            {
                this.SuperTip = new SuperToolTip();
            }
            toolTipItem = new ToolTipItem();
            this.SuperTip.Items.Add(toolTipItem);
            // Subscribed once per instance, so each DevExpress click raises ItemMouseClick through
            // the handler below.
            this.ItemClick += _RibbonButton_ItemClick;
        }
        #endregion

        #region properties
        /// <summary>
        /// 是否有按压属性
        /// </summary>
        public bool checkStyle
        {
            get
            {
                // Only Check style reads as true; any other ButtonStyle reads as false. Setting
                // false always resets the style to Default.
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
        /// 是否按压
        /// </summary>
        public CheckState itemChecked
        {
            get
            {
                if (this.ButtonStyle == BarButtonStyle.Check)
                    return CheckState.Checked;
                else
                    return CheckState.Unchecked;

            }
            set
            {
                // Checked both switches to check style and presses the button down. Unchecked or
                // Indeterminate only restores the Default style and leaves Down untouched.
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
        /// Ribbon控件的可见
        /// </summary>
        public bool itemVisible
        {
            get
            {
                // Only Always reads as visible; every other Visibility value reads as hidden.
                // Writing goes through setVisible, which uses just Always and Never.
                return this.Visibility == BarItemVisibility.Always;
            }
            set
            {
                setVisible(value);
            }
        }

        /// <summary>
        /// Ribbon选项卡的索引
        /// </summary>
        public string tabKey { get; set; }

        /// <summary>
        /// Ribbon按钮的是否可用
        /// </summary>
        public bool itemEnable
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                setEnable(value);
            }
        }

        /// <summary>
        /// 是否在最前
        /// </summary>
        public bool itemBeginGroup { get; set; }

        /// <summary>
        /// 父元素
        /// </summary>
        public IControl parentControl { get; set; }

        /// <summary>
        /// 子控件
        /// </summary>
        public System.Collections.Generic.IList<IControl> childControls { get; set; }

        /// <summary>
        /// 里面控件(暂时空着)
        /// </summary>
        public IElement Element { get; set; }

        /// <summary>
        /// 是否是最原来的按钮
        /// </summary>
        public IControl mainCtl { get; set; }

        /// <summary>
        /// 里面控件(暂时空着)
        /// </summary>
        public object data { get; set; }

        /// <summary>
        /// Ribbon 控件的索引
        /// </summary>
        public string controlKey
        {
            get
            {
                // The key is the bar item's Name, so renaming the item changes the key and setting
                // the key renames the item.
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        /// <summary>
        /// 桌面模块Windows验证特性动作
        /// </summary>
        public string actionKey { get; set; }

        /// <summary>
        /// Ribbon快捷键的索引
        /// </summary>
        public string args { get; set; }

        /// <summary>
        /// 快捷键的命令
        /// </summary>
        public string shortcutKey { get; set; }

        /// <summary>
        /// Ribbon控件的类型
        /// </summary>
        public ControlTypeEnum controlType
        {
            get
            {
                return ControlTypeEnum.PushButton;
            }
        }

        /// <summary>
        /// 控件压下的颜色
        /// </summary>
        public System.Drawing.Color CheckedColor { get; set; }

        /// <summary>
        /// 控件帮助提示
        /// </summary>
        public string tip
        {
            get
            {
                return toolTipItem.Text;
            }
            set
            {                        
                // A null or empty tip falls back to the caption as it is at that moment. For
                // example, with Caption "Save", tip = "" shows "Save", and a later caption change
                // does not update it. Set itemCaption before tip if the fallback should pick it
                // up.
                if (!string.IsNullOrEmpty(value))
                toolTipItem.Text = value;
                else
                    toolTipItem.Text = this.Caption;
            }
        }

        /// <summary>
        /// 索引
        /// </summary>
        public int index { get; set; }

        /// <summary>
        ///  Ribbon控件的图片
        /// </summary>
        public Image itemImage
        {
            get
            {
                return this.Glyph;
            }
            set
            {
                // A null image does not clear Glyph. It keeps any earlier image and switches the
                // item to caption-only painting.
                if (value != null)
                    this.Glyph = value;
                else
                    this.PaintStyle = BarItemPaintStyle.Caption;
            }
        }

        /// <summary>
        /// Ribbon控件的显示名称
        /// </summary>
        public string itemCaption
        {
            get
            {
                return this.Caption;
            }
            set
            {

                setCaption(value);
            }
        }

        /// <summary>
        /// Ribbon大图标
        /// </summary>
        public Image itemLargeImage
        {
            get
            {
                return this.LargeGlyph;
            }
            set
            {
                // Null is ignored, so the large image cannot be cleared through this property.
                if (value != null)
                    this.LargeGlyph = value;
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
        /// Ribbon控件的大小类型
        /// </summary>
        public RibbonStyles itemRibbonStyle
        {
            get
            {
                // Both directions go through RibbonWrap, so a RibbonStyle outside its five cases
                // reads back as Default.
                return RibbonWrap.ConvertToRibbonStyles(this.RibbonStyle);
            }
            set
            {
                this.RibbonStyle = RibbonWrap.ConvertToRibbonItemStyles(value);
            }
        }
        #endregion
        #region event
        public event System.EventHandler<ControlClickArgs> ItemMouseClick;
        /// <summary>
        /// 控件的Ribbon命令
        /// </summary>
        public void controlMouseClick(object sender, System.EventArgs e)
        {
            // Raised with the caller's sender and EventArgs as Data. Subscribers should not assume
            // Data is an ItemClickEventArgs, because shortcut presses pass EventArgs.Empty.
            if (ItemMouseClick != null)
            {
                ItemMouseClick(sender, new ControlClickArgs() { Control = this, Data = e });
            }
        }
        #endregion
        #region field
        /// <summary>
        /// Created in the constructor; it is the only place the tip text is stored.
        /// </summary>
        private DevExpress.Utils.ToolTipItem toolTipItem;
        #endregion

        #region function
        /// <summary>
        /// 菜单按钮的按钮响应事件
        /// </summary>
        private void _RibbonButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ItemMouseClick != null)
            {
                // Here Data carries the DevExpress ItemClickEventArgs, and sender is whatever
                // DevExpress passed with the click.
                ItemMouseClick(sender, new ControlClickArgs() { Control = this, Data = e });
            }
        }

        /// <summary>
        /// 增加数据行
        /// </summary>
        public void addChildItem(IControl control)
        {


        }

        /// <summary>
        /// 删除数据行
        /// </summary>
        public void removeChildItem(IControl control)
        {


        }
        /// <summary>
        /// 删除子控件
        /// </summary>
        public void removeChildItemAll()
        {

        }
        /// <summary>
        /// 移除控件
        /// </summary>
        public void removeItem()
        {
            // Removal is left to the parent. With no parentControl set, nothing happens and the
            // item stays where it is.
            this.parentControl?.removeChildItem(this);
        }
        /// <summary>
        /// 设置控件标题
        /// </summary>
        public void setCaption(string caption)
        {
            this.Caption = caption;

        }

        /// <summary>
        /// 设置是否可用
        /// </summary>
        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }
        /// <summary>
        /// 设置帮助
        /// </summary>
        public void setTip(string _tip)
        {
            // Goes through the tip property, so null or empty text gets the same caption fallback.
            this.tip = _tip;
        }
        /// <summary>
        /// 设置是否可见
        /// </summary>
        /// <param name="flag"></param>
        public void setVisible(bool flag)
        {
            // false maps to Never, which hides the item in every mode.
            this.Visibility = flag ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
        /// <summary>
        /// 转换为控件
        /// </summary>
        /// <returns></returns>
        public IControl convertToControl()
        {

            return this;
        }

        /// <summary>
        /// 界面刷新
        /// </summary>
        public void refreshStatus()
        {
            // Hands this button to GarneVex.Instance.RefreshControlStatus; the button changes no
            // state of its own here.
            GarneVex.Instance.RefreshControlStatus(this);
        }
        /// <summary>
        /// 新建子菜单(IMenuButton空函数，Ribbon需要重写此方法)
        /// </summary>
        /// <returns></returns>
        public IControl createChildItem(ControlTypeEnum controlType)
        {
            // A button holds no children: creation and insertion return null, so callers must
            // check for it.
            return null;
           
        }
        /// <summary>
        /// 插入子菜单(IMenuButton空函数，Ribbon需要重写此方法)
        /// </summary>
        /// <param name="controlType"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            return null;
        }
        /// <summary>
        /// 拷贝控件
        /// </summary>
        /// <returns></returns>
        public IControl CloneControl()
        {
            // Cloning is not offered; callers get null.
            return null;
        }
        /// <summary>
        /// 执行命令
        /// </summary>
        public void OnShortcutKeyPress()
        {
            // Shortcut presses reuse controlMouseClick, with this button as sender and
            // EventArgs.Empty as data, so they reach the same ItemMouseClick subscribers as mouse
            // clicks.
            this.controlMouseClick(this, EventArgs.Empty);
        }
        #endregion

    }
}
