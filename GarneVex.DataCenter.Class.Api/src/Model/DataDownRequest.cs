/*
 * Holds the data id for the index download and renders it, unencoded, as "dataId=<id>".
 */
namespace GarneVex.DataCenter.Class.Api.Model
{
    /// <summary>
    /// 数据下载 接口请求
    /// </summary>
    public class DataDownRequest
    {
        public string DataId { get; set; }

        public string GetQuery()
        {
            return "dataId="+DataId;
        }
    }
}
