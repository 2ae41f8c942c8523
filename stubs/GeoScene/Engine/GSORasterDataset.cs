// Stand-in for GeoScene.Engine.GSORasterDataset (GeoScene globe engine, not served): a raster (image or elevation) dataset; its pixels are not read, so it reports no bands.
namespace GeoScene.Engine
{
    public class GSORasterDataset : GSODataset
    {
        public int BandCount => 0;
    }
}
