/*
 * Point drawing behaviour under a distinct mouse action kind.
 */
namespace GarneVex.Core.Scene.MouseAction
{
    public class GetNormalHitLoc : DrawPoint, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.GetNormalHitLoc;
    }
}
