/*
 * Mutable X/Y pair of doubles, filled from WKT coordinates by GeoJsonHelper.
 */
namespace GarneVex.CommonTools.GeoJson
{
    public class Point2d
    {
        public double X { get; set; }

        public double Y { get; set; }
    }
}
