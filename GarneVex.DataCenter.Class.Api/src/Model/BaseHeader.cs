/*
 * Header model that, by default, sends only Authorization; subclasses override GetHeaders to add
 * more keys.
 */
using System.Collections.Generic;

namespace GarneVex.DataCenter.Class.Api.Model
{
    public class BaseHeader
    {
        public string Authorization { get; set; }

        public virtual Dictionary<string, string> GetHeaders() {
            Dictionary<string, string> dic = new Dictionary<string, string>() { { "Authorization",Authorization} };
            return dic;
        }
    }
}
