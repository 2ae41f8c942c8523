using System.Collections.Generic;

namespace GarneVex.Core.Input
{
    /// <summary>
    /// Two or more commands bound to the same gesture.
    /// </summary>
    public sealed class ShortcutConflict
    {
        /// <summary>
        /// The shared gesture's fingerprint.
        /// </summary>
        public string Fingerprint { get; set; }

        public List<string> CommandIds { get; set; } = new List<string>();
    }
}
