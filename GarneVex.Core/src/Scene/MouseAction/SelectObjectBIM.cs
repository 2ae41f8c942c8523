/*
 * Selection tool that behaves like SelectObject but reports the SelectObjectBIM action code.
 */
using DalnoLin.Controls;

namespace GarneVex.Core.Scene.MouseAction
{
    class SelectObjectBIM: SelectObject,IMouse
    {
        public override EnumMouseAction MouseAction
        {
            get { return EnumMouseAction.SelectObjectBIM; }
        }
    }
}
