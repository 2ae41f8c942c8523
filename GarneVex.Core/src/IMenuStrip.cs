/*
 * A single context menu with its items, shown at a point either on screen or relative to a
 * control, and convertible to IControl; ClickControl is a settable object slot.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarneVex.Core
{
    public interface IMenuStrip
    {
        object ClickControl { get; set; }

        /// <summary>
        /// 显示右键菜单在屏幕上
        /// </summary>
        /// <param name="screenLocation"></param>
        void ShowMenuStripToScreen(Point screenLocation);

        void ShowMenuStripToControl(Point screenLocation);

        IList<IControl> MenuItems { get; }

        IControl ConvertToControl();
    }
}
