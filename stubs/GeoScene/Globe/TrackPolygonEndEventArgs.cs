// Stand-in for GeoScene.Globe.TrackPolygonEndEventArgs (GeoScene globe engine, not served): what the globe reports when a polygon was traced.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class TrackPolygonEndEventArgs : EventArgs
    {
        public TrackPolygonEndEventArgs(GSOGeoPolygon3D polygon)
        {
            Polygon = polygon;
        }

        public GSOGeoPolygon3D Polygon { get; }
    }
}
