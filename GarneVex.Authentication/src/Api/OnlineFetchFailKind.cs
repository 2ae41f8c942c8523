namespace GarneVex.Authentication.Api
{
    /// <summary>
    /// The user-facing kinds of a failed user-centre call (BaseApi.MapHttpFail, CustomAuthority.InitOnlineLicenses).
    /// </summary>
    public enum OnlineFetchFailKind
    {
        /// <summary>No network interface is up.</summary>
        NoNetwork,
        /// <summary>The configured proxy failed.</summary>
        Proxy,
        /// <summary>The service did not answer in time, or could not be reached.</summary>
        Timeout,
        /// <summary>The service answered with a 5xx status.</summary>
        ServerError,
        /// <summary>The service answered, but refused the request (code other than "0") or sent no data.</summary>
        BusinessError
    }
}
