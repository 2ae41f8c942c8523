/*
 * Groups menu buttons inside a _ContextMenuStrip. It keeps its own child list but puts each button
 * straight into the parent strip's Items, so the group draws nothing itself. Its parentControl
 * must already be a _ContextMenuStrip before children are added or removed, and every child must
 * be a _ContextMenuButton for the casts to succeed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GarneVex.Core;

namespace GarneVex.Frame
{
    public class _ContextMenuGroup : BaseControl, IControl
    {
        
        public override ControlTypeEnum controlType
        {
            get
            {
                return ControlTypeEnum.MenuGroup;
            }
        }


        public override void addChildItem(IControl control)
        {

            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            this.childControls.Add(control);

            // Children point to the group as their parent, so a button's Click reads the group's
            // data rather than the strip's; mainCtl is passed down from the group.
            control.parentControl = this;
            control.mainCtl = this.mainCtl;

            var menuStrip = this.parentControl as _ContextMenuStrip;

            // Appended at the end of the strip's Items, after anything already there.
            menuStrip.Items.Add((_ContextMenuButton)control);
        }
        /// <summary>
        /// Removes the button from both the group's list and the strip's drawn Items.
        /// </summary>
        public override void removeChildItem(IControl control)
        {
            var menuStrip = this.parentControl as _ContextMenuStrip;
            this.childControls?.Remove(control);
            menuStrip.Items?.Remove((_ContextMenuButton)control);
        }

        public override void removeChildItemAll()
        {
            var menuStrip = this.parentControl as _ContextMenuStrip;
            if (this.childControls != null)
            {
                // Removes from the parent strip only the items this group added.
                foreach (IControl control in this.childControls)
                {
                    menuStrip.Items?.Remove((_ContextMenuButton)control);
                }
            }
            this.childControls?.Clear();
        }

        /// <summary>
        /// Forwards to every child; childControls must be non-null.
        /// </summary>
        public override void setEnable(bool flag)
        {
            foreach (IControl control in this.childControls)
            {
                control.setEnable(flag);
            }
        }

        /// <summary>
        /// Forwards to every child; childControls must be non-null.
        /// </summary>
        public override void setVisible(bool flag)
        {
            foreach (IControl control in this.childControls)
            {
                control.setVisible(flag);
            }
        }

    }
}
