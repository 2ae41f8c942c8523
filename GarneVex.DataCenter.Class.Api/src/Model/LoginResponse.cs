/*
 * Token reply returned by login, holding the access token, its type and lifetime, claims such as
 * exp, iat, nbf and scope, and the user's id, name and avatar.
 */
using Newtonsoft.Json;

namespace GarneVex.DataCenter.Class.Api.Model
{
    /// <summary>
    /// 登录返回
    /// </summary>
    public class LoginResponse
    {
        public LoginResponse()
        {

        }

        public string access_token { get; set; }

        public bool active { get; set; }

        public string[] aud { get; set; }

        public string client_id { get; set; }

        public double exp { get; set; }


        public long expires_in { get; set; }

        public double iat { get; set; }

        public string iss { get; set; }

        public string jti { get; set; }

        public string license { get; set; }

        public double nbf { get; set; }

        public string[] scope { get; set; }

        public string sub { get; set; }

        public string token_type { get; set; }

        public long user_id { get; set; }

        public string username { get; set; }

        /// <summary>
        /// Joins token_type and access_token with a space, so "bearer" and "abc" give "bearer abc".
        /// DataApi puts this value in its Authorization header; when both parts are null, it is a
        /// single space.
        /// </summary>
        public string Authorization
        {
            get
            {
                return this.token_type+" "+this.access_token;
            }
        }

        public string avatar { get; set; }
    }
}
