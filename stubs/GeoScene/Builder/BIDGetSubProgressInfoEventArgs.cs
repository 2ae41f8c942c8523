// Stand-in for GeoScene.Builder.BIDGetSubProgressInfoEventArgs (GeoScene globe engine, not served): the progress of one step of a builder.
using System;

namespace GeoScene.Builder
{
    public class BIDGetSubProgressInfoEventArgs : EventArgs
    {
        public BIDGetSubProgressInfoEventArgs(double progressRadio, string msgInfo)
        {
            ProgressRadio = progressRadio;
            MsgInfo = msgInfo;
        }

        public double ProgressRadio { get; }

        public string MsgInfo { get; }
    }
}
