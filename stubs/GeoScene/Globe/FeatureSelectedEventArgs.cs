// Stand-in for GeoScene.Globe.FeatureSelectedEventArgs (GeoScene globe engine, not served): what the globe reports when a feature was selected.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class FeatureSelectedEventArgs : EventArgs
    {
        public FeatureSelectedEventArgs(GSOFeature feature)
        {
            Feature = feature;
        }

        public GSOFeature Feature { get; }
    }
}
