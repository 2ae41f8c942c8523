/*
 * Paging query for the data list: GetQuery writes size, current and status in fixed order,
 * unencoded, for example "size=20&current=1&status=52".
 */
using GarneVex.CommonTools;

namespace GarneVex.DataCenter.Class.Api.Model
{

    /// <summary>
    /// 服务列表请求
    /// </summary>
    public class DataListRequest
    {
        public string Size { get; set; }
        public string Current { get; set; }

        public int Status { get; set; }

        public string GetQuery()
        {
            return string.Format("size={0}&current={1}&status={2}", Size, Current, Status);
        }
    }
}
