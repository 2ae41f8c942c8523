/*
 * Generic envelope for service replies: data holds the payload, while code and message report the
 * service's own outcome.
 */
namespace GarneVex.Authentication.Api
{
    public class ResponseBody<T> where T : class
    {
        public T data { get; set; }

        public string code { get; set; }

        public string message { get; set; }

        // service 失败时 code 为非 "0"
        public bool Success
        {
            get
            {
                // Plain string equality, so a null code or any other text such as "00" counts as
                // failure.
                return code == "0";
            }
        }
    }
}
