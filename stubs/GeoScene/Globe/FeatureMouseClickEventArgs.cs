// Stand-in for GeoScene.Globe.FeatureMouseClickEventArgs (GeoScene globe engine, not served): what the globe reports when a feature was clicked.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class FeatureMouseClickEventArgs : EventArgs
    {
        public FeatureMouseClickEventArgs(GSOFeature feature)
        {
            Feature = feature;
        }

        public GSOFeature Feature { get; }
    }
}
