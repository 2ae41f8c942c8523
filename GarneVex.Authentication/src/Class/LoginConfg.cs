/*
 * Holds the remembered login state: the credentials, the last login method used, and one
 * auto-login flag per method. IsAutoLogined reads the flag that matches LoginType, and the
 * JsonIgnore members are left out of Newtonsoft JSON output.
 */
namespace GarneVex.Authentication.Class
{
    /// <summary>
    /// 监测软件自动登录的状态的
    /// </summary>
    public class LoginConfg
    {
        /// <summary>
        /// The strings start empty rather than null, and LoginType 2 means a new instance reads
        /// IsMobileLogined, which is false.
        /// </summary>
        public LoginConfg()
        {
            IsMobileLogined = false;
            IsLogined = false;
            Phone = string.Empty;
            Password = string.Empty;
            Mobile = string.Empty;
            LoginType = 2;
        }

        /// <summary>
        /// 自动登录过
        /// </summary>
        public bool IsLogined { get; set; }

        /// <summary>
        /// 手机自动登录过
        /// </summary>
        public bool IsMobileLogined { get; set; }

        public string Phone { get; set; }

        public string Password { get; set; }

        public string Mobile { get; set; }

        /// <summary>
        /// 最后一次使用的登录方式
        /// </summary>
        public int LoginType { get; set; }

        /// <summary>
        /// This is computed on each read, so it is not serialized. LoginType 3 returns IsLogined, 2
        /// returns IsMobileLogined, and any other value, such as 1, returns false whatever the
        /// flags hold.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsAutoLogined
        {
            get
            {
                if (LoginType == 3)
                {
                    return IsLogined;
                }
                else if (LoginType == 2)
                {
                    return IsMobileLogined;
                }
                return false;
            }
        }

        /// <summary>
        /// 不参与序列化的密码
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DecPassword { get; set; }
    }
}
