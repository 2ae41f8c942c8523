/*
 * Provides a track bar editor that can be placed in the ribbon's toolbars and status bar as an
 * IControl. Its range tops out at 100 by default, and its key is kept in the editor's Name. It
 * remembers the BarEditItem hosting it, which _RibbonToolbar sets when wrapping it. The host's
 * value changes arrive through controlMouseClick and are re-raised as ItemMouseClick carrying the
 * current value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.Utils;


namespace DalnoLin.Frame
{
    /// <summary>
    /// 滑动条控件
    /// </summary>
    public class _RibbonTrackBar : DevExpress.XtraEditors.Repository.RepositoryItemTrackBar, IControl
    {
        /// <summary>
        /// The initial value of 100 is written only when an owner editor already exists. Otherwise
        /// the host's EditValue must be set separately, as _RibbonToolbar does with Maximum.
        /// </summary>
        public _RibbonTrackBar()
        {
            this.TickStyle = TickStyle.TopLeft;
            this.AutoSizeMode = TrackBarAutoSizeMode.Vertical;
            AllowFocused = false;
            this.Maximum = 100;
            if (OwnerEdit != null)
                this.OwnerEdit.EditValue = 100;
        }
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
        public IElement Element { get; set; }

        public ControlTypeEnum controlType
        {
            get
            {
                return ControlTypeEnum.trackBar;
            }
        }

        public object data { get; set; }
        public string itemCaption { get; set; }

        public Image itemImage { get; set; }

        public CheckState itemChecked { get; set; }

        public bool itemVisible { get; set; }

        public bool itemEnable { get; set; }

        public bool itemBeginGroup { get; set; }

        public string tip { get; set; }

        public int width { get; set; }
        public int height { get; set; }

        public BarItemLocation itemLocation { get; set; }
        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }
        public int index { get; set; }

        public string tabKey { get; set; }

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        /// <summary>
        /// Set by _RibbonToolbar when it wraps this item, or by the first controlMouseClick if it
        /// is still null.
        /// </summary>
        public BarEditItem OwnerBarEditItem { get; set; }

        public void addChildItem(IControl control)
        {

        }

        /// <summary>
        /// Expects the hosting BarEditItem as sender and keeps it as owner when none is known yet.
        /// The event data is that item's EditValue, the current slider position, not the original
        /// event args.
        /// </summary>
        public void controlMouseClick(object sender, EventArgs e)
        {
            var editbarbtn = sender as BarEditItem;
            if (OwnerBarEditItem == null)
            {
                OwnerBarEditItem = editbarbtn;
            }
            if (ItemMouseClick != null)
            {
                ItemMouseClick(sender, new ControlClickArgs() { Control = this, Data = editbarbtn.EditValue });
            }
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
