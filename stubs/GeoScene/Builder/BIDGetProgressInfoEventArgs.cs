// Stand-in for GeoScene.Builder.BIDGetProgressInfoEventArgs (GeoScene globe engine, not served): the progress a builder reports.
using System;

namespace GeoScene.Builder
{
    public class BIDGetProgressInfoEventArgs : EventArgs
    {
        public BIDGetProgressInfoEventArgs(double progressRadio, string msgInfo)
        {
            ProgressRadio = progressRadio;
            MsgInfo = msgInfo;
        }

        public double ProgressRadio { get; }

        public string MsgInfo { get; }
    }
}
