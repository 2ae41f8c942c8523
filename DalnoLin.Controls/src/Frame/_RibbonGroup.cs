/*
 * Makes a DevExpress RibbonPageGroup act as an application IRibbon and IControl container for
 * ribbon items. Caption, glyph, visibility, enabled state and controlKey map onto the group's
 * Text, Glyph, Visible, Enabled and Name. tip reads and writes a tooltip line created in the
 * constructor. Children are kept in childControls and linked into the group's ItemLinks at
 * matching positions, and createChildItem and insertChildItem build buttons or drop-downs through
 * GetControl. A click on the group's caption button, which is hidden by default, is raised as
 * ItemMouseClick.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    public class _RibbonGroup : DevExpress.XtraBars.Ribbon.RibbonPageGroup, IRibbon, IControl
    {
        /// <summary>
        /// Tooltip line appended to SuperTip in the constructor; tip reads and writes its Text.
        /// </summary>
        private ToolTipItem toolTipItem;
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.RibbonButton;

        /// <summary>
        /// Reuses an existing SuperTip or creates one, then appends the tooltip line. The caption
        /// button starts hidden, so CaptionButtonClick, and with it ItemMouseClick, fires only
        /// after a caller sets ShowCaptionButton. Text clipping of the caption is turned off.
        /// </summary>
        public _RibbonGroup()
        {
            if (SuperTip == null)
            {
                SuperTip = new DevExpress.Utils.SuperToolTip();
            }
            toolTipItem = new ToolTipItem();
            toolTipItem.Text = tip;
            SuperTip.Items.Add(toolTipItem);

            CaptionButtonClick += _RibbonGroup_CaptionButtonClick;//图标点击事件
            AllowTextClipping = false;
            ShowCaptionButton = false;//默认不显示功能组图标
        }

        /// <summary>
        /// Forwards a caption-button click as ItemMouseClick with the DevExpress event args as
        /// Data.
        /// </summary>
        private void _RibbonGroup_CaptionButtonClick(object sender, RibbonPageGroupEventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }

        #region 接口
        public string tabKey { get; set; }
        public IElement Element { get; set; }
        public bool checkStyle { get; set; }

        /// <summary>
        /// Stored only; the group's look does not change with it.
        /// </summary>
        public CheckState itemChecked { get; set; }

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
        public IControl parentControl { get; set; }
        public IList<IControl> childControls { get; set; }
        public object data { get; set; }
        public bool itemVisible
        {
            get
            {
                // Reflects the group's Visible flag, which setVisible writes directly.
                return this.Visible;
            }
            set
            {
                setVisible(value);
            }
        }
        public IControl mainCtl { get; set; }
        public string controlKey
        {
            // controlKey is the group's Name, so both always hold the same value.
            get => Name;
            set => Name = value;
        }
        public string actionKey { get; set; }
        public string args { get; set; }
        public string shortcutKey { get; set; }
        public ControlTypeEnum controlType
        {
            get
            {
                return ControlTypeEnum.Group;
            }
        }

        public System.Drawing.Color CheckedColor { get; set; }
        public string tip
        {
            get
            {
                return toolTipItem.Text;
            }
            set
            {
                toolTipItem.Text = value;
            }
        }
        public string itemCaption
        {
            get
            {
                return Text;
            }
            set
            {
                setCaption(value);
            }
        }

        public int index { get; set; }
        public Image itemImage
        {
            get
            {
                return Glyph;
            }
            set
            {
                Glyph = value;
            }
        }
        /// <summary>
        /// Stored only; it is not applied to the group.
        /// </summary>
        public Image itemLargeImage { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        /// <summary>
        /// Stored only; unlike the item classes, no RibbonWrap conversion happens here.
        /// </summary>
        public RibbonStyles itemRibbonStyle { get; set; }
        #endregion
        public event EventHandler<ControlClickArgs> ItemMouseClick;

        public void controlMouseClick(object sender, System.EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }

        /// <summary>
        /// The child must be a non-null BarItem: it is given this group as parent and the current
        /// mainCtl, then cast for ItemLinks.Add. A later change to this.mainCtl does not reach
        /// children added earlier.
        /// </summary>
        public void addChildItem(IControl control)
        {
            if (childControls is null)
            {
                childControls = new List<IControl>();
            }
            childControls.Add(control);
            control.parentControl = this;
            control.mainCtl = this.mainCtl;

            ItemLinks.Add((BarItem)control);

        }


        /// <summary>
        /// Removes the control from the list and its link from ItemLinks; a control that is not a
        /// BarItem makes the cast throw.
        /// </summary>
        public void removeChildItem(IControl control)
        {
            if (childControls is not null)
            {
                childControls.Remove(control);
            }
            if (ItemLinks is not null)
            {
                ItemLinks.Remove((BarItem)control);
            }
        }

        /// <summary>
        /// Clears both the list and all item links; children keep their parentControl.
        /// </summary>
        public void removeChildItemAll()
        {
            if (childControls is not null)
            {
                childControls.Clear();
            }
            if (ItemLinks is not null)
            {
                ItemLinks.Clear();
            }
        }
        /// <summary>
        /// Detaches the group through the parent's removeChildItem; with no parent nothing happens.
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
            Text = caption;
        }

        public void setEnable(bool flag)
        {
            Enabled = flag;
        }

        public void setTip(string _tip)
        {
            tip = _tip;
        }

        public void setVisible(bool flag)
        {
            Visible = flag;
        }

        public IControl convertToControl()
        {
            return this;
        }

        /// <summary>
        /// Has no body, so groups are not refreshed through GarneVex the way the items are.
        /// </summary>
        public void refreshStatus()
        {

        }

        /// <summary>
        /// Builds a child through GetControl and appends it; an unsupported type returns null and
        /// adds nothing.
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
        /// Like createChildItem, but at index; index must lie in 0..count of childControls, or
        /// List.Insert throws before ItemLinks is touched.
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
        /// Uses the same index for childControls and ItemLinks, so they stay aligned only while
        /// both hold the same items in the same order.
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

            this.ItemLinks.Insert(index, (BarItem)control);
        }

        /// <summary>
        /// Builds only Button, through PluginButton, and DropDownButton, through PluginDropDown;
        /// every other type yields null.
        /// </summary>
        private IControl GetControl(ControlTypeEnum controlType)
        {
            IControl item = null;
            switch (controlType)
            {
                case ControlTypeEnum.Button:
                    item = (new PluginButton()).CreateItemControl();
                    break;
                case ControlTypeEnum.DropDownButton:
                    item = (new PluginDropDown()).CreateItemControl();
                    break;
                default:
                    break;
            }
            return item;
        }

        /// <summary>
        /// Returns null, so callers get no copy of the group.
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
