/*
 * Payload types read from the data field of login, registration and mobile-check replies; the
 * login types share the returned token.
 */
namespace GarneVex.Authentication.Api
{
    public class BaseUser
    {
        public string token { get; set; }
    }

    public class AccountLogin : BaseUser
    {
        /// <summary>
        /// Nullable, so a missing count stays distinct from zero.
        /// </summary>
        public int? errorCount { get; set; }
    }

    public class PhoneLogin : BaseUser
    {
    }

    public class Register : BaseUser
    {
    }

    public class MobileUseable
    {
        public bool useable { get; set; }
    }
}
