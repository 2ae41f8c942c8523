// Stand-in for GeoScene.Data.GSOMetadataParser (GeoScene globe engine, not served).
namespace GeoScene.Data
{
    public class GSOMetadataParser
    {
    }
}
