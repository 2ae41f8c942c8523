/*
 * Per-user stored state: login settings and the session token that LoginOut sends.
 */
namespace GarneVex.Authentication.Class
{
    public class UserConfig
    {
        /// <summary>
        /// A new instance never starts with a null LoginConfg.
        /// </summary>
        public UserConfig()
        {
            this.LoginConfg = new LoginConfg();
        }

        public LoginConfg LoginConfg { get; set; }

        public string Token { get; set; }
    }
}
