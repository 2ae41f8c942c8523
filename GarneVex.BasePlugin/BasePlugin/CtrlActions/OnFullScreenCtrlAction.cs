/*
 * Toggles the main window between full screen and normal. Entering full screen also prints a
 * warning saying how to leave it, and gives keyboard focus back to the globe.
 */
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// OnFullScreenCtrlAction。
    /// </summary>
    public class OnFullScreenCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Run。
        /// </summary>
        public override void Run(params object[] data)
        {
            if (base.Main.IsFullScreen == true)
            {
                base.Main.ExitFillScreen();
            }
            else
            {
                Main.SetFullScreen();
                Main.Output("若要退出全屏模式，请按 ESC键 或者 F11键", InfoType.Warning);
                // Focus returns to the globe after the window switch, so key presses go to the
                // globe view.
                Globe.Focus();
            }
        }
    }
}
