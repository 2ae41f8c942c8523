// Stand-in for GeoScene.Builder.Enum_StetchType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Builder
{
    public enum Enum_StetchType
    {
        kLinearNoneGamma = 1
    }
}
