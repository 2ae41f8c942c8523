/*
 * Wraps a WinForms submenu item so the menu framework can handle it as a node in its IControl
 * tree. addChildItem records each child in childControls, points the child's parentControl back
 * here and hands down mainCtl. The IControl properties read and write WinForms state directly: the
 * key is Name, the caption is Text and visibility is Available. The remove-child methods do
 * nothing, so children stay in both childControls and the drop-down. refreshStatus passes the
 * entry to VelviVio.Instance, which sets its state.
 */
using System;
using System.Collections.Generic;
using GarneVex.Core;
using System.Windows.Forms;
using System.Drawing;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    /// <summary>
    /// Submenu entry whose button children show in the drop-down list.
    /// </summary>
    public class _ContextMenuDropDown : ToolStripMenuItem, IControl
    {

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Bar;

        public _ContextMenuDropDown() 
        {
        }

        /// <summary>
        /// Hides the entry when none of its drop-down items is available; it is not subscribed in
        /// the shown code.
        /// </summary>
        private void _ContextMenuDropDown_DropDownOpening(object sender, EventArgs e)
        {
            // Starting false means an entry with no drop-down items ends hidden; one available
            // child is enough, e.g. three children with only the second available gives true.
            var show = false;
            var itemChild = this.DropDownItems;
            foreach (var child in itemChild)
            {
                // Items that are not IControl cast to null and throw here.
                var control = child as IControl;
                if (control.itemVisible)
                {
                    show = true;
                }
            }
            // Only Visible is set here, not Available.
            this.Visible = show;
        }



        #region 属性
        public IElement Element { get; set; }
        public string controlKey
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        public string actionKey { get; set; }
        public EnumVipType? VipType { get; set; }
        public string VipMessage { get; set; }
        public string args { get; set; }
        public string shortcutKey { get; set; }

        public ControlTypeEnum controlType
        {
            get
            {
                // Fixed value, whatever children this entry holds.
                return ControlTypeEnum.DropDownButton;
            }
        }
        public object data { get; set; }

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

        /// <summary>
        /// A plain stored value, not tied to the WinForms Checked state.
        /// </summary>
        public System.Windows.Forms.CheckState itemChecked { get; set; }
        public bool itemVisible
        {
            get
            {
                // Available is used because Visible stays false while the owning menu is closed.
                return this.Available;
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
        public string tip { get; set; }

        public int width { get; set; }
        public int height { get; set; }



        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public int index { get; set; }

        public string tabKey { get; set; }

        public string BuyVipBuriedCode { get; set; }
        #endregion


        #region 事件
        #region MouseClick
        public event EventHandler<ControlClickArgs> ItemMouseClick;
        #endregion


        #endregion

        #region 方法
        public void addChildItem(IControl control)
        {
            // The list is created lazily, so childControls is null until the first child is added.
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            this.childControls.Add(control);

            control.parentControl = this;
            // mainCtl is copied when the child is added, so a later change to this entry's mainCtl
            // does not reach children added before it.
            control.mainCtl = this.mainCtl;

            // Only buttons are added to the visible drop-down; other child kinds are tracked in
            // childControls only.
            if(control is _ContextMenuButton)
            this.DropDown.Items.Add((_ContextMenuButton)control);
        }

        public void controlMouseClick(object sender, EventArgs e)
        {
            // Data carries the EventArgs passed in, not this entry's data property.
            ItemMouseClick?.Invoke(sender, new ControlClickArgs
            {
                Control = this,
                Data = e
            });
        }

        public void refreshStatus()
        {
            VelviVio.Instance.RefreshControlStatus(this);
        }

        /// <summary>
        /// Does nothing, so a removed child stays in childControls and in DropDownItems.
        /// </summary>
        public void removeChildItem(IControl control)
        {
        }

        public void removeChildItemAll()
        {
        }

        public void removeItem()
        {
            // The parent decides what is removed; a _ContextMenuStrip parent drops this entry from
            // childControls but leaves its WinForms item in place.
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

        public void setTip(string tip)
        {
            this.ToolTipText = tip;
        }

        public void setVisible(bool flag)
        {
            // Both are set so the state holds whether or not the menu is currently shown.
            this.Available = flag;
            this.Visible = flag;
        }

        public IControl CloneControl()
        {
            // Returns no copy; callers get null.
            return null;
        }

        public void OnShortcutKeyPress()
        {

        }

        #endregion
    }
}
