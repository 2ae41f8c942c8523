// Program D's error payload, missing from this folder: the twin of GarneVex.DataProcessingBuilder.DataProcessingErrorEventArgs.
namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// Error payload: the message shown to the user and the exception behind it, if any.
    /// </summary>
    public class DataProcessingErrorEventArgs : System.EventArgs
    {
        public string ErrorInfo { get; set; }
        public System.Exception Exception { get; set; }
    }
}
