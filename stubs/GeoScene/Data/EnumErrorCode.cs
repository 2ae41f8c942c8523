// Stand-in for GeoScene.Data.EnumErrorCode (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumErrorCode
    {
        Success = 3
    }
}
