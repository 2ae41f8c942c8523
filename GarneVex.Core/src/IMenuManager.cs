/*
 * Manages right-click context menus. Three overloads show a strip for a list of control keys, for
 * a tree node, or for one menu key, and CloseContextMenuStrip dismisses it. Strips are listed in
 * MenuStrips and fetched by key, with floating strips fetched separately.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Core
{
    /// <summary>
    /// 鼠标右键菜单操作管理接口
    /// </summary>
    public interface IMenuManager
    {

        /// <summary>
        /// Only this overload calls its point screenLocation; the other two call it location.
        /// </summary>
        void ShwoContextMenuStrip(object sender, Point screenLocation, object data, List<string> controlKeys);

        void ShwoContextMenuStrip(object sender, Point location, ITxNode txNode);

        void ShwoContextMenuStrip(object sender, Point location, object data, string menuKey);

        void CloseContextMenuStrip();

        /// <summary>
        /// 所有的MenuStrip
        /// </summary>
        IList<IMenuStrip> MenuStrips { get; }

        IControl ConvertToControl();

        IMenuStrip GetMensByKey(string menuKey);

        IFloatMenuStrip GetFloatMensByKey(string menuKey);
    }
}
