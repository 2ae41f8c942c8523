using System.Windows.Forms;

namespace DalnoLin.Core
{
    /// <summary>
    /// 进度条
    /// </summary>
    public interface IProgressBar
    {
        /// <summary>
        /// 等待窗体
        /// </summary>
        Form WaitForm { get; set; }

        /// <summary>
        /// 进度窗体
        /// </summary>
        Form Progress { get; set; }

        /// <summary>
        /// ShowWaitForm and CloseWaitForm drive WaitForm. ShowProgress, Update and CloseProgress
        /// drive the separate Progress form.
        /// </summary>
        void ShowWaitForm();

        void CloseWaitForm();

        /// <summary>
        /// 显示进度
        /// </summary>
        void ShowProgress(string title, string stepinfo, int nowStep, int allStep);

        /// <summary>
        /// 更新进度
        /// </summary>
        void Update(string title, string stepinfo, int nowStep, int allStep);

        void CloseProgress();
    }
}
