// Stand-in for GeoScene.Globe.TrackPolylineEndEventArgs (GeoScene globe engine, not served): what the globe reports when a line was traced.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class TrackPolylineEndEventArgs : EventArgs
    {
        public TrackPolylineEndEventArgs(GSOGeoPolyline3D polyline)
        {
            Polyline = polyline;
        }

        public GSOGeoPolyline3D Polyline { get; }
    }
}
