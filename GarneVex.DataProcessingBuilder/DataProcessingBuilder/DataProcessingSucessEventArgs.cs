/*
 * Event data whose only content is a settable list of file paths, null until assigned.
 */
using System.Collections.Generic;

namespace GarneVex.DataProcessingBuilder
{
    public class DataProcessingSucessEventArgs:System.EventArgs
    {
        public List<string> FilePath { get; set; }
        public DataProcessingSucessEventArgs()
        {
        }
    }
}
