/*
 * Groups ribbon items shown in the ribbon's page header area; the header is not a bar item itself.
 * GetControl builds children from a control type. Each child is recorded in childControls with
 * this header as parent and receives the same mainCtl. When that mainCtl is a _RibbonControl, each
 * child must be a BarItem and is also linked into PageHeaderItemLinks. mainCtl therefore has to be
 * set before children are added, or they stay only in the list. Clicks are reported through
 * ItemMouseClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using System.Drawing.Imaging;
using System.Drawing.Design;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;


namespace DalnoLin.Frame
{
    public class _RibbonHeader : IRibbon, IControl
    {
        public string tabKey { get; set; }

        public string controlKey { get; set; }
        public ControlTypeEnum controlType { get { return ControlTypeEnum.header; } }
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
        public string args { get; set; }
        public string shortcutKey { get; set; }

        public bool checkStyle { get; set; }

        public Image itemImage { get; set; }
        public Image itemLargeImage { get; set; }

        public int width { get; set; }
        public int height { get; set; }

        public RibbonStyles itemRibbonStyle { get; set; }

        public event EventHandler<ControlClickArgs> ItemMouseClick;
        /// <summary>
        /// Re-raises a click as ItemMouseClick. The original sender passes through unchanged, and
        /// the args wrap this header and the original event args. With no subscribers nothing
        /// happens.
        /// </summary>
        public void controlMouseClick(object sender, EventArgs e)
        {
            if (ItemMouseClick != null)
            {
                ItemMouseClick(sender, new ControlClickArgs() { Control = this, Data = e });
            }
        }

        /// <summary>
        /// The list is created on first use and the child appended to it before the link is made at
        /// the end of PageHeaderItemLinks. The (BarItem) cast throws InvalidCastException for a
        /// child that is not a bar item, and by then the child is already in childControls.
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

            var ctl = mainCtl as _RibbonControl;
            if (ctl != null)
            {
                BarItem barControl = (BarItem)control;

                ctl.PageHeaderItemLinks.Add(barControl);
            }
        }

        public IControl convertToControl()
        {
            return this;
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

        public void refreshStatus()
        {

        }

        /// <summary>
        /// Returns null and adds nothing when GetControl does not know the type, so callers must
        /// check the result.
        /// </summary>
        public IControl createChildItem(ControlTypeEnum controlType)
        {
            var control = GetControl(controlType);
            if (control != null)
            {
                addChildItem(control);
            }
            return control;
        }

        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            var control = GetControl(controlType);
            if (control != null)
            {
                insertItem(control, index);
            }
            return control;
        }

        /// <summary>
        /// The same index is used for childControls and PageHeaderItemLinks, so positions match
        /// only while both hold the same items in the same order. An index beyond the list's count
        /// throws ArgumentOutOfRangeException from List.Insert before any link is touched.
        /// </summary>
        private void insertItem(IControl control, int index)
        {
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            childControls.Insert(index, control);
            control.parentControl = this;
            control.mainCtl = mainCtl;

            var ctl = mainCtl as _RibbonControl;
            if (ctl != null)
            {
                BarItem barControl = (BarItem)control;

                ctl.PageHeaderItemLinks.Insert(index, barControl);
            }
        }


        /// <summary>
        /// Maps button, dropDown and editBox to the item returned by CreateItemControl on a new
        /// PluginButton, PluginDropDown or PluginEdit. Every other type yields null.
        /// </summary>
        private IControl GetControl(ControlTypeEnum controlType)
        {
            IControl control = null;
            switch (controlType)
            {
                case ControlTypeEnum.button:
                    control = new PluginButton().CreateItemControl();
                    break;
                case ControlTypeEnum.dropDown:
                    control = new PluginDropDown().CreateItemControl();
                    break;
                case ControlTypeEnum.editBox:
                    control = new PluginEdit().CreateItemControl();
                    break;
                default:
                    break;
            }

            return control;
        }

        public IControl CloneControl()
        {
            return null;
        }

        public void OnShortcutKeyPress()
        {
            
        }

        /// <summary>
        /// Defaults to Settings, which _RibbonToolbar treats like QuickToolbar when it places a
        /// child's link.
        /// </summary>
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Settings;
    }
}
