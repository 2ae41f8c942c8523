/*
 * Represents the ribbon's page-header area as an IControl without being a DevExpress control
 * itself. Most properties are plain stored values, and the caption, enable, tip, visibility and
 * remove methods have no effect. Child items are recorded in childControls and, when mainCtl is a
 * _RibbonControl, also placed into that control's PageHeaderItemLinks at the matching position, so
 * children must be BarItems. createChildItem and insertChildItem build buttons, edit fields or
 * drop-downs through GetControl before attaching them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

namespace GarneVex.Frame
{
    public class _RibbonHeader : IRibbon, IControl
    {
        #region Action接口实现

        public string tabKey { get; set; }
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Ribbon;

        public string controlKey { get; set; }

        public ControlTypeEnum controlType
        {
            // Fixed type tag that marks this object as the header.
            get { return ControlTypeEnum.ITEM_HEADER; }
        }

        public object data { get; set; }

        public string itemCaption { get; set; }

        public CheckState itemChecked { get; set; }

        public bool itemVisible { get; set; }

        public bool itemEnable { get; set; }

        public bool itemBeginGroup { get; set; }

        public IElement Element { get; set; }

        public string tip { get; set; }

        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public int index { get; set; }

        public string actionKey { get; set; }

        public EnumVipType? VipType { get; set; }

        public string VipMessage { get; set; }

        public string args { get; set; }

        public string shortcutKey { get; set; }

        public bool checkStyle { get; set; }

        public Image itemImage { get; set; }

        public Image itemLargeImage { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        public RibbonStyles itemRibbonStyle { get; set; }

        public string BuyVipBuriedCode { get; set; }

        #endregion

        #region 事件

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        #endregion

        #region 事件

        /// <summary>
        /// Raises ItemMouseClick with this header as the Control and the incoming args as Data.
        /// </summary>
        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs() { Control = this, Data = e });
        }

        #endregion

        #region Action对象操作实现

        public void InsertChildByIndex(IControl control)
        {
            // With an empty or missing list, the control is appended through addChildItem, which
            // also links the item when mainCtl is a _RibbonControl.
            if ((this.childControls == null || this.childControls.Count == 0))
            {
                this.addChildItem(control);
                return;
            }
            else
            {
                // Picks the child with the largest index below the new one. Example: children
                // indexed 2 and 7 and a new index 5 give start = the index-2 child, so insertion
                // happens at its position plus one.
                var start = this.childControls.Where(o => o.index < control.index)?.OrderBy(o => o.index)?.LastOrDefault();
                if (start != null)
                {
                    // Insertion happens only when mainCtl is a _RibbonControl; otherwise the
                    // control is neither stored nor linked.
                    if (this.mainCtl is _RibbonControl rbc)
                    {
                        var index = this.childControls.IndexOf(start);
                        // This path adds the header link and records the control in childControls
                        // at the same position.
                        this.insertItem(control, index + 1);
                    }
                }
                else
                {
                    // No smaller index exists, so the control goes first, again only under a
                    // _RibbonControl.
                    if (this.mainCtl is _RibbonControl rbc)
                    {
                        this.insertItem(control, 0);
                    }
                }
            }
        }

        public void addChildItem(IControl control)
        {
            if (this.childControls == null)
                this.childControls = new List<IControl>();
            this.childControls.Add(control);
            control.parentControl = this;
            control.mainCtl = this.mainCtl;
            // Unlike InsertChildByIndex, the child stays in childControls even without a
            // _RibbonControl; it is simply not added to the header links.
            if (this.mainCtl is _RibbonControl rbc)
            {
                // Throws InvalidCastException if the control is not a BarItem.
                BarItem item = (BarItem)control;
                rbc.PageHeaderItemLinks.Add(item);
            }
        }

        public IControl convertToControl()
        {
            return this;
        }

        /// <summary>
        /// This method and the mutators below do nothing, so removals and state changes on the
        /// header leave its children and stored properties unchanged.
        /// </summary>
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

        public void refreshStatus()
        {
        }

        public IControl createChildItem(ControlTypeEnum controlType)
        {
            var childControl = GetControl(controlType);
            if (childControl != null)
            {
                this.addChildItem(childControl);
            }

            return childControl;
        }

        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            // Unsupported types return null without touching any list.
            var childControl = GetControl(controlType);
            if (childControl != null)
            {
                this.insertItem(childControl, index);
            }
            return childControl;
        }

        private void insertItem(IControl control, int index)
        {
            if (this.childControls == null)
                this.childControls = new List<IControl>();
            this.childControls.Insert(index, control);
            control.parentControl = this;

            control.mainCtl = this.mainCtl;
            if (this.mainCtl is _RibbonControl rbc)
            {
                BarItem item = (BarItem)control;
                // Header link positions are taken to match childControls positions, which holds
                // only while PageHeaderItemLinks contains just this header's children in the same
                // order.
                rbc.PageHeaderItemLinks.Insert(index, item);
            }
        }

        /// <summary>
        /// Supports VIEW_MENU, INPUT_FRAME and ITEM_BUTTON; INPUT_FRAME, built through PluginEdit,
        /// is the one type the group wrapper does not offer.
        /// </summary>
        private IControl GetControl(ControlTypeEnum controlType)
        {
            IControl ctl = null;
            switch (controlType)
            {
                //控件类型的视图菜单
                case ControlTypeEnum.VIEW_MENU:
                    ctl = new PluginButton().CreateItemControl();
                    break;
                case ControlTypeEnum.INPUT_FRAME:
                    ctl = new PluginEdit().CreateItemControl();
                    break;
                case ControlTypeEnum.ITEM_BUTTON:
                    ctl = new PluginDropDown().CreateItemControl();
                    break;
            }
            return ctl;
        }

        public IControl CloneControl()
        {
            // Cloning is not supported; null is always returned.
            return null;
        }

        public void OnShortcutKeyPress()
        {
        }

        #endregion
    }
}
