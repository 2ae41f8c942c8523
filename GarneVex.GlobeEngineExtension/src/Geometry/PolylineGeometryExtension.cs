/*
 * Extension method that wraps a polyline's positions as the outer ring of a new polygon, with no
 * holes set.
 */
using DalnoLin.Data;

namespace GarneVex.GlobeEngineExtension.Classes.Geometry
{
    public static class PolylineGeometryExtension
    {
        /// <summary>
        /// 将PolylineGeometry转换为PolygonGemeotry
        /// </summary>
        public static PolygonGeometry ToPolygonGeometry(this PolylineGeometry polylineGeometry)
        {
            // No trailing duplicate vertex is removed, so a closed polyline keeps its repeated end
            // point in the ring.
            var polyHierarchy = new PolygonHierarchy()
            {
                Positions = polylineGeometry.Positions
            };
            return new PolygonGeometry(polyHierarchy);
            
        }
    }
}
