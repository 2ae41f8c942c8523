namespace GarneVex.DataCenter.Class.Api.Model
{
    /// <summary>
    /// 基类
    /// </summary>
    public class Response<T>
    where T : class
    {
        /// <summary>
        /// 结果码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 返回的内容
        /// </summary>
        public T Data { get; set; }

        /// <summary>
        /// 结果信息
        /// </summary>
        public string Message { get; set; } = null;
    }
}
