using System;

namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// 程序异常信息
    /// </summary>
    public class ProgramExceptionInfo
    {
        //1错误发生所在操作
        /// <summary>
        /// 错误发生所在操作
        /// </summary>
        public string errorOperation { get; set; }

        //2	错误发生时间
        /// <summary>
        /// 错误发生时间
        /// </summary>
        public string errorTime { get; set; }

        //3	错误异常抛出
        /// <summary>
        /// 错误异常抛出
        /// </summary>
        public Exception errorMsg { get; set; }

        //11	内存占用率
        /// <summary>
        /// 内存占用率
        /// </summary>
        public long memoryUsage { get; set; }

        //12	CPU利用率
        /// <summary>
        /// CPU利用率
        /// </summary>
        public double cpuUsage { get; set; }

        //13	GPU利用率
        /// <summary>
        /// GPU利用率
        /// </summary>
        public double gpuUsage { get; set; }

        /// <summary>
        /// 检查当前文件id
        /// </summary>
        public string curUniqueId { get; set; }

        /// <summary>
        /// 授权id
        /// </summary>
        public string licenseId { get; set; }
    }
}
