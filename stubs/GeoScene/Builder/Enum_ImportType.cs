// Stand-in for GeoScene.Builder.Enum_ImportType (GeoScene globe engine, not served): the enum values the callers name.
namespace GeoScene.Builder
{
    public enum Enum_ImportType
    {
        kImportRaster = 1,
        TerrainRaster = 2
    }
}
