/*
 * Provides the content area of a backstage tab as an IControl. Every child is tracked in
 * childControls, and children that are WinForms controls are also docked to fill this area and
 * added to its Controls. The removal methods update both collections, and a click is republished
 * as ItemMouseClick with the original event args.
 */
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    public class _BackstageClient: BackstageViewClientControl, IControl
    {
        #region 属性
        public string controlKey { get => Name; set => Name = value; }
        public string actionKey { get; set; }

        public EnumVipType? VipType { get; set; }
        public string VipMessage { get; set; }

        public string args { get; set; }
        public ControlTypeEnum controlType => ControlTypeEnum.BackStageClient;

        public string tabKey { get; set; }
        public object data { get; set; }

        public string shortcutKey { get; set; }
        public string itemCaption { get; set; }
        public System.Drawing.Image itemImage { get; set; }
        public CheckState itemChecked { get; set; }
        /// <summary>
        /// Visibility and enabled state map onto the WinForms control; caption, image and tip are
        /// only stored.
        /// </summary>
        public bool itemVisible { get=>Visible; set=>this.setVisible(value); }
        public bool itemEnable { get=>Enabled; set=>this.setEnable(value); }
        public bool itemBeginGroup { get; set; }
        public string tip { get; set; }

        public int width { get; set; }
        public int height { get; set; }
        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }
        public IList<IControl> childControls { get; set; }
        public IElement Element { get; set; }
        public int index { get; set; }

        public string BuyVipBuriedCode { get; set; }

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.RighTop;

        #endregion

        #region 事件
        public event EventHandler<ControlClickArgs> ItemMouseClick;
        #endregion

        #region 方法
        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }
        
        /// <summary>
        /// Each child gets this client as parent and inherits this client's mainCtl. WinForms
        /// children are all docked Fill, so several of them share the same area.
        /// </summary>
        public void addChildItem(IControl control)
        {
            if(childControls == null)
            {
                childControls = new List<IControl>();
            }
            childControls.Add(control);
            control.parentControl = this;
            control.mainCtl = mainCtl;
            var comControl = control as Control; 
            
            // The as-cast yields null for a child that is not a WinForms control, and this test
            // skips such children.
            if(comControl is object)
            {
                comControl.Dock = DockStyle.Fill;
                base.Controls.Add(comControl);
            }
        }

        public IControl CloneControl()
        {
            return null;
        }

        public void removeChildItem(IControl control)
        {
            childControls?.Remove(control);
            // Removes the child from both the tracking list and the hosted controls.
            base.Controls?.Remove(control as Control);
        }

        public void removeChildItemAll()
        {
            childControls?.Clear();
            // Clears both collections; ControlCollection.Clear removes the hosted controls without
            // disposing them.
            base.Controls?.Clear();
        }

        public void removeItem()
        {
            // Detaches through the parent's removeChildItem; with no parent nothing happens.
            parentControl?.removeChildItem(this);
        }

        public void setCaption(string caption)
        {
        }

        public void setEnable(bool flag)
        {
            Enabled = flag;
        }

        public void setTip(string tip)
        {
        }

        public void setVisible(bool flag)
        {
            Visible = flag;
        }

        public void refreshStatus()//刷新当前子项状态
        {
        }
        #region 快捷键

        public void OnShortcutKeyPress()
        {
        }
        #endregion
        #endregion 方法
    }
}
