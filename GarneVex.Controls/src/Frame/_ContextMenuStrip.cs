/*
 * A WinForms ContextMenuStrip that implements IControl and IMenuStrip. It serves both as a stored
 * menu definition inside _ContextMenu and as the single shared strip shown on right-click.
 * childControls holds framework bookkeeping, and each added child gets this strip as its parent.
 * The WinForms Items, which are what gets drawn, are filled only with buttons, separators and
 * drop-downs. Before showing, the caller sets ClickControl to the owning control and data to the
 * object that buttons pass to click handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarneVex.Core;
using System.ComponentModel;

using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Frame.Entity.Control.Menu;
using GarneVex.Core.Interface.Authority;
using System.Drawing;

namespace GarneVex.Frame
{
    public class _ContextMenuStrip : ContextMenuStrip, IControl, IMenuStrip
    {

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Bar;

        public _ContextMenuStrip()
        {
        }

        public string tabKey { get; set; }

        private void _ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
        }

        #region 属性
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

        public IElement Element { get; set; }
        public string args { get; set; }
        public string shortcutKey { get; set; }

        public ControlTypeEnum controlType
        {
            get
            {
                return ControlTypeEnum.MenuStrip;
            }
        }

        /// <summary>
        /// Buttons added directly to this strip read this value through parentControl when they are
        /// clicked.
        /// </summary>
        public object data { get; set; }

        public string itemCaption { get; set; }

        public System.Windows.Forms.CheckState itemChecked { get; set; }
        public bool itemVisible
        {
            get
            {
                return this.Visible;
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

        /// <summary>
        /// Must be a Control for ShowMenuStripToControl to open the strip.
        /// </summary>
        public object ClickControl { get; set; }

        /// <summary>
        /// The same list object as childControls, so changes appear in both. It is null until the
        /// first addChildItem.
        /// </summary>
        public IList<IControl> MenuItems
        {
            get
            {
                return childControls;
            }
        }

        public Image itemImage { get; set; }

        public string BuyVipBuriedCode { get; set; }

        #endregion

        #region 事件

        #region MouseClick

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        #endregion
        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs
            {
                Control = this,
                Data = e
            });
        }
        #endregion


        #region 方法
        /// <summary>
        /// A child of any other IControl type is recorded in childControls but not drawn.
        /// </summary>
        public void addChildItem(IControl control)
        {

            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            this.childControls.Add(control);

            control.parentControl = this;
            control.mainCtl = this.mainCtl;
            if (control is _ContextMenuButton)
                this.Items.Add((_ContextMenuButton)control);
            else if (control is _ContextMenuSeparator)
                this.Items.Add((_ContextMenuSeparator)control);
            else if (control is _ContextMenuDropDown)
                this.Items.Add((_ContextMenuDropDown)control);
        }



        public void removeChildItem(IControl control)
        {
            this.childControls.Remove(control);
            foreach (IControl item in control.childControls ?? new List<IControl>())
            {
                item?.removeChildItem(item);
            }
        }

        /// <summary>
        /// Clears only the bookkeeping list; _ContextMenu clears Items itself when it resets the
        /// shared strip.
        /// </summary>
        public void removeChildItemAll()
        {
            this.childControls?.Clear();
        }

        public void removeItem()
        {
            this.parentControl?.removeChildItem(this);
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



        /// <summary>
        /// Opens at screen coordinates, independent of ClickControl.
        /// </summary>
        public void ShowMenuStripToScreen(Point screenLocation)
        {
            this.Show(screenLocation);
        }

        public IControl ConvertToControl()
        {
            return this;
        }


        /// <summary>
        /// Show(Control, Point) places the strip relative to ClickControl. Nothing happens when
        /// ClickControl is not a Control.
        /// </summary>
        public void ShowMenuStripToControl(Point screenLocation)
        {
            Control menustripControl = this.ClickControl as Control;
            if (menustripControl != null)
                this.Show(menustripControl, screenLocation);
        }

        /// <summary>
        /// Hands the strip to VelviVio.Instance.RefreshControlStatus, as the buttons do.
        /// </summary>
        public void refreshStatus()
        {
            VelviVio.Instance.RefreshControlStatus(this);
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
}
