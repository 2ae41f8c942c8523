/*
 * Wraps a DevExpress ribbon page so it can be driven through the IRibbon, IRibbonPage and IControl
 * interfaces, with _RibbonGroup as its only kind of child. Children live in two parallel lists,
 * childControls and the page's Groups, and every add, insert and remove keeps them at matching
 * positions. Enabling or disabling the page recolours its caption and cascades the flag to every
 * group. When the disabled page is selected, the ribbon selection also moves to the previous page.
 * Focus changes and shortcut keys arrive from outside callers through FocusedInvoke,
 * LostFocusedInvoke and OnShortcutKeyPress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using System.Drawing;

namespace GarneVex.Frame
{
    public class _RibbonPage : RibbonPage, IRibbon, IRibbonPage, IControl
    {
        #region Action接口实现

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Ribbon;
        /// <summary>
        /// Backing value for itemEnable; it starts false, so itemEnable reads false until first
        /// assigned, whatever the page's own state.
        /// </summary>
        private bool _itemEnable;
        public _RibbonPage()
        {
        }

        public bool checkStyle { get; set; }

        public CheckState itemChecked { get; set; }

        public bool itemEnable
        {
            get
            {
                return _itemEnable;
            }
            set
            {
                // Disabled pages are drawn with a gray caption, enabled ones with WhiteSmoke.
                if (!value)
                {
                    this.Appearance.ForeColor = Color.Gray;
                }
                else
                {
                    this.Appearance.ForeColor = Color.WhiteSmoke;
                }
                // Stored before setEnable runs because setEnable reads itemEnable to decide
                // whether the selection must move.
                _itemEnable = value;
                this.setEnable(value);
            }
        }

        public IElement Element { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public object data { get; set; }

        public bool itemVisible
        {
            get { return Visible; }
            set { this.setVisible(value); }
        }

        public string tabKey { get; set; }

        public IControl mainCtl { get; set; }

        public string controlKey
        {
            // The control key and the component Name are one value.
            get { return Name; }
            set { Name = value; }
        }

        public string actionKey { get; set; }

        public EnumVipType? VipType { get; set; }

        public string VipMessage { get; set; }

        public string args { get; set; }

        public string shortcutKey { get; set; }

        public ControlTypeEnum controlType
        {
            get { return ControlTypeEnum.ITEM_TAB; }
        }

        public Color CheckedColor { get; set; }

        public string tip { get; set; }

        public string itemCaption
        {
            get { return Text; }

            set { this.setCaption(value); }
        }

        public bool itemBeginGroup { get; set; }

        public int index { get; set; }

        /// <summary>
        /// 组件宽度
        /// </summary>
        public int width { get; set; }

        public int height { get; set; }

        public Image itemImage { get; set; }

        public Image itemLargeImage { get; set; }

        public RibbonStyles itemRibbonStyle { get; set; }

        public string BuyVipBuriedCode { get; set; }

        #endregion

        #region 事件

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        /// <summary>
        /// Raised only by FocusedInvoke; LostFocused likewise only by LostFocusedInvoke.
        /// </summary>
        public event EventHandler Focused;

        public event EventHandler LostFocused;

        #endregion

        #region 事件

        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs() { Control = this, Data = e });
        }

        #endregion

        #region Action对象操作实现


        public void InsertChildByIndex(IControl control)
        {
            if ((this.childControls == null || this.childControls.Count == 0))
            {
                this.addChildItem(control);
                return;
            }
            else
            {
                control.parentControl = this;

                control.mainCtl = this.mainCtl;
                // Same ordering rule as the group. Example: groups indexed 1 and 4 and a new index
                // 2 give start = the index-1 group, so the new group goes right after it.
                var start = this.childControls.Where(o => o.index < control.index)?.OrderBy(o => o.index)?.LastOrDefault();
                if (start != null)
                {
                    var index = this.childControls.IndexOf(start);
                    // The control is added to both childControls and Groups at the same position.
                    this.childControls.Insert(index + 1, control);
                    // Groups must sit at the same positions as childControls; a control that is
                    // not a _RibbonGroup throws InvalidCastException here.
                    this.Groups.Insert(index + 1, (_RibbonGroup)control);
                }
                else
                {
                    this.childControls.Insert(0, control);
                    this.Groups.Insert(0, (_RibbonGroup)control);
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
            // Only _RibbonGroup children can be added to a page; the cast rejects anything else.
            this.Groups.Add((_RibbonGroup)control);
        }

        public IControl convertToControl()
        {
            return this;
        }

        public void removeChildItem(IControl control)
        {
            this.childControls?.Remove(control);
            // The control is dropped from both lists; a null childControls is skipped.
            this.Groups?.Remove((_RibbonGroup)control);
        }

        public void removeChildItemAll()
        {
            this.childControls?.Clear();
            this.Groups?.Clear();
        }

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
            // Cascades the flag to every group; the page's own Enabled flag is not changed here.
            if (this.childControls != null)
            {
                foreach (var c in this.childControls)
                {
                    c.itemEnable = flag;
                }
            }
            // The selection check reads the stored itemEnable, not flag, so calling this method
            // directly with false while itemEnable is true disables the groups but leaves the
            // selection alone. mainCtl must be a _RibbonControl when this runs, since ribbon is
            // used without a null test.
            _RibbonControl ribbon = mainCtl as _RibbonControl;
            if (!itemEnable && ribbon.SelectedPage == this)
            {
                // Example: disabling the selected page at PageIndex 2 selects Pages[1]; at
                // PageIndex 0 there is no previous page, so the selection is cleared.
                int indexCurrent = PageIndex;
                if (indexCurrent - 1 < 0)
                {
                    ribbon.SelectedPage = null;
                    return;
                }
                RibbonPage page = ribbon.Pages[indexCurrent - 1];
                ribbon.SelectedPage = page;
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
            // The status refresh is handed to VelviVio.Instance with this page as the argument.
            VelviVio.Instance.RefreshControlStatus(this);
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
            var childControl = GetControl(controlType);
            if (childControl != null)
            {
                this.insertItem(childControl, index);
            }
            return childControl;
        }

        /// <summary>
        /// index is a raw list position, used for both childControls and Groups.
        /// </summary>
        private void insertItem(IControl control, int index)
        {
            if (this.childControls == null)
                this.childControls = new List<IControl>();
            this.childControls.Insert(index, control);
            control.parentControl = this;

            control.mainCtl = this.mainCtl;

            this.Groups.Insert(index, (_RibbonGroup)control);
        }

        private IControl GetControl(ControlTypeEnum controlType)
        {
            IControl ctl = null;
            switch (controlType)
            {
                // Pages can only create groups; any other type returns null and nothing is added.
                case ControlTypeEnum.ITEM_GROUP:
                    ctl = new _RibbonGroup();
                    break;
            }

            return ctl;
            
        }

        /// <summary>
        /// 页签获得焦点时触发
        /// </summary>
        public void FocusedInvoke()
        {
            Focused?.Invoke(this, new EventArgs());
        }

        public void LostFocusedInvoke()
        {
            LostFocused?.Invoke(this, new EventArgs());
        }

        public IControl CloneControl()
        {
            return null;
        }

        public void OnShortcutKeyPress()
        {
            // A shortcut key on a page selects that page in its owning ribbon.
            this.Ribbon.SelectPage(this);
        }

        #endregion
    }
}
