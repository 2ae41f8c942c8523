using DalnoLin.Controls;
using DalnoLin.Controls.SceneControl;
using DalnoLin.Data;
using DalnoLin.Geometries;

namespace GarneVex.Core.Scene.MouseAction
{
    /// <summary>
    /// Circle center picking reuses point drawing; only the action type differs.
    /// </summary>
    public class DrawCircleCenter : DrawPoint
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.DrawCircleCenter;
    }
}
