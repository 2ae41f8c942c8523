/*
 * Places ribbon items outside the pages: the quick access toolbar, the caption bar, or the left or
 * right of the status bar, chosen by each child's itemLocation. Children are recorded in
 * childControls with this object as parent and inherit its mainCtl. When that mainCtl is a
 * _RibbonControl, a bar item is linked directly. A repository editor is first wrapped in a new
 * BarEditItem that copies its caption, visibility, enablement, tooltip and size. Value changes of
 * wrapped editors come back through Editbarbtn_EditValueChanged as clicks on the editor. Inserted
 * links are placed next to those of neighbouring children.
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
    public class _RibbonToolbar : IRibbon, IControl
    {
        public string controlKey { get; set; }
        public string tabKey { get; set; }
        public ControlTypeEnum controlType
        {
            get
            {
                return ControlTypeEnum.toolbar;
            }
        }

        public object data { get; set; }
        public string itemCaption { get; set; }

        public CheckState itemChecked { get; set; }

        public bool itemVisible { get; set; }

        public bool itemEnable { get; set; }

        public bool itemBeginGroup { get; set; }

        public string tip { get; set; }

        public IControl mainCtl { get; set; }
        public IElement Element { get; set; }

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
        public void controlMouseClick(object sender, EventArgs e)
        {
            if (ItemMouseClick != null)
            {
                ItemMouseClick(sender, new ControlClickArgs() { Control = this, Data = e });
            }
        }


        /// <summary>
        /// The list is updated and mainCtl copied before any link is made. If mainCtl is not a
        /// _RibbonControl at that moment, the child exists only in childControls.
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
                BarItem barItem = null;
                // Bar items are linked as they are, while repository editors need a BarEditItem
                // host to appear in a link collection.
                if (control is BarItem)
                {
                    barItem = control as BarItem;
                }
                else if (control is DevExpress.XtraEditors.Repository.RepositoryItem)
                {
                    var editbar = new BarEditItem();
                    editbar.Caption = control.itemCaption;
                    // false maps to Never, so an invisible editor is not shown at any ribbon size.
                    editbar.Visibility = control.itemVisible ? BarItemVisibility.Always : BarItemVisibility.Never;
                    editbar.Enabled = control.itemEnable;
                    DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem = control as DevExpress.XtraEditors.Repository.RepositoryItem;
                    editbar.Edit = repositoryItem;
                    DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem();
                    toolTipItem.Text = control.tip;
                    editbar.SuperTip = new DevExpress.Utils.SuperToolTip();
                    editbar.SuperTip.Items.Add(toolTipItem);
                    editbar.EditWidth = control.width;
                    editbar.EditHeight = control.height;
                    barItem = editbar;
                    // A track bar starts at its Maximum, which is 100 from its constructor unless
                    // changed. It gets 2 pixels of top padding and a reference back to this host.
                    if (repositoryItem is _RibbonTrackBar)
                    {
                        editbar.EditValue = (repositoryItem as _RibbonTrackBar).Maximum;
                        editbar.UseEditorPadding = true;
                        editbar.EditorPadding = new Padding(0, 2, 0, 0);
                        (repositoryItem as _RibbonTrackBar).OwnerBarEditItem = editbar;
                    }
                    // Every value change of the host is forwarded to the wrapped editor through
                    // this handler.
                    editbar.EditValueChanged += Editbarbtn_EditValueChanged;
                }

                // Settings and QuickToolbar share the quick access toolbar. A location matches at
                // most one of these checks, and a location matching none adds no link.
                if (control.itemLocation == BarItemLocation.QuickToolbar || control.itemLocation == BarItemLocation.Settings)
                {
                    ctl.QuickToolbarItemLinks.Add(barItem);
                }
                if (control.itemLocation == BarItemLocation.CaptionBar)
                {
                    ctl.CaptionBarItemLinks.Add(barItem);
                    // Captions are switched on for the whole caption bar as soon as any item is
                    // added there.
                    ctl.ShowItemCaptionsInCaptionBar = true;
                }
                if (control.itemLocation == BarItemLocation.StatusBarLeft)
                {
                    barItem.Alignment = BarItemLinkAlignment.Left;
                    // itemBeginGroup starts a new group before the link. With no status bar, the
                    // null-conditional skips the add entirely.
                    ctl.StatusBar?.ItemLinks.Add(barItem, control.itemBeginGroup);
                }
                if (control.itemLocation == BarItemLocation.StatusBarRight)
                {
                    barItem.Alignment = BarItemLinkAlignment.Right;
                    ctl.StatusBar?.ItemLinks.Add(barItem, control.itemBeginGroup);
                }
            }
        }

        /// <summary>
        /// Relays the host's value change to the wrapped editor's controlMouseClick, with the
        /// BarEditItem as sender. For a _RibbonTrackBar this becomes an ItemMouseClick carrying the
        /// new value.
        /// </summary>
        private void Editbarbtn_EditValueChanged(object sender, EventArgs e)
        {
            var barItem = sender as BarEditItem;
            if (barItem != null)
            {
                var control = barItem.Edit as IControl;
                control.controlMouseClick(sender, e);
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
        /// Returns null and adds nothing for a type GetControl does not support.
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
        /// index is used in childControls; the link position is taken from the links of the
        /// neighbouring children in the target collection. An index past the end throws from
        /// List.Insert.
        /// </summary>
        private void insertItem(IControl control, int index)
        {
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            // The new child must sit in childControls at index before GetLinkIndex runs, because
            // that method skips exactly that slot when it looks at neighbours.
            childControls.Insert(index, control);
            control.parentControl = this;
            control.mainCtl = mainCtl;

            var ctl = mainCtl as _RibbonControl;
            if (ctl != null)
            {
                // Here the child must itself be a BarItem. The cast throws InvalidCastException
                // for any other control, and by then the control is already in childControls.
                var barControl = (BarItem)control;

                if (control.itemLocation == BarItemLocation.QuickToolbar || control.itemLocation == BarItemLocation.Settings)
                {
                    ctl.QuickToolbarItemLinks.Insert(GetLinkIndex(ctl.QuickToolbarItemLinks, index), barControl);
                }
                if (control.itemLocation == BarItemLocation.CaptionBar)
                {
                    ctl.CaptionBarItemLinks.Insert(GetLinkIndex(ctl.CaptionBarItemLinks, index), barControl);
                }
                if (control.itemLocation == BarItemLocation.StatusBarLeft)
                {
                    barControl.Alignment = BarItemLinkAlignment.Left;
                    // When StatusBar is null, the null-conditional skips both the Insert and the
                    // evaluation of its arguments, so GetLinkIndex never receives a null
                    // collection.
                    ctl.StatusBar?.ItemLinks.Insert(GetLinkIndex(ctl.StatusBar.ItemLinks, index), barControl);
                }
                if (control.itemLocation == BarItemLocation.StatusBarRight)
                {
                    barControl.Alignment = BarItemLinkAlignment.Right;
                    ctl.StatusBar?.ItemLinks.Insert(GetLinkIndex(ctl.StatusBar.ItemLinks, index), barControl);
                }
            }
        }

        /// <summary>
        /// Walks backwards from index to the nearest earlier child that has a link in this
        /// collection and returns the slot after it. Failing that, it walks forwards to the nearest
        /// later child and returns that child's slot, and with neither it returns the end. Example:
        /// children A, X, B, C with X just inserted at 1. If A's link is at 3 the result is 4; if A
        /// has no link here but B's is at 2, the result is 2.
        /// </summary>
        private int GetLinkIndex(BarItemLinkCollection links, int index)
        {
            for (int i = index - 1; i >= 0; i--)
            {
                int pos = FindLink(links, childControls[i]);
                if (pos >= 0) return pos + 1;
            }
            for (int i = index + 1; i < childControls.Count; i++)
            {
                int pos = FindLink(links, childControls[i]);
                if (pos >= 0) return pos;
            }
            return links.Count;
        }

        /// <summary>
        /// A link matches when its item is the child itself, or a BarEditItem whose Edit is the
        /// child, because addChildItem wraps repository editors that way. Comparison is by
        /// reference, and -1 means the child has no link in this collection.
        /// </summary>
        private static int FindLink(BarItemLinkCollection links, IControl child)
        {
            for (int i = 0; i < links.Count; i++)
            {
                BarItem item = links[i].Item;
                BarEditItem editItem = item as BarEditItem;
                if ((object)item == (object)child || (editItem != null && (object)editItem.Edit == (object)child))
                    return i;
            }
            return -1;
        }


        /// <summary>
        /// Button, drop-down and edit box are the only types built; others give null.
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

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Settings;
    }
}
