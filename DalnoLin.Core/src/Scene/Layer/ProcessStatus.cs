/*
 * Enumerates progress states; the zip states 4 to 6 parallel Start, Step and End.
 */
namespace DalnoLin.Core.Scene.Layer
{
    /// <summary>
    /// 步骤状态
    /// </summary>
    public enum ProcessStatus
    {
        Start = 0,
        Step = 1,
        End = 2,
        Exception = 3,
        ZipStart = 4,
        ZipStep = 5,
        ZipEnd = 6,
    }
}
