/*
 * Declares menu management. The manager shows a context menu at a screen point, given a sender, a
 * data object and a list of control keys, and it can close that menu. It also looks up regular and
 * floating menu strips by key. Each strip lists its entries as generic IControl objects and can
 * itself be converted to an IControl.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DalnoLin.Core
{
    /// <summary>
    /// 菜单管理
    /// </summary>
    public interface IMenuManager
    {
        void ShwoContextMenuStrip(object sender, Point screenLocation, object data, List<string> controlKeys);

        void CloseContextMenuStrip();

        IList<IMenuStrip> MenuStrips { get; }

        IControl ConvertToControl();

        /// <summary>
        /// Finds a regular strip by menu key; GetFloatMensByKey does the same for floating strips.
        /// </summary>
        IMenuStrip GetMensByKey(string menuKey);

        IFloatMenuStrip GetFloatMensByKey(string menuKey);
    }

    /// <summary>
    /// 菜单组
    /// </summary>
    public interface IMenuStrip
    {
        /// <summary>
        /// 点击的控件
        /// </summary>
        object ClickControl { get; set; }

        /// <summary>
        /// Menu
        /// </summary>
        /// <param name="screenLocation"></param>
        void ShowMenuStripToScreen(Point screenLocation);

        /// <summary>
        /// RightMenu
        /// </summary>
        /// <param name="screenLocation"></param>
        void ShowMenuStripToControl(Point screenLocation);

        IList<IControl> MenuItems { get; }

        IControl ConvertToControl();
    }

    /// <summary>
    /// Unlike IMenuStrip, this strip has only a button list, with no show methods or ClickControl.
    /// </summary>
    public interface IFloatMenuStrip
    {
        IList<IControl> MenuButtons { get; }

        IControl ConvertToControl();
    }
}
