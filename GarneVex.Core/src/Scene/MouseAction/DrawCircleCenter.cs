/*
 * Reuses point drawing unchanged and only reports a different mouse action kind.
 */
using DalnoLin.Controls;
using static DalnoLin.Controls.SceneControl;
using DalnoLin.Data;

namespace GarneVex.Core.Scene.MouseAction
{
    public class DrawCircleCenter : DrawPoint
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.DrawCircleCenter;
    }
}
