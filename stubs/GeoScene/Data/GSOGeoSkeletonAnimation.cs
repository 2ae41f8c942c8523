// Stand-in for GeoScene.Data.GSOGeoSkeletonAnimation (GeoScene globe engine, not served): a skinned, animated model; the file is not read.
namespace GeoScene.Data
{
    public class GSOGeoSkeletonAnimation : GSOGeoModel
    {
        public GSOGeoSkeletonAnimation() : base(EnumGeometryType.SkeletonAnimation)
        {
        }
    }
}
