/*
 * Provides a base implementation of IControl that holds a control's display state (caption, check
 * state, visibility, enablement, image, size, shortcut) and its place in a tree of controls.
 * addChildItem links a child to this node and passes this node's mainCtl down to it. removeItem
 * asks the parent to drop this node. setVisible walks the subtree so that hiding a node hides
 * every descendant. controlMouseClick serves as a UI click handler: it wraps this control and the
 * raw event args into ControlClickArgs and raises ItemMouseClick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Core
{
    public class BaseControl : IControl
    {
        public virtual event EventHandler<ControlClickArgs> ItemMouseClick;

        public string controlKey { get; set; }

        public string actionKey { get; set; }

        public virtual ControlTypeEnum controlType { get; }

        public object data { get; set; }

        public virtual string itemCaption { get; set; }

        public virtual CheckState itemChecked { get; set; }

        public virtual bool itemVisible { get; set; }

        public bool itemEnable { get; set; }

        public bool itemBeginGroup { get; set; }

        public string tip { get; set; }

        public int width { get; set; }
        public int height { get; set; }

        public IControl mainCtl { get; set; }

        public IControl parentControl { get; set; }

        public IList<IControl> childControls
        {
            get; set;
        }

        public virtual int index { get; set; }

        public virtual System.Drawing.Image itemImage { get; set; }

        public string shortcutKey { get; set; }
        public string tabKey { get; set; }
        public string args { get; set; }

        public IElement Element { get; set; }

        public EnumVipType? VipType { get; set; }

        public string VipMessage { get ; set ; }
        public string BuyVipBuriedCode { get; set; }

        /// <summary>
        /// 添加控件子项
        /// </summary>
        /// <param name="control"></param>
        public virtual void addChildItem(IControl control)
        {
            // childControls starts null and is created on the first add, so any code reading it
            // must allow for null until a child exists.
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            childControls.Add(control);
            // parentControl is what removeItem uses to find the owner; mainCtl is copied at add
            // time, so a later change to this node's mainCtl is not pushed to children already
            // added.
            control.parentControl = this;
            control.mainCtl = this.mainCtl;
        }

        /// <summary>
        /// 单击事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void controlMouseClick(object sender, EventArgs e)
        {
            // The raw EventArgs goes into Data and Mouse is left unset; with no subscribers
            // nothing happens.
            ItemMouseClick?.Invoke(sender, new ControlClickArgs
            {
                Control = this,
                Data = e
            });
        }

        /// <summary>
        /// 移除子项
        /// </summary>
        /// <param name="control"></param>
        public virtual void removeChildItem(IControl control)
        {
            if (control != null)
            {
                // Removing before any child was added, or removing a control that is not a child,
                // does nothing.
                childControls?.Remove(control);
            }
        }

        /// <summary>
        /// 移除所有子项
        /// </summary>
        public virtual void removeChildItemAll()
        {
            childControls?.Clear();
        }

        /// <summary>
        /// 移除项
        /// </summary>
        public virtual void removeItem()
        {
            // A root control with no parent stays where it is.
            parentControl?.removeChildItem(this);
        }

        public virtual void setCaption(string caption)
        {
        }

        public virtual void setEnable(bool flag)
        {
            
        }

        public virtual void setTip(string tip)
        {
        }


        public virtual void setVisible(bool flag)
        {
            this.itemVisible = flag;
            
            //同时对子项进行设置
            if (childControls != null)
            {
                foreach (var control in childControls)
                {
                    // Recursion goes through each child's own setVisible, so overrides in derived
                    // types apply at every level.
                    control.setVisible(flag);
                }
            }
              
        }


        public void refreshStatus()
        {
        }

        public  IControl CloneControl()
        {
            return null;

        }

        public void OnShortcutKeyPress()
        {
         
        }
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Default;

    }
}
