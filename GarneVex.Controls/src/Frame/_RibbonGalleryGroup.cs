/*
 * Gives a DevExpress GalleryItemGroup the IControl members as plain storage. Every property here
 * is an auto-property and every method body is empty, with CloneControl returning null. Setting
 * itemCaption, itemVisible, itemEnable or tip therefore only stores the value and does not alter
 * the group itself, and childControls is never linked to the gallery items the group holds.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars.Ribbon;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    public class _RibbonGalleryGroup : GalleryItemGroup, IControl
    {
        public string tabKey { get; set; }

        /// <summary>
        /// A plain stored value; the drop-down and edit items instead map controlKey onto Name.
        /// </summary>
        public string controlKey { get; set; }
        public string actionKey { get; set; }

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
        public string args { get; set; }

        public string shortcutKey { get; set; }

        /// <summary>
        /// Settable here and starting at the enum's default value, whereas the drop-down and edit
        /// items return a fixed type.
        /// </summary>
        public ControlTypeEnum controlType { get; set; }

        public object data { get; set; }
        public string itemCaption { get; set; }

        public System.Drawing.Image itemImage { get; set; }

        public System.Windows.Forms.CheckState itemChecked { get; set; }
        /// <summary>
        /// As an auto-property it reads false until set, whatever the group's actual display state.
        /// </summary>
        public bool itemVisible { get; set; }

        public bool itemEnable { get; set; }

        public bool itemBeginGroup { get; set; }

        public string tip { get; set; }

        public int width { get; set; }
        public int height { get; set; }
        /// <summary>
        /// Has no initializer, so it does not start at BarItemLocation.Page as the drop-down and
        /// edit items do.
        /// </summary>
        public BarItemLocation itemLocation { get; set; }

        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public IElement Element { get; set; }

        public int index { get; set; }

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        public string BuyVipBuriedCode
        {
            get;
            set;
        }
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

        public IControl CloneControl()
        {
            return null;
        }
        public void OnShortcutKeyPress()
        {
        }
    }
}
