// Stand-in for GeoScene.Globe.SteppedEventArgs (GeoScene globe engine, not served): what the globe reports when a long operation advanced.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class SteppedEventArgs : EventArgs
    {
        public SteppedEventArgs(double percent)
        {
            Percent = percent;
        }

        public double Percent { get; }
    }
}
