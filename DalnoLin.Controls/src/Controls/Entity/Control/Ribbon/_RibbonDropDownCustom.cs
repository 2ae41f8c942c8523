/*
 * Hosts a user control on a ribbon as a custom item and drives a DevExpress drop-down popup from
 * it. Caption, image, check and group settings are stored values, while key, size, enabled and
 * visible state map onto the control's own Name, Width, Height, Enabled and Visible. Clicks and
 * shortcut presses both go through controlMouseClick, which wraps the event for ItemMouseClick
 * subscribers. PopupControlContainer must be assigned before InitPopup, which routes the
 * container's popup events to virtual hooks for subclasses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DalnoLin.Core;
using GarneVex.CommonTools;

namespace DalnoLin.Controls.Entity.Control.Ribbon
{
    public partial class _RibbonDropDownCustom : XtraUserControl, IControl
    {
        public _RibbonDropDownCustom()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Setting controlKey renames the WinForms control, because it reads and writes Name
        /// directly.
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

        public string actionKey{get;set;}

        public string args{get;set;}

        public string shortcutKey{get;set;}

        /// <summary>
        /// There is no setter, so every instance reports CustomControl.
        /// </summary>
        public ControlTypeEnum controlType{get{return ControlTypeEnum.CustomControl;}}

        public object data{get;set;}

        public IElement Element{get;set;}

        public string itemCaption{get;set;}

        public Image itemImage{get;set;}

        public CheckState itemChecked{get;set;}

        public bool itemVisible{get;set;}

        /// <summary>
        /// Reads come from Enabled and writes go through setEnable, which sets Enabled, so both
        /// paths act on the same state.
        /// </summary>
        public bool itemEnable
        {
            get 
            { 
                return Enabled;
            }
            set
            {
                setEnable(value);
            }
        }

        public bool itemBeginGroup{get;set;}

        public string tip{get;set;}

        public int width
        {
            get
            {
                return Width;
            }
            set
            {
                Width=value;
            }
        }

        public int height{
            get
            {
                return Height;
            }
            set
            {
                Height=value;
            }
        }

        public BarItemLocation itemLocation{get;set;}

        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public int index{get;set;}

        public string tabKey{get;set;}

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        public void addChildItem(IControl control)
        {
        }

        public IControl CloneControl()
        {
            return null;
        }

        /// <summary>
        /// With no subscribers nothing happens. The incoming sender is passed on unchanged, and the
        /// original EventArgs travels in Data.
        /// </summary>
        public void controlMouseClick(object sender, EventArgs e)
        {
            if (ItemMouseClick != null)
            {
                ControlClickArgs controlClickAgrs = new ControlClickArgs();
                controlClickAgrs.Control = this;
                controlClickAgrs.Data = e;
                ItemMouseClick(sender, controlClickAgrs);
            }
        }

        public void OnShortcutKeyPress()
        {
            // A shortcut press reuses the click path with this as sender and EventArgs.Empty as
            // Data.
            controlMouseClick(this, EventArgs.Empty);
        }

        public void refreshStatus()
        {
            // The status refresh is handed to GarneVex.Instance with this control as the argument.
            GarneVex.Instance.RefreshControlStatus(this);
        }

        public void removeChildItem(IControl control)
        {
        }

        public void removeChildItemAll()
        {
        }

        public void removeItem()
        {
            // This detaches the control from its parent's children only when a parent is set;
            // otherwise the call has no effect.
            if (parentControl != null)
                parentControl.removeChildItem(this);
        }

        public void setCaption(string caption)
        {
        }

        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string _tip)
        {
            // Only stores the text in tip.
            this.tip = _tip;
        }

        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }

        /// <summary>
        /// Must be set before InitPopup, HidePopup or ShowPopup, which all dereference it without a
        /// null check.
        /// </summary>
        public PopupControlContainer PopupControlContainer { get; set; }

        //初始化弹出菜单
        public virtual void InitPopup()
        {
            // Each call adds the three handlers again, so calling InitPopup twice makes every hook
            // run twice per event.
            this.PopupControlContainer.BeforePopup += this.PopupControlContainer_BeforePopup;
            this.PopupControlContainer.Popup += this.PopupControlContainer_Popup;
            this.PopupControlContainer.CloseUp += this.PopupControlContainer_CloseUp;
        }

        private void PopupControlContainer_CloseUp(object sender, EventArgs e)
        {
            this.ControlCloseUp(sender, e);
        }

        private void PopupControlContainer_Popup(object sender, EventArgs e)
        {
            this.ControlPopup(sender, e);
        }

        private void PopupControlContainer_BeforePopup(object sender, CancelEventArgs e)
        {
            this.ControlBeforePopup(sender, e);
        }

        /// <summary>
        /// Empty hooks for subclasses to override; BeforePopup gets CancelEventArgs, so setting
        /// Cancel there can stop the popup.
        /// </summary>
        public virtual void ControlBeforePopup(object sender, CancelEventArgs e) { }
        public virtual void ControlCloseUp(object sender, EventArgs e) { }
        public virtual void ControlPopup(object sender, EventArgs e) { }

        //隐藏弹出菜单
        public void HidePopup()
        {
            this.PopupControlContainer.HidePopup();
        }

        /// <summary>
        /// 显示弹出菜单
        /// </summary>
        public void ShowPopup(Point p)
        {
            this.PopupControlContainer.ShowPopup(p);
        }
    }
}
