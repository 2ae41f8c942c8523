using System;

namespace DalnoLin.DataProcessingBuilder
{
    #region 进度条状态委托

    /// <summary>
    /// 进度条回调方法
    /// </summary>
    /// <param name="sender">发送者</param>
    /// <param name="e">参数</param>
    public delegate void DataProcessingBarEventHandler(Object sender, DataProcessingBarEventArgs e);
    #endregion
    #region 处理失败委托

    /// <summary>
    /// 处理失败
    /// </summary>
    /// <param name="sender">发送者</param>
    /// <param name="e">参数</param>
    public delegate void DataProcessingErrorEventHandler(Object sender, DataProcessingErrorEventArgs e);
    #endregion
    #region 处理成功委托

    /// <summary>
    /// 处理成功委托
    /// </summary>
    /// <param name="sender">发送者</param>
    /// <param name="e">参数</param>
    public delegate void DataProcessingSucessEventHandler(Object sender, DataProcessingSucessEventArgs e);
    #endregion

    /// <summary>
    /// 坐标系统设置的类型枚举
    /// 无人机：DJI
    /// ContextCapture：CC
    /// Other：Other
    /// </summary>
    public enum LfpOsgbType
    {
        /// <summary>
        /// DJI is the zero value, so an unset field of this type reads as DJI. Reordering the
        /// members changes their integer values.
        /// </summary>
        DJI,
        CC,
        Other
    }
}
