// Stand-in for GeoScene.Builder.EnumStorageType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Builder
{
    public enum EnumStorageType
    {
        MongoGridFS = 1,
        MultipleLayers = 2
    }
}
