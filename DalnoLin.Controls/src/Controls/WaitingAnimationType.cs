/*
 * Kinds of waiting animation to choose from: Default, Line, Bar or Ring.
 */
namespace DalnoLin.Controls
{
    /// <summary>
    /// 等待动画类型
    /// </summary>
    public enum WaitingAnimationType
    {
        Default,
        Line,
        Bar,
        Ring
    }
}
