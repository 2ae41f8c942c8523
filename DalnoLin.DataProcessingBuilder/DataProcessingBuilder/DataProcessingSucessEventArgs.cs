// Program D's success payload, missing from this folder: the twin of GarneVex.DataProcessingBuilder.DataProcessingSucessEventArgs.
using System.Collections.Generic;

namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// Success payload carrying the paths produced.
    /// </summary>
    public class DataProcessingSucessEventArgs : System.EventArgs
    {
        public List<string> FilePath { get; set; }
    }
}
