/*
 * Reply shape for user info. The envelope carries code, msg and ok, and data wraps a single
 * SysUser whose profile fields (ids, contact details, names, avatar and deletion flag) are all
 * kept as strings.
 */
namespace GarneVex.DataCenter.Class.Api.Model
{
    /// <summary>
    /// 用户信息处理返回值
    /// </summary>
    public class UserInfoResponse
    {
        public long code { get; set; }
        public UserInfoData data { get; set; }
        public string msg { get; set; }
        public bool ok { get; set; }
    }

    public class UserInfoData
    {
        public SysUser sysUser { get; set; }
    }

    public class SysUser
    {
        public string userId { get; set; }
        public string avatar { get; set; }
        public string delFlag { get; set; }
        public string phone { get; set; }
        public string deptId { get; set; }
        public string tenantId { get; set; }
        public string miniOpenid { get; set; }
        public string nickname { get; set; }
        public string name { get; set; }
        public string email { get; set; }
    }
}
