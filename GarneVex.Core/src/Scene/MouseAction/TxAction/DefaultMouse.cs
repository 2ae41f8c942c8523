/*
 * Selection tool that behaves like SelectObject but reports the DefaultMouse action code.
 */
using DalnoLin.Controls;

namespace GarneVex.Core.Scene.MouseAction.TxAction
{
    public class DefaultMouse : SelectObject, IMouse
    {
        public override EnumMouseAction MouseAction
        {
            get { return EnumMouseAction.DefaultMouse; }
        }
    }
}
