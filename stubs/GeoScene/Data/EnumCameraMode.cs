// Stand-in for GeoScene.Data.EnumCameraMode (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumCameraMode
    {
        OnGround = 1,
        UnderGround = 2,
        Walk = 3
    }
}
