using DalnoLin.DataProcessingBuilder.Class.TxDataProcessing;

namespace GarneVex.DataProcessingBuilder
{
    /// <summary>
    /// 执行进度条
    /// </summary>
    /// <param name="sender">引发对象</param>
    /// <param name="e">参数</param>
    public delegate void DataProcessingBarEventHandler(object sender, DataProcessingBarEventArgs e);

    /// <summary>
    /// 执行成功（内容）
    /// </summary>
    /// <param name="sender">引发对象</param>
    /// <param name="e">参数</param>
    public delegate void DataProcessingSucessEventHandler(object sender, DataProcessingSucessEventArgs e);

    /// <summary>
    /// 执行错误日志
    /// </summary>
    /// <param name="sender">引发对象</param>
    /// <param name="e">参数</param>
    public delegate void DataProcessingErrorEventHandler(object sender, DataProcessingErrorEventArgs e);
}

namespace DalnoLin.DataProcessingBuilder.Class.TxDataProcessing
{
    /// <summary>
    /// 任务的执行状态
    /// </summary>
    public enum ProcessStatus
    {
        /// <summary>
        /// 未执行
        /// </summary>
        No,

        /// <summary>
        /// 执行中
        /// </summary>
        Procc,

        /// <summary>
        /// 已结束
        /// </summary>
        Finish,

        /// <summary>
        /// 发生错误
        /// </summary>
        Error
    }
}
