/*
 * A WinForms menu item that implements the framework's IControl so it can be placed in a
 * _ContextMenuStrip or a _ContextMenuGroup. Its key, caption, checked state, visibility, enabled
 * state, image and tooltip map onto the ToolStripMenuItem members Name, Text, Checked,
 * Available/Visible, Enabled, Image and ToolTipText. A WinForms Click is raised again as
 * ItemMouseClick, carrying this item and its parent's data; the show methods of _ContextMenu set
 * that data just before the menu opens. The item is a leaf: adding or removing children does
 * nothing.
 */
using System.Windows.Forms;
using GarneVex.Core;
using System.Drawing;
using System.Collections.Generic;

using System.Drawing.Drawing2D;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

using System;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    public class _ContextMenuButton : ToolStripMenuItem, IControl
    {

        public BarItemLocation itemLocation { get; set; }= BarItemLocation.Bar;

        public _ContextMenuButton()
        {
            // The handler is attached once, so each WinForms click raises ItemMouseClick once.
            this.Click += _ContextMenuButton_Click;
        }

        /// <summary>
        /// The data comes from the parent, not from this item. When the item sits directly in the
        /// shared strip, the parent's data is the object passed to the _ContextMenu show call, such
        /// as the right-clicked tree node.
        /// </summary>
        private void _ContextMenuButton_Click(object sender, System.EventArgs e)
        {
            var data = this.parentControl?.data;
            ItemMouseClick?.Invoke(sender, new ControlClickArgs
            {
                Control = this,
                Data = data
            });
        }

        #region 属性
        /// <summary>
        /// The key is the WinForms Name, so setting either one sets both; _ContextMenu matches
        /// items and strips on this value.
        /// </summary>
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
                return ControlTypeEnum.Button;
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



        /// <summary>
        /// Only two states are kept: setting Indeterminate gives Unchecked, and Indeterminate is
        /// never returned.
        /// </summary>
        public System.Windows.Forms.CheckState itemChecked
        {
            get
            {
                if (this.Checked)
                    return System.Windows.Forms.CheckState.Checked;
                else
                    return System.Windows.Forms.CheckState.Unchecked;
            }
            set
            {
                if (value == System.Windows.Forms.CheckState.Checked)
                    this.Checked = true;
                else
                    this.Checked = false;
            }
        }

        public string tabKey { get; set; }

        /// <summary>
        /// This reads Available rather than Visible, because WinForms reports Visible as false
        /// while the menu is closed. _ContextMenu filters on this value before the strip opens.
        /// </summary>
        public bool itemVisible
        {
            get
            {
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

        public string BuyVipBuriedCode { get; set; }
        #endregion

        #region 事件
        #region MouseClick
        public event System.EventHandler<ControlClickArgs> ItemMouseClick;
        #endregion

        /// <summary>
        /// Here Data is the EventArgs, not the parent's data used by the Click path.
        /// </summary>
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
        /// A leaf item: the child add and remove methods do nothing.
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

        /// <summary>
        /// Removal goes through the parent, so it does nothing when no parent is set.
        /// </summary>
        public void removeItem()
        {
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

        /// <summary>
        /// Available is the state that itemVisible reads back; Visible is set as well.
        /// </summary>
        public void setVisible(bool flag)
        {
            this.Available = flag;
            this.Visible = flag;
        }



        /// <summary>
        /// Hands the item to VelviVio.Instance.RefreshControlStatus. _ContextMenu.RefreshStatus
        /// calls this after setting data and before reading itemVisible.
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
