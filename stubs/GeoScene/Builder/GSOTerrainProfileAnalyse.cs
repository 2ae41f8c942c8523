// Stand-in for GeoScene.Builder.GSOTerrainProfileAnalyse (GeoScene globe engine, not served): samples a terrain file along a line; the terrain file is not read, so the ground is at height 0.
using GeoScene.Data;

namespace GeoScene.Builder
{
    public class GSOTerrainProfileAnalyse
    {
        public string TerrainFilePath { get; set; }

        public GSOGeoPolyline3D GeoPolyLine { get; set; }

        public double SampleLength { get; set; }

        public double GetHeight(double x, double y) => 0;

        /// <summary>Samples the line every SampleLength metres at ground height 0; false without a line.</summary>
        public bool Analyse(out GSOProfilePoint[] points, out double length, out GSOPoint3d start, out GSOPoint3d end, out GSOPoint3d highest, out GSOPoint3d lowest)
        {
            return ProfileSampler.Sample(GeoPolyLine, SampleLength, out points, out length, out start, out end, out highest, out lowest);
        }
    }
}
