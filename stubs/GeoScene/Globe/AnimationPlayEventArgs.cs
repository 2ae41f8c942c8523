// Stand-in for GeoScene.Globe.AnimationPlayEventArgs (GeoScene globe engine, not served): what the globe reports when an animation advanced.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class AnimationPlayEventArgs : EventArgs
    {
        public AnimationPlayEventArgs(double playPercent)
        {
            PlayPercent = playPercent;
        }

        public double PlayPercent { get; }
    }
}
