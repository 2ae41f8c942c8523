// Stand-in for GeoScene.Data.EnumTexSizeType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Data
{
    public enum EnumTexSizeType
    {
        auto = 1,
        COUNT = 2,
        CustomContentWithItem = 3,
        DISTANCE = 4,
        FixedSize = 5,
        manual = 6,
        Original = 7,
        Real = 8,
        RealSize = 9,
        Relative = 10,
        SpecContent = 11
    }
}
