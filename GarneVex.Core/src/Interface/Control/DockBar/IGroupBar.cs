/*
 * A grouped dock bar with an enabled flag, header buttons and show and hide, the same members
 * IDockbar has under those names.
 */
using System.Windows.Forms;

namespace GarneVex.Core.Interface.Control.DockBar
{
    /// <summary>
    /// 分组停靠栏接口
    /// </summary>
    public interface IGroupBar
    {
        //菜单项是否已启用
        bool IsEnabled { get; set; }

        void AddHeaderButton(HeaderButton button);

        void BarShow();

        void BarHide();

    }
}
