/*
 * Extension method that turns a polygon's outer ring positions into a closed polyline, so the
 * boundary can be drawn as a line.
 */
using System.Linq;
using DalnoLin.Data;

namespace GarneVex.GlobeEngineExtension.Classes.Geometry
{
    public static class PolygonGeometryExtension
    {
        /// <summary>
        /// 将PolygonGeometry转为闭合的polylinegeometry几何体
        /// </summary>
        public static PolylineGeometry ToClosedPolylineGeometry(this PolygonGeometry polygon)
        {
            var geoPnts = polygon.Hierarchy.Positions.ToList();
            // Repeats the first vertex at the end to close the ring, so A,B,C becomes A,B,C,A with
            // four points. An empty position list throws here.
            geoPnts.Add(geoPnts[0]);
            var polylin = new PolylineGeometry(geoPnts.ToArray());
            return polylin;
        }
    }
}
