// Stand-in for GeoScene.Builder.CompressMode (GeoScene globe engine, not served): texture compression of imported models.
namespace GeoScene.Builder
{
    public enum CompressMode
    {
        jpg = 1,
        DDS = 2
    }
}
