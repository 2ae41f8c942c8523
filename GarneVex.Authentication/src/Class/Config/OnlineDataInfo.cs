using System;
using GarneVex.Controls.Entity.Authority;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication.Class.Config
{
    /// <summary>
    /// 在线用户信息: the signed-in user of the user centre, read by key "OnlineDataInfo" (the account button, the account
    /// pop-up and the expiry notice of the base plug-in). Each value is read from the authority's current online licence,
    /// so it follows every sign-in and sign-out; a non-null Mobile means a user is signed in.
    /// </summary>
    public class OnlineDataInfo : FuncitionDic
    {
        private readonly IAuthentication authority;

        public OnlineDataInfo(IAuthentication authority)
        {
            this.authority = authority;
        }

        public override string Key => "OnlineDataInfo";

        private CustomOnlineLicense Online => authority?.UserLicense?.Online as CustomOnlineLicense;

        private UserInfo User => Online?.User;

        /// <summary>
        /// 手机号; empty for a signed-in user with no number, null when nobody is signed in.
        /// </summary>
        public string Mobile => User == null ? null : User.mobile ?? "";

        /// <summary>
        /// 用户名 (the login name).
        /// </summary>
        public string UserName => User?.loginName;

        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName => User?.nickName;

        /// <summary>
        /// 头像文件: the user centre gives the picture as a web address (UserInfo.photo) and no copy of it is kept on this
        /// computer, so there is no picture file and the readers show the default picture.
        /// </summary>
        public string ProfilePicPath => "";

        /// <summary>
        /// 会员到期日 (yyyy-MM-dd) of the user's package; null when the package has no end date (no membership).
        /// </summary>
        public string ExpirationDate => Expire?.ToString("yyyy-MM-dd");

        /// <summary>
        /// 会员剩余天数 of the user's package (negative once it has ended); null when the package has no end date.
        /// </summary>
        public int? OnlineDaysRemaining => Expire?.Subtract(DateTime.Now).Days;

        /// <summary>
        /// 剩余天数 of the licence in force: an offline trial licence's days left, none for a permanent offline licence,
        /// otherwise the user's package.
        /// </summary>
        public int? DaysRemaining
        {
            get
            {
                if (authority?.UserLicense?.Offline is CustomOfflineLicense offline)
                {
                    return offline.bResTrail ? offline.nResLeftDays : (int?)null;
                }
                return OnlineDaysRemaining;
            }
        }

        private DateTime? Expire
        {
            get
            {
                string expire = Online?.Package?.plainText?.expire;
                return DateTime.TryParse(expire, out DateTime date) ? date : (DateTime?)null;
            }
        }
    }
}
