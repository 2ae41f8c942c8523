// Stand-in for GeoScene.Builder.GSOPointClampPageLod (GeoScene globe engine, not served): heights taken from a paged model; the model is not read, so no surface is found.
using GeoScene.Data;

namespace GeoScene.Builder
{
    public class GSOPointClampPageLod
    {
        public string BaseModel { get; set; }

        /// <summary>The model surfaces above a point; none, since the model is not read.</summary>
        public GSOPoint3d[] GetAltutide(double x, double y) => new GSOPoint3d[0];

        /// <summary>Samples the line with no model surface under it, at height 0.</summary>
        public bool ProfileAnalyseFromLfp(GSOGeoPolyline3D line, double sampleLength, out GSOProfilePoint[] points, out double length, out GSOPoint3d start, out GSOPoint3d end, out GSOPoint3d highest, out GSOPoint3d lowest)
        {
            return ProfileSampler.Sample(line, sampleLength, out points, out length, out start, out end, out highest, out lowest);
        }
    }
}
