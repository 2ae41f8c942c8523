/*
 * Default is 0, so an unset field or a cast from 0 gives Default; the values run from 0 to 3.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using GarneVex.Core;

namespace GarneVex.Controls
{
    /// <summary>
    /// 提示窗口动画类型
    /// </summary>
    public enum WaitingAnimationType
    {
        Default = 0,
        Line=1,
        Bar=2,
        Ring=3
    }
}
