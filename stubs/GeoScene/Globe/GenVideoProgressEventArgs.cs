// Stand-in for GeoScene.Globe.GenVideoProgressEventArgs (GeoScene globe engine, not served): what the globe reports when video generation advanced.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class GenVideoProgressEventArgs : EventArgs
    {
        public GenVideoProgressEventArgs(double percent)
        {
            Percent = percent;
        }

        public double Percent { get; }
    }
}
