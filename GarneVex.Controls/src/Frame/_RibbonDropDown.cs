/*
 * Turns a DevExpress bar button into a ribbon drop-down that implements the IRibbon and IControl
 * contracts used to build menus. Child controls are kept in two places: in childControls and as
 * links in the drop-down control. That drop-down control is a PopupMenu for ordinary children or a
 * PopupControlContainer hosting a _RibbonDropDownCustom. The add, insert and remove methods update
 * both places together and set each child's parentControl and mainCtl. Most IControl properties
 * map onto base item properties such as Caption, Name, Glyph, Enabled and Visibility, and clicks
 * and shortcut presses reach subscribers through ItemMouseClick as ControlClickArgs.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using GarneVex.Controls.Entity.Control.Ribbon;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using DevExpress.XtraBars;
namespace GarneVex.Frame
{
    /// <summary>
    /// 下拉菜单
    /// </summary>
    public class _RibbonDropDown : BarButtonItem, IRibbon, IControl
    {
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Page;
        /// <summary>
        /// The single tooltip entry added to SuperTip in the constructor; the tip property reads
        /// and writes its text.
        /// </summary>
        private DevExpress.Utils.ToolTipItem toolTipItem;
        public _RibbonDropDown()
        {
            // An existing SuperTip on the base item is reused, so the entry is appended to it
            // rather than replacing it.
            if (this.SuperTip == null)
            {
                this.SuperTip = new DevExpress.Utils.SuperToolTip();
            }
            toolTipItem = new DevExpress.Utils.ToolTipItem();
            this.SuperTip.Items.Add(toolTipItem);
            // Starts as a pure drop-down, so a click anywhere on the button opens the drop-down;
            // the actionKey setter can turn this off.
            ActAsDropDown = true;
            ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Immediate;
            DropDownEnabled = true;
            ItemClick += _RibbonDropDown_ItemClick; ;
        }

        #region IRibbon 成员

        public string tabKey { get; set; }

        public bool checkStyle { get; set; }

        System.Windows.Forms.CheckState _itemChecked;

        public System.Windows.Forms.CheckState itemChecked
        {
            get { return _itemChecked; }
            set
            {
                // Only Checked gets the highlight back color; Unchecked and Indeterminate both get
                // the other color, and the color is applied before the value is stored.
                if (value == System.Windows.Forms.CheckState.Checked)
                {
                    ItemAppearance.Normal.BackColor = Color.FromArgb(255, 206, 221, 245);
                }
                else
                {
                    ItemAppearance.Normal.BackColor = Color.FromArgb(255, 240, 240, 240);
                }
                _itemChecked = value;
            }
        }

        public IElement Element { get; set; }

        public bool itemVisible
        {
            // Only BarItemVisibility.Always reads as visible; any other visibility value reads as
            // false, while setVisible only ever writes Always or Never.
            get { return Visibility == BarItemVisibility.Always; }
            set
            {
                setVisible(value);
            }
        }

        public bool itemEnable
        {
            get { return Enabled; }
            set
            {
                setEnable(value);
            }
        }

        public bool itemBeginGroup { get; set; }

        public object data
        {
            get;
            set;
        }

        public string controlKey
        {
            get { return Name; }
            set
            {
                Name = value;
            }
        }

        string _actionKey;
        public string actionKey
        {
            get { return _actionKey; }
            set
            {
                _actionKey = value;
                // A null or empty key keeps the item a pure drop-down; any non-empty key sets
                // ActAsDropDown to false, which also lets the ItemClick handler forward clicks
                // even when a PopupControlContainer is attached.
                ActAsDropDown = string.IsNullOrEmpty(value);
            }
        }

        public EnumVipType? VipType
        {
            get;
            set;
        }
        public string VipMessage
        {
            get;

            set;
        }

        public string args
        {
            get;
            set;
        }

        public string shortcutKey
        {
            get;
            set;
        }

        public ControlTypeEnum controlType
        {
            get { return ControlTypeEnum.Menu; }
        }

        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public Color CheckedColor { get; set; }

        public string tip
        {
            get { return toolTipItem.Text; }
            set
            {
                // Null or empty text falls back to the Caption at the moment of setting, so a
                // later caption change does not update the tooltip.
                if (!string.IsNullOrEmpty(value))
                    toolTipItem.Text = value;
                else toolTipItem.Text = Caption;
            }
        }

        public string itemCaption
        {
            get { return Caption; }
            set
            {
                setCaption(value);
            }
        }

        public int index { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        public Image itemImage
        {
            get { return Glyph; }
            set
            {
                // A null image does not clear Glyph; the previous image stays and the item
                // switches to caption-only painting.
                if (value != null)
                    Glyph = value;
                else PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            }
        }

        public Image itemLargeImage
        {
            get { return LargeGlyph; }
            set
            {
                // Null is ignored, so LargeGlyph keeps its previous image.
                if (value != null)
                    LargeGlyph = value;
            }
        }
        public RibbonStyles itemRibbonStyle
        {
            get
            {
                return RibbonWrap.ConvertToRibbonStyles(RibbonStyle);
            }
            set
            {
                RibbonStyle = RibbonWrap.ConvertToRibbonItemStyles(value);
            }
        }

        public string BuyVipBuriedCode
        {
            get;
            set;
        }

        public event EventHandler<ControlClickArgs> ItemMouseClick;
        public void controlMouseClick(object sender, EventArgs e)
        {
            // Raises the same event as a real click, but carries the caller's EventArgs as Data
            // and skips the drop-down check.
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }
        private void _RibbonDropDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            // When the button acts as a drop-down for a custom popup container, the click only
            // opens that popup and subscribers are not told; in every other case the DevExpress
            // ItemClickEventArgs is passed on as Data.
            if (ActAsDropDown && DropDownControl is DevExpress.XtraBars.PopupControlContainer) return;
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }
        /// <summary>
        /// Places the child after the last existing child whose index is lower, so children stay
        /// ordered by index; with none lower it goes first. Example: children with index 1 and 5,
        /// new index 3, goes after the child with index 1. The child list is updated at the same
        /// position, and the menu is expected to be a PopupMenu already.
        /// </summary>
        public void InsertChildByIndex(IControl control)
        {
            // With no children yet, addChildItem does the work, including creating the PopupMenu
            // or popup container when none is attached.
            if (childControls == null || childControls.Count == 0)
            {
                addChildItem(control);
            }
            else
            {
                control.parentControl = this;
                control.mainCtl = mainCtl;
                // Children whose index equals the new one do not count as lower, so the new child
                // lands before them. Example: existing indexes 1, 5, 5 and new index 5 give a
                // position right after the child with index 1.
                var list = childControls.Where(o => o.index < control.index).OrderBy(o => o.index).LastOrDefault();
                if (list != null)
                {
                    // The position found in childControls is reused for ItemLinks, which relies on
                    // both holding the same children in the same order.
                    int index = childControls.IndexOf(list);
                    childControls.Insert(index + 1, control);
                    ((PopupMenu)DropDownControl).ItemLinks.Insert(index + 1, control as BarItem);
                }
                else
                {
                    childControls.Insert(0, control);
                    ((PopupMenu)DropDownControl).ItemLinks.Insert(0, control as BarItem);
                }
            }
        }
        public void addChildItem(IControl control)
        {
            if (control != null)
            {
                // The list is created on the first child.
                if (childControls == null)
                {
                    childControls = new List<IControl>();
                }
                childControls.Add(control);
                control.parentControl = this;
                control.mainCtl = mainCtl;
                // Each custom child gets a new PopupControlContainer that replaces whatever
                // drop-down was attached. The child is docked to fill a container sized from its
                // width and height, and InitPopup runs once the container reference and Dock are
                // set.
                if (control is _RibbonDropDownCustom)
                {
                    var item = control as _RibbonDropDownCustom;
                    var p = new PopupControlContainer();
                    this.DropDownControl = p;
                    item.PopupControlContainer = p;
                    item.Dock = System.Windows.Forms.DockStyle.Fill;
                    item.InitPopup();
                    p.Size = new Size(control.width, control.height);
                    p.Controls.Add(item);
                    p.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                }
                else
                {

                    // Ordinary children share one PopupMenu. An existing menu is reused, and any
                    // other drop-down control, such as a custom popup container, is replaced by a
                    // new menu.
                    var popupMenu = DropDownControl as DevExpress.XtraBars.PopupMenu;
                    if (popupMenu == null)
                    {
                        popupMenu = new DevExpress.XtraBars.PopupMenu();
                        this.DropDownControl = popupMenu;
                    }
                    popupMenu.ItemLinks.Add(control as BarItem);


                }

            }
        }

        public void removeChildItem(IControl control)
        {
            childControls?.Remove(control);
            var itemLinks = ((PopupMenu)DropDownControl).ItemLinks;
            // The link is matched by reference to its BarItem, and only the first matching link is
            // removed.
            var link = itemLinks?.Cast<BarItemLink>().FirstOrDefault(o => o.Item == control as BarItem);
            if (link != null)
                itemLinks.Remove(link);
        }

        public void removeChildItemAll()
        {
            childControls?.Clear();
            ((PopupMenu)DropDownControl).ItemLinks?.Clear();
        }

        public void removeItem()
        {
            // Removal goes through the parent so that both of the parent's child stores change
            // together; with no parent nothing happens.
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
            this.tip = _tip;
        }

        public void setVisible(bool flag)
        {
            Visibility = flag ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
        #endregion
        public IControl convertToControl()
        {
            return this;
        }

        public void refreshStatus()
        {
            VelviVio.Instance.RefreshControlStatus(this);
        }
        /// <summary>
        /// 创建子菜单对象
        /// </summary>
        /// <param name="controlType"></param>
        /// <returns></returns>
        public IControl createChildItem(ControlTypeEnum controlType)
        {
            // Only ControlTypeEnum.Plugin yields an item; any other type returns null and nothing
            // is added.
            var item = GetControl(controlType);
            if (item != null)
            {
                addChildItem(item);
            }
            return item;
        }
        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            var item = GetControl(controlType);
            if (item != null)
            {
                insertItem(item, index);
            }
            return item;
        }
        private void insertItem(IControl control, int index)
        {
            // Unlike addChildItem, this path always uses a PopupMenu, and index is used unchanged
            // for both childControls and ItemLinks, so it must be valid for both.
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            childControls.Insert(index, control);
            control.parentControl = this;
            control.mainCtl = mainCtl;
            var popupMenu = DropDownControl as DevExpress.XtraBars.PopupMenu;
            if (popupMenu == null)
            {
                popupMenu = new DevExpress.XtraBars.PopupMenu();
                this.DropDownControl = popupMenu;
            }
            popupMenu.ItemLinks.Insert(index, control as BarItem);
        }
        private IControl GetControl(ControlTypeEnum controlType)
        {
            IControl item = null;
            // Each supported type needs its own case; a type without one leaves item null.
            switch (controlType)
            {
                case ControlTypeEnum.Plugin:
                    item = new PluginButton().CreateItemControl();
                    break;
            }

            return item;
        }

        public IControl CloneControl()
        {
            return null;

        }

        public void OnShortcutKeyPress()
        {
            // Shortcut presses go straight to ItemMouseClick with empty args, bypassing the
            // drop-down check in the ItemClick handler.
            controlMouseClick(this, EventArgs.Empty);
        }
    }
}
