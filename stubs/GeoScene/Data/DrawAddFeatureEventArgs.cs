// Stand-in for GeoScene.Data.DrawAddFeatureEventArgs (GeoScene globe engine, not served): what the globe reports when a drawn feature was added to a layer.
using System;
using GeoScene.Globe;

namespace GeoScene.Data
{
    public class DrawAddFeatureEventArgs : EventArgs
    {
        public DrawAddFeatureEventArgs(GSOFeature feature, GSOLayer layer)
        {
            Feature = feature;
            Layer = layer;
        }

        public GSOFeature Feature { get; }

        public GSOLayer Layer { get; }
    }
}
