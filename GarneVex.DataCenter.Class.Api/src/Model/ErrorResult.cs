namespace GarneVex.DataCenter.Class.Api.Model
{
    /// <summary>
    /// The reply BaseApiClient makes up when a request fails before the server answers: code "1"
    /// (the server's failure code) and the message, in the same fields as the server's replies, so
    /// callers parse both alike.
    /// </summary>
    public class ErrorResult<T>
    {
        public ErrorResult(string msg)
        {
            this.msg = msg;
        }

        public string code { get; set; } = "1";

        public string msg { get; set; }

        public T data { get; set; }
    }
}
