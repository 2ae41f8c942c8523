using System;
using System.Windows.Forms;

namespace GarneVex.Core
{
    /// <summary>
    /// Every value except Information is a single bit. Information is 63, which combines Error
    /// through Completed (1+2+4+8+16+32) and leaves out Exception (64).
    /// </summary>
    public enum InfoType
    {
        /// <summary>
        /// Starts at 1, so no member has the value 0.
        /// </summary>
        Error = 1,
        NormalMessage = 2,
        Success = 4,
        Failed = 8,
        Warning = 16,
        Completed = 32,
        Exception = 64,
        Information = 63,
        // Names the callers of program G use for this enum.
        Warn = Warning,
        Info = Information,
    }
}
