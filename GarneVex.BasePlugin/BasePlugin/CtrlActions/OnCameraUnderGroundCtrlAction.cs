/*
 * Toggles whether the globe camera may go below the terrain surface, and reports that setting as
 * the check state of the command.
 */
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// OnCameraUnderGroundCtrlAction。
    /// </summary>
    [ActionAttr("地下视角模式", "切换相机视角为第三人称地下视角")]
    public class OnCameraUnderGroundCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // 切换第三人称地下视角
            Globe.GlobeManipulator.AllowUnderground = !Globe.GlobeManipulator.AllowUnderground;
            // Called after the flip, so the status refresh reads the new value through Check.
            RefreshStatus();
        }

        /// <summary>
        /// Reports Unchecked when there is no manipulator, so the mode shows as off before a globe
        /// exists.
        /// </summary>
        public override System.Windows.Forms.CheckState Check()
        {
            // 判断是否处于第三人称地下视角模式
            if (Globe.GlobeManipulator != null)
                return Globe.GlobeManipulator.AllowUnderground ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            else
                return System.Windows.Forms.CheckState.Unchecked;
        }
    }
}
