/*
 * Result holders for the online API calls. ApiFetchResult carries either a parsed body with
 * Success true or a classified failure, and BaseApi fills it.
 */
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;

namespace GarneVex.Authentication.Api
{
    // 携带HTTP状态码用于失败类型分类的调用结果容器
    public class OnlineFetchFailInfo
    {
        public OnlineFetchFailKind Kind { get; set; }
        public int HttpStatus { get; set; }
        public string ApiMessage { get; set; }
    }

    public class ApiFetchResult<T> where T : class
    {
        /// <summary>
        /// Stays false unless every check in ToApiFetchResult passes; Body can be set while Fail is
        /// also set.
        /// </summary>
        public bool Success { get; set; }
        public ResponseBody<T> Body { get; set; }
        public OnlineFetchFailInfo Fail { get; set; }
    }
}
