// Stand-in for GeoScene.Data.EnumTracktionLineMode (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumTracktionLineMode
    {
        HeightLine = 1
    }
}
