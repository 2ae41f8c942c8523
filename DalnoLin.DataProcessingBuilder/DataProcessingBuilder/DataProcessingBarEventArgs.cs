// Program D's progress payload, missing from this folder: the twin of GarneVex.DataProcessingBuilder.DataProcessingBarEventArgs.
namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// Progress payload: the step within the current file and the step of the whole batch, in percent.
    /// </summary>
    public class DataProcessingBarEventArgs : System.EventArgs
    {
        /// <summary>
        /// 当前单个文件处理步骤
        /// </summary>
        public int CurrentSingleStep { get; set; }
        /// <summary>
        /// 当前总处理步骤
        /// </summary>
        public int CurrentTotalStep { get; set; }
    }
}
