// Stand-in for GeoScene.Globe.TrackRectEndEventArgs (GeoScene globe engine, not served): what the globe reports when a rectangle was traced.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class TrackRectEndEventArgs : EventArgs
    {
        public TrackRectEndEventArgs(GSOGeoPolygon3D polygon)
        {
            Polygon = polygon;
        }

        public GSOGeoPolygon3D Polygon { get; }
    }
}
