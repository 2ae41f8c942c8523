namespace GarneVex.DataProcessingBuilder
{
    /// <summary>
    /// Progress payload for batch processing: one counter for the step within the current file and
    /// one for the total count.
    /// </summary>
    public class DataProcessingBarEventArgs:System.EventArgs
    {
        /// <summary>
        /// 当前单个文件处理步骤
        /// </summary>
        public int CurrentSingleStep{get;set;}
        /// <summary>
        /// 当前总处理数量 比如 要处理100个文件
        /// </summary>
        public int CurrentTotalStep { get; set; }
        public DataProcessingBarEventArgs()
        {
        }
    }
}
