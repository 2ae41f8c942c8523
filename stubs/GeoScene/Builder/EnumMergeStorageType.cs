// Stand-in for GeoScene.Builder.EnumMergeStorageType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Builder
{
    public enum EnumMergeStorageType
    {
        LayeredStorage = 1,
        OneLayeredStorage = 2
    }
}
