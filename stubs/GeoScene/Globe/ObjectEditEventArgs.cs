// Stand-in for GeoScene.Globe.ObjectEditEventArgs (GeoScene globe engine, not served): what the globe reports when a geometry was edited.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class ObjectEditEventArgs : EventArgs
    {
        public ObjectEditEventArgs(GSOGeometry geometry, EnumAction3D action, int nodeIndex)
        {
            Geometry = geometry;
            Action = action;
            NodeIndex = nodeIndex;
        }

        public GSOGeometry Geometry { get; }

        public EnumAction3D Action { get; }

        public int NodeIndex { get; }
    }
}
