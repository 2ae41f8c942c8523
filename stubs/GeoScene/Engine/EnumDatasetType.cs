// Stand-in for GeoScene.Engine.EnumDatasetType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Engine
{
    public enum EnumDatasetType
    {
        GeoVectorStore = 1,
        Memory = 2,
        CAD = 3
    }
}
