namespace GarneVex.CommonTools.Http
{
    /// <summary>
    /// HTTP 请求结果
    /// </summary>
    public class HttpFetchResult
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Ok { get; set; }

        /// <summary>
        /// 响应内容
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// HTTP 状态码
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// 失败分类
        /// </summary>
        public HttpFailKind FailKind { get; set; }

        /// <summary>
        /// 失败原因的描述
        /// </summary>
        public string ErrorDetail { get; set; }
    }
}
