/*
 * Wraps a DevExpress RibbonPage so it can act as a tab in the IControl tree, with ribbon groups as
 * its children. Caption, key and visibility go straight to the page's Text, Name and Visible. The
 * enabled state is kept in a field, shown by recoloring the tab text and pushed down to every
 * child group. Each child is held both in childControls and in the page's Groups collection, so
 * adding, inserting and removing go through this class to keep the two in step. Disabling the
 * selected page also moves the ribbon's selection off it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;


namespace DalnoLin.Frame
{
    public class _RibbonPage : RibbonPage, IRibbonPage, IControl
    {
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Settings;
        public _RibbonPage()
        {

        }

        public bool checkStyle { get; set; }

        public CheckState itemChecked { get; set; }

        private bool _itemEnable;
        /// <summary>
        /// The flag is stored before setEnable runs, because setEnable reads itemEnable, not its
        /// argument, to decide whether the selection must move. Gray marks a disabled tab and
        /// WhiteSmoke an enabled one.
        /// </summary>
        public bool itemEnable
        {
            get
            {
                return this._itemEnable;
            }
            set
            {
                if (!value)
                {
                    this.Appearance.ForeColor = Color.Gray;
                }
                else
                {
                    this.Appearance.ForeColor = Color.WhiteSmoke;
                }

                this._itemEnable = value;
                this.setEnable(value);
            }
        }

        public IElement Element { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }
        public object data { get; set; }
        /// <summary>
        /// Reads the page's own Visible, so the value always reflects the page rather than a stored
        /// copy.
        /// </summary>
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

        public string tabKey { get; set; }

        public IControl mainCtl { get; set; }

        /// <summary>
        /// Backed by the page's Name, so the key and the DevExpress name are one value.
        /// </summary>
        public string controlKey
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        public string actionKey { get; set; }
        public string args { get; set; }
        public string shortcutKey { get; set; }

        public ControlTypeEnum controlType
        {
            get
            {
                return ControlTypeEnum.tab;
            }
        }
        public Color CheckedColor { get; set; }

        public string tip { get; set; }

        /// <summary>
        /// Backed by the page's Text; setting goes through setCaption.
        /// </summary>
        public string itemCaption
        {
            get
            {
                return Text;
            }
            set
            {
                this.setCaption(value);
            }
        }

        public bool itemBeginGroup { get; set; }

        public int index { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        public Image itemImage { get; set; }

        public Image itemLargeImage { get; set; }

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
        /// The child must be a _RibbonGroup, or the cast throws InvalidCastException after the list
        /// has already been updated. It receives the page's current mainCtl, so mainCtl must be set
        /// on the page first.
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

            this.Groups.Add((RibbonPageGroup)(_RibbonGroup)control);
        }

        public IControl convertToControl()
        {
            return this;
        }

        /// <summary>
        /// List.Remove simply returns false for a control that is not in the list.
        /// </summary>
        public void removeChildItem(IControl control)
        {
            if (childControls != null)
            {
                childControls.Remove(control);
            }
            if (this.Groups != null)
            {
                this.Groups.Remove((RibbonPageGroup)(_RibbonGroup)control);
            }
        }

        public void removeChildItemAll()
        {
            if (childControls != null)
            {
                childControls.Clear();
            }
            if (this.Groups != null)
            {
                this.Groups.Clear();
            }
        }

        /// <summary>
        /// Delegates to the parent so the parent's collections drop this page. A page with no
        /// parent is left where it is.
        /// </summary>
        public void removeItem()
        {
            if (parentControl != null)
            {
                parentControl.removeChildItem(this);
            }
        }

        public void setCaption(string caption)
        {
            this.Text = caption;
        }

        /// <summary>
        /// Pushes the flag to each child through its itemEnable property. If this page is disabled
        /// and currently selected, the page before it is selected instead. For example, disabling
        /// the selected page at PageIndex 2 selects Pages[1]; at PageIndex 0 there is no earlier
        /// page, so SelectedPage becomes null. The check uses the stored itemEnable, and when it is
        /// false mainCtl must be a _RibbonControl for the selection to be read.
        /// </summary>
        public void setEnable(bool flag)
        {
            if (childControls != null)
            {
                foreach (var item in childControls)
                {
                    item.itemEnable = flag;
                }
            }
            var ctl = mainCtl as _RibbonControl;
            if (!itemEnable && ctl.SelectedPage == this)
            {
                var current = PageIndex;
                if (current - 1 < 0)
                {
                    ctl.SelectedPage = null;
                }
                else
                {
                    var prePage = ctl.Pages[current - 1];
                    ctl.SelectedPage = prePage;
                }
            }
        }

        public void setTip(string _tip)
        {
            this.tip = _tip;
        }

        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }

        public void refreshStatus()
        {
            GarneVex.Instance.RefreshControlStatus(this);
        }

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
        /// One index is used for childControls and Groups. An index past the list's count throws
        /// from List.Insert before Groups is changed.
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

            this.Groups.Insert(index, (RibbonPageGroup)(_RibbonGroup)control);
        }

        /// <summary>
        /// Only group is built here; any other type returns null, and createChildItem or
        /// insertChildItem then add nothing.
        /// </summary>
        private IControl GetControl(ControlTypeEnum controlType)
        {
            IControl control = null;
            switch (controlType)
            {
                case ControlTypeEnum.group:
                    control = new _RibbonGroup();
                    break;
                default:
                    break;
            }

            return control;
        }

        /// <summary>
        /// Raised only when FocusedInvoke is called; nothing in this class ties it to the page's
        /// own focus.
        /// </summary>
        public event EventHandler Focused;
        public void FocusedInvoke()
        {
            if (Focused != null)
            {
                Focused(this, new EventArgs());
            }
        }

        public event EventHandler LostFocused;
        public void LostFocusedInvoke()
        {
            if (LostFocused != null)
            {
                LostFocused(this, new EventArgs());
            }
        }

        public IControl CloneControl()
        {
            return null;
        }

        /// <summary>
        /// A shortcut key switches the owning ribbon to this page.
        /// </summary>
        public void OnShortcutKeyPress()
        {
            this.Ribbon.SelectPage(this);
        }

    }
}
