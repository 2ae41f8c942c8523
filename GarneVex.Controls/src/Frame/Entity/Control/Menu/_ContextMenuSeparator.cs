/*
 * A ToolStripSeparator that also implements IControl, so a separator can stand among the
 * configured context-menu items. Its properties are plain stored values that do not change how the
 * separator looks. Each IControl method has an empty body, and CloneControl returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame.Entity.Control.Menu
{
    public class _ContextMenuSeparator : ToolStripSeparator, IControl
    {
        public string controlKey { get; set; }

        public string actionKey { get; set; }
        public EnumVipType? VipType { get; set; }
        public string VipMessage { get; set; }

        public string args { get; set; }

        public string shortcutKey { get; set; }

        /// <summary>
        /// Get-only and never assigned here, so it always holds the enum's default value.
        /// </summary>
        public ControlTypeEnum controlType { get; }

        public object data { get; set; }

        public IElement Element { get; set; }

        public string itemCaption { get; set; }
        public Image itemImage { get; set; }
        public System.Windows.Forms.CheckState itemChecked { get; set; }
        public bool itemVisible { get; set; }
        public bool itemEnable { get; set; }
        public bool itemBeginGroup { get; set; }
        public string tip { get; set; }

        public int width { get; set; }
        public int height { get; set; }
        public BarItemLocation itemLocation { get; set; }
        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        /// <summary>
        /// Not initialized here; it stays null unless a caller assigns a list.
        /// </summary>
        public IList<IControl> childControls { get; set; }

        /// <summary>
        /// Declared for IControl; nothing in this class raises it.
        /// </summary>
        public event EventHandler<ControlClickArgs> ItemMouseClick;

        public int index { get; set; }

        public string tabKey { get; set; }
        public string BuyVipBuriedCode { get; set; }
        public void addChildItem(IControl control)
        {

        }

        public void controlMouseClick(object sender, EventArgs e)
        {

        }

        public void refreshStatus()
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

        }

        /// <summary>
        /// The caption argument is dropped; the separator's Text is not changed.
        /// </summary>
        public void setCaption(string caption)
        {


        }

        public void setEnable(bool flag)
        {

        }

        public void setTip(string tip)
        {


        }

        public void setVisible(bool flag)
        {


        }

        /// <summary>
        /// Callers get null instead of a copy and must handle that.
        /// </summary>
        public IControl CloneControl()
        {
            return null;
        }



        public void OnShortcutKeyPress()
        {

        }
    }
}
