using System.Windows.Forms;

namespace DalnoLin.Core
{
    /// <summary>
    /// 系统消息展示
    /// </summary>
    public interface IAlertMessage
    {
        /// <summary>
        /// 设置最多显示的消息窗数量
        /// </summary>
        void SetFormMaxCount(int count);

        /// <summary>
        /// 设置延迟关闭时间
        /// </summary>
        void SetDelayCloseTime(int time);

        /// <summary>
        /// 显示消息
        /// </summary>
        void AlertShow(IWin32Window owner, string message, InfoType type);
    }
}
