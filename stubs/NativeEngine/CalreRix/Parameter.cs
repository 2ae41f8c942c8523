// Stand-in for the native data-processing engine's managed parameter types (CalreRix.Parameter):
// the progress notice the builders raise and the unit names they take.
using System;

namespace CalreRix.Parameter
{
    public delegate void BIDGetProgressInfoEventHandler(object sender, BIDGetProgressInfoEventArgs e);

    public enum TxmLogLevel
    {
        ProcessLevel = 0,
        WarningLevel = 1,
        ErrorLevel = 2
    }

    public enum Enum_UnitType
    {
        Units_Unknown = 0,
        Units_Millimeters = 1,
        Units_Centimeters = 2,
        Units_Meters = 3
    }

    /// <summary>Progress of a build: a ratio, a message and how important the message is.</summary>
    public class BIDGetProgressInfoEventArgs : EventArgs
    {
        public BIDGetProgressInfoEventArgs(double progressRadio, string msgInfo, TxmLogLevel logLevel)
        {
            ProgressRadio = progressRadio;
            MsgInfo = msgInfo;
            LogLevel = logLevel;
        }

        public double ProgressRadio { get; }

        public string MsgInfo { get; }

        public TxmLogLevel LogLevel { get; }
    }
}
