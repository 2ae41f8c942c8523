/*
 * Two kinds of busy feedback: a wait form that is shown and hidden, and a progress form that takes
 * a title, step text, the current step and the total step count. Both forms are exposed as
 * settable properties.
 */
using System.Windows.Forms;

namespace GarneVex.Core
{
    public interface IProgressBar
    {
        #region 等待框隐藏或显示的属性
		/// <summary>
		/// Settable, so a caller can put its own Form in either slot.
		/// </summary>
		Form WaitForm { get; set; }
		Form Progress { get; set; }
		#endregion

		#region 取代进度条透明窗口显示模式　
		/// <summary>
		/// 显示等待框
		/// </summary>
		void ShowWaitForm();
        /// <summary>
        /// 关闭等待框,只做隐藏
        /// </summary>
        void CloseWaitForm();
        #endregion

        #region ProgressBar

        /// <summary>
        /// 打开进度条，只做进度条的显示
        /// </summary>
        void ShowProgress(string title, string stepinfo, int nowStep, int allStep);


        /// <summary>
        /// 更新进度条信息,一定要先调用ShowProgress(...)
        /// </summary>
        void Update(string title, string stepinfo, int nowStep, int allStep);


        /// <summary>
        /// 关闭进度条窗体
        /// </summary>
        void CloseProgress();
        #endregion
    }
}
