// Stand-in for GeoScene.Builder.Enum_NoValueFilterMode (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Builder
{
    public enum Enum_NoValueFilterMode
    {
        RGB = 1
    }
}
