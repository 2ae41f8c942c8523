/*
 * Wraps a DevExpress bar button as a drop-down ribbon item that satisfies the application's
 * IRibbon and IControl contracts. The interface properties map onto the bar item's Caption, Glyph,
 * Visibility, Enabled and Name. A tooltip line created in the constructor backs tip. Children are
 * tracked in childControls and mirrored into DropDownControl: a _RibbonDropDownCustom child
 * replaces it with a popup container, and other children are linked into a PopupMenu that is
 * created on first use. Both the DevExpress ItemClick event and controlMouseClick raise
 * ItemMouseClick with this control attached.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Controls.Entity.Control.Ribbon;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    public class _RibbonDropDown : DevExpress.XtraBars.BarButtonItem, IRibbon, IControl
    {
        /// <summary>
        /// Tooltip line that the constructor appends to SuperTip; tip reads and writes its Text, so
        /// it must exist before tip is used.
        /// </summary>
        private ToolTipItem toolTipItem;
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.RibbonButton;

        /// <summary>
        /// Reuses an existing SuperTip instead of replacing it, then appends the tooltip line. The
        /// item starts as an enabled drop-down whose whole button opens the drop-down and whose
        /// ItemClick fires immediately; actionKey later turns ActAsDropDown off when a non-empty
        /// key is assigned.
        /// </summary>
        public _RibbonDropDown()
        {
            if (this.SuperTip == null)
            {
                this.SuperTip = new DevExpress.Utils.SuperToolTip();
            }
            toolTipItem = new ToolTipItem();
            this.SuperTip.Items.Add(toolTipItem);
            ActAsDropDown = true;
            this.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            ItemClickFireMode = BarItemEventFireMode.Immediate;
            DropDownEnabled = true;
            // Routes DevExpress clicks into ItemMouseClick through _RibbonDropDown_ItemClick.
            this.ItemClick += _RibbonDropDown_ItemClick;
        }
        #region 接口
        public string tabKey { get; set; }
        public bool checkStyle { get; set; }

        /// <summary>
        /// Backing field for itemChecked; the visible effect comes only from the background color
        /// set in the setter.
        /// </summary>
        private CheckState _itemChecked;

        /// <summary>
        /// Checked paints the normal-state background with one fixed color; Unchecked and
        /// Indeterminate both get the other color, so Indeterminate looks the same as Unchecked.
        /// CheckedColor plays no part here.
        /// </summary>
        public CheckState itemChecked
        {
            get => _itemChecked;
            set
            {
                if (value == CheckState.Checked)
                {
                    ItemAppearance.Normal.BackColor = System.Drawing.Color.FromArgb(255, 206, 221, 245);
                }
                else
                {
                    ItemAppearance.Normal.BackColor = System.Drawing.Color.FromArgb(255, 240, 240, 240);
                }

                _itemChecked = value;

            }
        }

        public IElement Element { get; set; }
        public bool itemVisible
        {
            get
            {
                // Only BarItemVisibility.Always counts as visible; any other Visibility value
                // assigned directly on the item reads as false, while setVisible produces only
                // Always or Never.
                return this.Visibility == BarItemVisibility.Always;
            }
            set
            {
                setVisible(value);
            }
        }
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

        public bool itemBeginGroup { get; set; }
        public object data { get; set; }
        public string controlKey
        {
            // controlKey is stored as the bar item's Name, so both always hold the same value.
            get => base.Name;
            set => base.Name = value;

        }

        private string _actionKey = "";//按钮对应的插件Key
        public string actionKey
        {
            get
            {
                return _actionKey;
            }
            // A null or empty key makes the whole button act as the drop-down; any non-empty key
            // sets ActAsDropDown to false. Example: assigning "" and then "X" changes
            // ActAsDropDown from true to false.
            set
            {
                _actionKey = value;
                if (string.IsNullOrEmpty(value))
                    ActAsDropDown = true;
                else
                    ActAsDropDown = false;
            }
        }

        public string args { get; set; }//按钮对应的插件ActionArgs
        public string shortcutKey { get; set; }
        public ControlTypeEnum controlType
        {
            get
            {
                // Always reports DropDownButton, whatever children the item holds.
                return ControlTypeEnum.DropDownButton;
            }
        }

        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }
        public IList<IControl> childControls { get; set; }

        public System.Drawing.Color CheckedColor { get; set; }

        public string tip
        {
            get
            {
                return toolTipItem.Text;
            }
            // A null or empty tip falls back to the current Caption; that text does not follow
            // later caption changes.
            set
            {
                if (!string.IsNullOrEmpty(value))
                    toolTipItem.Text = value;
                else
                    toolTipItem.Text = this.Caption;
            }
        }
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

        public int index { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public Image itemImage
        {
            get
            {
                return this.Glyph;
            }
            // Null does not clear Glyph; it switches PaintStyle to Caption so only text is drawn,
            // and any earlier glyph stays assigned.
            set
            {
                if (value is not null)
                    this.Glyph = value;
                else
                    this.PaintStyle = BarItemPaintStyle.Caption;
            }
        }
        public Image itemLargeImage
        {
            get
            {
                return this.LargeGlyph;
            }
            // Null is ignored, so an existing LargeGlyph cannot be cleared through this property.
            set
            {
                if (value is not null)
                    this.LargeGlyph = value;
            }
        }
        /// <summary>
        /// Converts in both directions between the application's RibbonStyles and DevExpress
        /// RibbonStyle through RibbonWrap.
        /// </summary>
        public RibbonStyles itemRibbonStyle
        {
            get => RibbonWrap.ConvertToRibbonStyles(RibbonStyle);
            set => RibbonStyle = RibbonWrap.ConvertToRibbonItemStyles(value);
        }


        public event System.EventHandler<ControlClickArgs> ItemMouseClick;
        #endregion

        /// <summary>
        /// Raises the same ItemMouseClick as a real click, with the supplied EventArgs as Data;
        /// OnShortcutKeyPress calls it with EventArgs.Empty.
        /// </summary>
        public void controlMouseClick(object sender, System.EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }

        private void _RibbonDropDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }

        #region 实现IControl接口

        /// <summary>
        /// Ignores null. Registers the child, makes this its parent and passes on mainCtl as it
        /// stands at call time; a later change to this.mainCtl does not reach children added
        /// earlier. What the drop-down shows then depends on the child's type.
        /// </summary>
        public void addChildItem(IControl control)
        {
            if (control is not null)
            {
                if (childControls is null)
                {
                    childControls = new List<IControl>();
                }
                childControls.Add(control);
                control.parentControl = this;
                control.mainCtl = this.mainCtl;

                // A custom control becomes the entire drop-down. It is docked into a new
                // PopupControlContainer sized from its current bounds, and that container replaces
                // any previous DropDownControl, including a menu built from earlier children.
                if (control is _RibbonDropDownCustom)//自定义控件
                {
                    _RibbonDropDownCustom _dropDown = control as _RibbonDropDownCustom;
                    _dropDown.Dock = DockStyle.Fill;
                    PopupControlContainer popupContainer = new PopupControlContainer();
                    popupContainer.Bounds = _dropDown.Bounds;
                    popupContainer.Controls.Add(_dropDown);
                    this.DropDownControl = popupContainer;
                    _dropDown.PopupControlContainer = popupContainer;

                    // InitPopup runs last, after the container and the control are linked to each
                    // other.
                    _dropDown.InitPopup();
                }
                else
                {
                    // Any other child must be a BarItem or the cast throws. The menu is created
                    // once and reused. If a custom popup container is the current DropDownControl,
                    // the as-cast yields null and a new menu replaces the container.
                    PopupMenu popupMenu = this.DropDownControl as PopupMenu;
                    if (popupMenu is null)
                    {
                        popupMenu = new PopupMenu();
                        this.DropDownControl = popupMenu;
                    }
                    popupMenu.ItemLinks.Add((BarItem)control);
                }
            }
        }

        /// <summary>
        /// Removes the control from the list, then unlinks the first menu link whose item is this
        /// control and stops. When DropDownControl is not a PopupMenu, only the list entry is
        /// removed.
        /// </summary>
        public void removeChildItem(IControl control)
        {
            if (childControls is not null)
            {
                childControls.Remove(control);
            }

            PopupMenu popupMenu = this.DropDownControl as PopupMenu;
            if (popupMenu is not null)
            {
                foreach (BarItemLink link in popupMenu.ItemLinks)
                {
                    if (link.Item == (control as BarItem))
                    {
                        popupMenu.ItemLinks.Remove(link);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the tracked list and the menu links. Children keep their parentControl, and a
        /// custom popup container is left in place.
        /// </summary>
        public void removeChildItemAll()
        {
            if (childControls is not null)
            {
                childControls.Clear();
            }

            PopupMenu popupMenu = this.DropDownControl as PopupMenu;
            if (popupMenu is not null)
            {
                popupMenu.ItemLinks.Clear();
            }
        }

        /// <summary>
        /// Detaches this item through the parent's removeChildItem; with no parent nothing happens.
        /// </summary>
        public void removeItem()
        {
            if (parentControl is not null)
            {
                parentControl.removeChildItem(this);
            }
        }

        public void setCaption(string caption)
        {
            Caption = caption;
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
            this.Visibility = flag ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        public IControl convertToControl()
        {
            return this;
        }

        /// <summary>
        /// Passes this control to GarneVex.Instance.RefreshControlStatus for status recalculation.
        /// </summary>
        public void refreshStatus()
        {
            GarneVex.Instance.RefreshControlStatus(this);
        }

        /// <summary>
        /// Builds a child through GetControl and appends it with addChildItem; an unsupported type
        /// returns null and adds nothing.
        /// </summary>
        public IControl createChildItem(ControlTypeEnum controlType)
        {
            var child = GetControl(controlType);

            if (child is not null)
            {
                addChildItem(child);
            }

            return child;
        }

        /// <summary>
        /// Like createChildItem, but places the child at index; index must lie in 0..count of
        /// childControls, or List.Insert throws before the menu is touched.
        /// </summary>
        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            var child = GetControl(controlType);

            if (child is not null)
            {
                insertItem(child, index);
            }

            return child;
        }

        /// <summary>
        /// Uses the same index for childControls and ItemLinks, so the two stay aligned only while
        /// they hold the same items in the same order. Unlike addChildItem, this always goes
        /// through a PopupMenu, replacing a custom container if one is set.
        /// </summary>
        private void insertItem(IControl control, int index)
        {
            if (childControls is null)
            {
                childControls = new List<IControl>();
            }
            childControls.Insert(index, control);
            control.parentControl = this;
            control.mainCtl = this.mainCtl;

            PopupMenu popupMenu = this.DropDownControl as PopupMenu;
            if (popupMenu is null)
            {
                popupMenu = new PopupMenu();
                this.DropDownControl = popupMenu;
            }

            popupMenu.ItemLinks.Insert(index, (BarItem)control);
        }

        /// <summary>
        /// Only ControlTypeEnum.Button produces a child, created through
        /// PluginButton.CreateItemControl; every other type yields null.
        /// </summary>
        private IControl GetControl(ControlTypeEnum controlType)
        {
            IControl item = null;
            switch (controlType)
            {
                case ControlTypeEnum.Button:
                    item = (new PluginButton()).CreateItemControl();
                    break;
                default:
                    break;
            }

            return item;
        }

        /// <summary>
        /// Returns null, so callers get no copy of this item.
        /// </summary>
        public IControl CloneControl()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// A shortcut acts as a click: it raises ItemMouseClick with this as sender and empty event
        /// data.
        /// </summary>
        public void OnShortcutKeyPress()
        {
            controlMouseClick(this, System.EventArgs.Empty);
        }
    }
}
