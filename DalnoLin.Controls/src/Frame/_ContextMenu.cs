/*
 * Acts as the context-menu manager. Menu strips and float menus are registered as children and
 * looked up by controlKey. ShwoContextMenuStrip gathers the items of the requested menus and lets
 * RefreshStatus set each one's state from the clicked data. It then trims redundant separators and
 * loads the result into one reused _ContextMenuStrip, shown at the control that was clicked.
 * _ContextMenuButton and _ContextMenuDropDown are ToolStripMenuItem-based items. A button click
 * raises ItemMouseClick carrying its parent's data, which for top-level items is the data stored
 * on the strip at show time.
 */
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Frame.Entity.Control.Menu;

namespace DalnoLin.Frame
{
    public class _ContextMenu : BaseControl, IMenuManager
    {
        /// <summary>
        /// Created on the first show and reused afterwards; every show clears it and refills it.
        /// </summary>
        _ContextMenuStrip menustrip;

        #region IControl Implements
        public override ControlTypeEnum controlType
        {
            get { return ControlTypeEnum.BarManger; }
        }

        public IList<IMenuStrip> MenuStrips
        {
            get
            {
                // Builds a new filtered list on each call, so changes to the returned list do not
                // reach childControls.
                return childControls.Where(o => o is IMenuStrip).Select(o => o as IMenuStrip).ToList();
            }
        }

        public IList<IFloatMenuStrip> FloatMenuStrips
        {
            get
            {
                return childControls.Where(o => o is IFloatMenuStrip).Select(o => o as IFloatMenuStrip).ToList();
            }
        }

        public override void addChildItem(IControl control)
        {
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            childControls.Add(control);
            // Registered menus are top level: they have no parent and this manager is their
            // mainCtl.
            control.parentControl = null;
            control.mainCtl = this;
        }
        #endregion

        #region IMenuManger Implements
        public IControl ConvertToControl()
        {
            return this;
        }

        /// <summary>
        /// 获取菜单栏
        /// </summary>
        /// <param name="menuKey"></param>
        /// <returns></returns>
        public IMenuStrip GetMensByKey(string menuKey)
        {
            // Returns the first child whose key matches. It yields null both when none matches and
            // when the match is not an IMenuStrip.
            return childControls.Where(o => o.controlKey == menuKey).FirstOrDefault() as IMenuStrip;
        }

        /// <summary>
        /// 获取浮动菜单
        /// </summary>
        /// <param name="menuKey"></param>
        /// <returns></returns>
        public IFloatMenuStrip GetFloatMensByKey(string menuKey)
        {
            return childControls.Where(o => o.controlKey == menuKey).FirstOrDefault() as IFloatMenuStrip;
        }

        /// <summary>
        /// 控件使能
        /// </summary>
        /// <param name="flag"></param>
        public override void setEnable(bool flag)
        {
            // Passes the flag to each registered menu; the manager has no enabled state of its
            // own.
            foreach (IControl child in childControls)
            {
                child.setEnable(flag);
            }
        }

        /// <summary>
        /// 控件可见
        /// </summary>
        /// <param name="flag"></param>
        public override void setVisible(bool flag)
        {
            foreach (IControl child in childControls)
            {
                child.setVisible(flag);
            }
        }

        /// <summary>
        /// sender becomes the menu's owner control and data is handed to every item; controlKeys
        /// names the registered menus whose items make up this popup.
        /// </summary>
        public void ShwoContextMenuStrip(object sender, Point screenLocation, object data, List<string> controlKeys)
        {
            List<IControl> list = new List<IControl>();
            // Keys with no registered menu are skipped, and the items keep the order of
            // controlKeys.
            foreach (string key in controlKeys)
            {
                IControl cc = childControls.Where(o => o.controlKey == key).FirstOrDefault();
                if (cc != null)
                    list.Add(cc);
            }

            //创建菜单
            if (list != null)
            {
                if (menustrip == null)
                {
                    menustrip = new _ContextMenuStrip();
                }
                // Both the bookkeeping list and the WinForms Items are cleared, so no entry from
                // the previous show remains.
                menustrip.childControls?.Clear();
                menustrip.Items?.Clear();
                // ShowMenuStripToControl uses ClickControl as the owner; if sender is not a
                // Control, nothing is shown.
                menustrip.ClickControl = sender;
                // Buttons placed directly on the strip read this value through parentControl when
                // clicked.
                menustrip.ConvertToControl().data = data;

                //添加子项
                List<IControl> childs = list.Where(o => o.childControls != null).SelectMany(o => o.childControls).ToList();
                // When no item ends up visible, the menu is not shown at all.
                bool v = RefreshStatus(childs, data);

                // itemVisible reads Available, which holds the setting made during refresh even
                // while the strip is hidden.
                List<IControl> childrens = childs.Where(o => o.itemVisible).ToList();
                if (v)
                {
                    for (int i = 0; i < childrens.Count; i++)
                    {
                        IControl child = childrens[i];
                        // Separators are dropped at the first or last position and directly after
                        // another separator. For example, [Sep, A, Sep, Sep, B, Sep] becomes A,
                        // Sep, B.
                        if (child is _ContextMenuSeparator)
                        {
                            if (i == childrens.Count-1 || i == 0)
                            {
                                continue;
                            }
                            else if (i > 0 && childrens[i - 1] is _ContextMenuSeparator)
                            {
                                continue;
                            }
                        }
                        // Makes the strip the item's parent, so a button's click now reads the
                        // strip's data.
                        menustrip.addChildItem(child);
                    }
                    //弹出菜单栏
                    menustrip.ShowMenuStripToControl(screenLocation);
                }
            }
        }

        /// <summary>
        /// Walks the items depth first. Each one receives the data and has GarneVex set its state.
        /// An item with children is then made visible only if at least one child is visible, so a
        /// dropdown whose children are all hidden hides itself. Returns whether any item at this
        /// level is visible.
        /// </summary>
        private bool RefreshStatus(List<IControl> childs, object data)
        {
            bool anyVisible = false;
            foreach (IControl child in childs)
            {
                child.data = data;
                child?.refreshStatus();

                if (child.childControls != null && child.childControls.Count > 0)
                {
                    // Overrides whatever visibility refreshStatus gave the parent item. The
                    // recursive call also passes data to the grandchildren.
                    child.itemVisible = RefreshStatus(child.childControls?.ToList(), data);
                }

                if (child.itemVisible)
                    anyVisible = true;
            }
            return anyVisible;
        }

        public void CloseContextMenuStrip()
        {
            // Does nothing if no menu has been shown yet.
            menustrip?.Close();
        }

        #endregion
    }

    /// <summary>
    /// A clickable context-menu entry. It holds no children of its own.
    /// </summary>
    public class _ContextMenuButton : ToolStripMenuItem, IControl
    {
        public _ContextMenuButton()
        {
            this.Click += new EventHandler(_ContextMenuButton_Click);
        }

        private void _ContextMenuButton_Click(object sender, EventArgs e)
        {
            // Uses the parent's data: the strip's data for top-level buttons, or the dropdown's
            // data, set by RefreshStatus, for nested ones. It is null when the button has no
            // parent.
            object data = this.parentControl?.data;
            ItemMouseClick?.Invoke(sender, new ControlClickArgs
            {
                Control = this,
                Data = data
            });
        }

        #region IControl Implements

        /// <summary>
        /// controlKey is stored in the WinForms Name, so the two always match.
        /// </summary>
        public string controlKey { get => this.Name; set => this.Name = value; }

        public string actionKey { get; set; }

        public IElement Element { get; set; }

        public string args { get; set; }

        public string shortcutKey { get; set; }

        public ControlTypeEnum controlType
        {
            get { return ControlTypeEnum.BarButton; }
        }

        public object data { get; set; }

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.None;

        public string itemCaption
        {
            get
            {
                return this.Text;
            }
            set
            {
                setCaption(value);
            }
        }
        public CheckState itemChecked
        {
            get
            {
                // Only Checked maps to true, and Indeterminate is set as unchecked.
                if (this.Checked)
                    return CheckState.Checked;
                else
                    return CheckState.Unchecked;
            }
            set
            {
                this.Checked = value == CheckState.Checked;
            }
        }

        public string tabKey { get; set; }

        public bool itemVisible
        {
            get
            {
                // Available is used rather than Visible because Visible reads false whenever the
                // owning menu is not on screen, including during RefreshStatus.
                return this.Available;
            }
            set
            {
                this.setVisible(value);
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
                this.setEnable(value);
            }
        }

        public bool itemBeginGroup { get; set; }

        public string tip { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public int index { get; set; }

        public Image itemImage 
        {
            get
            {
                return this.Image;
            }
            set
            {
                this.Image = value;
            }
        }

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        /// <summary>
        /// This path puts the raw EventArgs in Data, unlike the Click handler, which passes the
        /// parent's data.
        /// </summary>
        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs
            {
                Control = this,
                Data = e
            });
        }

        /// <summary>
        /// A button has no child items, so these child operations do nothing.
        /// </summary>
        public void addChildItem(IControl control)
        {
        }

        public void removeChildItem(IControl control)
        {
        }

        public void removeChildItemAll()
        {
        }

        public void removeItem()
        {
            parentControl?.removeChildItem(this);
        }

        public void setCaption(string caption)
        {
            this.Text = caption;
        }

        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string tip)
        {
            this.ToolTipText = tip;
        }

        public void setVisible(bool flag)
        {
            // Both are set: Available controls layout in the menu, and Visible controls display.
            this.Available = flag;
            this.Visible = flag;
        }

        public void refreshStatus()
        {
            // GarneVex decides caption, enablement and visibility, using the data assigned just
            // before the call.
            GarneVex.Instance.RefreshControlStatus(this);
        }

        public IControl CloneControl()
        {
            return null;
        }

        public void OnShortcutKeyPress()
        {

        }
        #endregion
    }

    /// <summary>
    /// A submenu entry. Its child buttons appear in its own dropdown.
    /// </summary>
    public class _ContextMenuDropDown : ToolStripMenuItem, IControl
    {
        public _ContextMenuDropDown()
        {
        }

        private void _ContextMenuDropDown_DropDownOpening(object sender, EventArgs e)
        {
            bool visible = false;
            foreach (var item in this.DropDownItems)
            {
                IControl c = item as IControl;
                if (c.itemVisible)
                {
                    visible = true;
                }
            }
            this.Visible = visible;
        }

        public IElement Element { get; set; }

        public string controlKey { get => this.Name; set => this.Name = value; }

        public string actionKey { get; set; }

        public string args { get; set; }

        public string shortcutKey { get; set; }

        public ControlTypeEnum controlType => ControlTypeEnum.BarSubItem;

        public object data { get; set; }

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.None;

        public string itemCaption { get => this.Text; set => setCaption(value); }

        public Image itemImage { get => this.Image; set => this.Image = value; }

        /// <summary>
        /// A plain value, not tied to the item's Checked state.
        /// </summary>
        public CheckState itemChecked { get; set; }

        public bool itemVisible { get => this.Available; set => setVisible(value); }

        public bool itemEnable { get => this.Enabled; set => setEnable(value); }

        public bool itemBeginGroup { get; set; }

        public string tip { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public int index { get; set; }

        public string tabKey { get; set; }

        #region IControl 成员
        public event EventHandler<ControlClickArgs> ItemMouseClick;

        /// <summary>
        /// Children inherit this item's mainCtl. Only _ContextMenuButton children reach
        /// DropDown.Items; other kinds are recorded but not displayed.
        /// </summary>
        public void addChildItem(IControl control)
        {
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            childControls.Add(control);
            control.parentControl = this;
            control.mainCtl = mainCtl;

            if (control is _ContextMenuButton)
                this.DropDown.Items.Add(control as _ContextMenuButton);
        }

        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs
            {
                Control = this,
                Data = e
            });
        }

        public void refreshStatus()
        {
            GarneVex.Instance.RefreshControlStatus(this);
        }

        public void removeChildItem(IControl control)
        {
        }

        public void removeChildItemAll()
        {
        }

        public void removeItem()
        {
            parentControl?.removeChildItem(this);
        }

        public void setCaption(string caption)
        {
            this.Text = caption;
        }

        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string tip)
        {
            this.ToolTipText = tip;
        }

        public void setVisible(bool flag)
        {
            this.Available = flag;
            this.Visible = flag;
        }

        public IControl CloneControl()
        {
            return null;
        }

        public void OnShortcutKeyPress()
        {

        }
        #endregion
    }

    /// <summary>
    /// The popup that the manager fills and shows. ClickControl and data are set before it opens.
    /// </summary>
    public class _ContextMenuStrip : ContextMenuStrip, IControl, IMenuStrip
    {
        public _ContextMenuStrip()
        {
        }

        void _ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        public string tabKey { get; set; }
        public string controlKey { get => this.Name; set => this.Name = value; }

        public string actionKey { get; set; }

        public IElement Element { get; set; }

        public string args { get; set; }

        public string shortcutKey { get; set; }

        public ControlTypeEnum controlType
        {
            get { return ControlTypeEnum.ContextMenuStrip; }
        }

        public object data { get; set; }

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.None;

        /// <summary>
        /// Stored only; setCaption does not change any displayed text.
        /// </summary>
        public string itemCaption { get; set; }
        public CheckState itemChecked { get; set; }

        public bool itemVisible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.setVisible(value);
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
                this.setEnable(value);
            }
        }

        public bool itemBeginGroup { get; set; }

        public string tip { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public int index { get; set; }

        /// <summary>
        /// The object that was right-clicked. ShowMenuStripToControl uses it as the owner.
        /// </summary>
        public Object ClickControl { get; set; }

        public IList<IControl> MenuItems
        {
            get
            {
                // The same list instance as childControls, not a copy.
                return childControls;
            }
        }

        public Image itemImage { get; set; }

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs
            {
                Control = this,
                Data = e
            });
        }

        public void addChildItem(IControl control)
        {
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }

            childControls.Add(control);
            control.parentControl = this;
            // Children take the strip's mainCtl. Items of any other type are recorded in
            // childControls but never shown.
            control.mainCtl = mainCtl;

            // Button, separator and dropdown are the only types that become visible entries in
            // Items.
            if (control is _ContextMenuButton)
                this.Items.Add(control as ToolStripMenuItem);
            else if (control is _ContextMenuSeparator)
                this.Items.Add(control as _ContextMenuSeparator);
            else if (control is _ContextMenuDropDown)
                this.Items.Add(control as _ContextMenuDropDown);
        }

        public void removeChildItem(IControl control)
        {
            // Only the bookkeeping list changes here; the item stays in Items.
            childControls.Remove(control);
            if (control.childControls == null)
                return;
            //同时移除子项中的ControlItem
            foreach (IControl item in control.childControls)
            {
                if (item == null) { continue; }
                item.removeChildItem(item);
            }
        }

        public void removeChildItemAll()
        {
            // Clears only the bookkeeping list; entries in Items stay until Items is cleared.
            childControls?.Clear();
        }

        public void removeItem()
        {
            parentControl?.removeChildItem(this);
        }

        public void setCaption(string caption)
        {
        }

        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string tip)
        {
        }

        /// <summary>
        /// The strip opens only through ShowMenuStripToScreen/ShowMenuStripToControl, at a right-click;
        /// true leaves it for that (panels set it on a strip they are still filling), false closes it.
        /// </summary>
        public void setVisible(bool flag)
        {
            if (!flag)
                this.Visible = false;
        }

        #region IMenuStrip

        public void ShowMenuStripToScreen(Point screenLocation)
        {
            // The point is in screen coordinates, and no owner control is involved.
            this.Show(screenLocation);
        }

        public IControl ConvertToControl()
        {
            return this;
        }

        public void ShowMenuStripToControl(Point screenLocation)
        {
            // ContextMenuStrip.Show(Control, Point) places the menu relative to c's client area,
            // so the point is read in c's coordinates. Nothing is shown when ClickControl is not a
            // Control.
            Control c = ClickControl as Control;
            if (c != null)
                this.Show(c, screenLocation);
        }
        #endregion

        public void refreshStatus()
        {
            GarneVex.Instance.RefreshControlStatus(this);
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
