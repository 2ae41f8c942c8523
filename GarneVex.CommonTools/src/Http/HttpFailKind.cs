namespace GarneVex.CommonTools.Http
{
    public enum HttpFailKind
    {
        /// <summary>
        /// None is 0, so a default-initialized value means no failure.
        /// </summary>
        None = 0,
        NoNetwork,
        Proxy,
        Timeout,
        Server5xx,
        Transport,
        // Names the authentication library (GarneVex.Authentication) uses for the same failures.
        ProxyError = Proxy,
        ServerError = Server5xx,
        Other = Transport,
    }
}
