// Stand-in for GeoScene.Globe.BeforeKeyDownDeleteFeatureEventArgs (GeoScene globe engine, not served): what the globe reports when the Delete key is about to remove a feature.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class BeforeKeyDownDeleteFeatureEventArgs : EventArgs
    {
        public BeforeKeyDownDeleteFeatureEventArgs(GSOLayer layer, int iD)
        {
            Layer = layer;
            ID = iD;
        }

        public GSOLayer Layer { get; }

        public int ID { get; }
    }
}
