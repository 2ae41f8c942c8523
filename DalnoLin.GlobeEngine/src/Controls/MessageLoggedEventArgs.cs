/*
 * Bundles a log message, its level and a name for handlers. These are public fields rather than
 * read-only properties, so a handler can overwrite them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Controls
{
    public class MessageLoggedEventArgs : EventArgs
    {
        public string Message;
        public LogMessageLevel Level;
        public string Name;

        public MessageLoggedEventArgs(string message, LogMessageLevel level, string name)
        {
            this.Message = message;
            this.Level = level;
            this.Name = name;
        }
    }
}
