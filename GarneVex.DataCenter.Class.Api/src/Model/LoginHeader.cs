/*
 * Header model for login that overrides GetHeaders to send Authorization, Skiptoken and Tenant-Id
 * together; a null property still yields its key with a null value.
 */
using System.Collections.Generic;

namespace GarneVex.DataCenter.Class.Api.Model
{
    /// <summary>
    /// 登录header
    /// </summary>
    public class LoginHeader: BaseHeader
    {
        public string Skiptoken { get; set; }

        public string TenantId { get; set; }

        public override Dictionary<string, string> GetHeaders()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>() { { "Authorization",Authorization}, { "Skiptoken", Skiptoken }, { "Tenant-Id", TenantId } };
            return dic;
        }
    }
}
