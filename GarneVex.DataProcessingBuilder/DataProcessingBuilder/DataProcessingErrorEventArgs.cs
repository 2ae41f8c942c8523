/*
 * Event data holding an error message, a file index and an exception, each settable and unset by
 * default.
 */
namespace GarneVex.DataProcessingBuilder
{
    public class DataProcessingErrorEventArgs:System.EventArgs
    {
        public string ErrorInfo { get; set; }
        public int ErrorFileIndex { get; set; }
        public System.Exception Exception { get; set; }
        public DataProcessingErrorEventArgs()
        {
        }
    }
}
