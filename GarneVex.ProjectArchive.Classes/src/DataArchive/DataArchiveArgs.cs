/*
 * Carries one layer's progress counts, its name and any error text for each of the four archive
 * events.
 */
using System;

namespace GarneVex.ProjectArchive.Classes.DataArchive
{
    public class DataArchiveArgs : EventArgs
    {
        public DataArchiveArgs()
        {

        }
        public long CurrentCount { get; set; }
        public long TotalFiles { get; set; }
        public string LayerName { get; set; }
        public string ErrorMesssage { get; set; }
    }


}
