/*
 * Reply shape for logout: a numeric code, msg, an ok flag and an untyped data payload.
 */
namespace GarneVex.DataCenter.Class.Api.Model
{
    /// <summary>
    /// 退出登录返回值
    /// </summary>
    public class LoginOutResponse
    {
        public long code { get; set; }
        public object data { get; set; }
        public string msg { get; set; }
        public bool ok { get; set; }
    }
}
