/*
 * Lets a WinForms menu separator sit in the framework's IControl tree. Every member is either a
 * stored property or a method that does nothing. The separator therefore holds no children,
 * ignores captions, tips, visibility and clicks, and changes no state when any of these methods is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Frame.Entity.Control.Menu
{
    public class _ContextMenuSeparator : ToolStripSeparator, IControl
    {
        public string controlKey { get; set; }
        public string actionKey { get; set; }

        public string args { get; set; }

        public string shortcutKey { get; set; }

        /// <summary>
        /// Reports the enum's default (zero) value rather than a named control type.
        /// </summary>
        public DalnoLin.Core.ControlTypeEnum controlType => default(DalnoLin.Core.ControlTypeEnum);

        public object data { get; set; }
        public IElement Element { get; set; }

        public string itemCaption { get; set; }
        public Image itemImage { get; set; }
        public CheckState itemChecked { get; set; }
        /// <summary>
        /// These are plain stored values; setting itemVisible or itemEnable does not touch the
        /// ToolStripItem's own Visible or Enabled.
        /// </summary>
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

        public event EventHandler<DalnoLin.Core.ControlClickArgs> ItemMouseClick;

        public void addChildItem(IControl control)
        {
        }

        public void controlMouseClick(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Does nothing and does not notify parentControl, so removal has to be handled by the
        /// caller.
        /// </summary>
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

        /// <summary>
        /// Returns null, so no copy is made.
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
