using GarneVex.DataCenter.Class.Api.Model;

namespace GarneVex.DataCenter.Class.Api
{
    /// <summary>
    /// Holds the data centre's login for the API clients: DataApi sends LoginResponse.Authorization
    /// with each call. LoginResponse stays null until a sign-in stores the server's reply here.
    /// </summary>
    public class LoginApi : BaseApiClient
    {
        private static LoginApi _loginApi;

        private static object instanceLock = new object();

        public static LoginApi Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (_loginApi == null)
                    {
                        _loginApi = new LoginApi();
                    }
                }
                return _loginApi;
            }
        }

        /// <summary>
        /// The reply of the last sign-in, or null when nobody is signed in.
        /// </summary>
        public LoginResponse LoginResponse { get; set; }
    }
}
