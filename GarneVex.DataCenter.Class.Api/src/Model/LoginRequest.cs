/*
 * Login parameters in two parts. GetQuery puts username, randomStr, code, grant_type and scope
 * into the URL unencoded. GetBody sends only the password, percent-encoded, and sends an empty
 * value when Password is null.
 */
namespace GarneVex.DataCenter.Class.Api.Model
{
    /// <summary>
    /// 登录请求
    /// </summary>
    public class LoginRequest
    {
        public string Code { get; set; }

        public string GrantType { get; set; }

        public string RandomStr { get; set; }

        public string Scope { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string GetQuery()
        {
            return "username=" + Username + "&randomStr=" + RandomStr + "&code=" + Code + "&grant_type=" + GrantType + "&scope=" + Scope;
        }
        public string GetBody() {
            return "password=" + System.Uri.EscapeDataString(Password ?? string.Empty);
        }
    }
}
