/*
 * Holds one wait form and one progress form, each created on first use and dropped on close so
 * that the next show builds a fresh one. ShowWaitForm and CloseWaitForm work as a pair around
 * WaitForm, and ShowProgress, Update and CloseProgress work around Progress. Update can be called
 * without a prior ShowProgress, because it shows the form itself. Only the null check and creation
 * run under a lock; showing, updating and closing run outside it.
 */
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;


namespace DalnoLin.Frame
{
    /// <summary>
    /// 进度条类，等待框或者进度条
    /// </summary>
    public class ProgressBar : IProgressBar
    {
        #region 等待框
        /// <summary>
        /// Guards only the null check and creation of WaitForm. Being static, it is shared by every
        /// ProgressBar instance.
        /// </summary>
        private static object _waitlock = new object();

        /// <summary>
        /// 等待框
        /// </summary>
        public Form WaitForm { get; set; }

        /// <summary>
        /// 开始等待
        /// </summary>
        public void ShowWaitForm()
        {

            lock (_waitlock)
            {
                if (WaitForm == null)
                {
                    WaitForm = new FormWait();
                }
            }
            // WaitForm must hold a FormWait here, or the cast gives null and this line throws.
            // Show is skipped while the form reports itself shown, so repeated calls do not show
            // it again.
            if (!((WaitForm as FormWait).IsShown))
                WaitForm.Show();
        }

        /// <summary>
        /// 关闭等待
        /// </summary>
        public void CloseWaitForm()
        {
            (WaitForm as FormWait)?.Close();
            // Clearing the reference makes the next ShowWaitForm create a new FormWait instead of
            // reusing the closed one.
            WaitForm = null;
        }
        #endregion
        #region 进度条
        private static object _proglock = new object();


        /// <summary>
        /// 进度条
        /// </summary>
        public Form Progress { get; set; }

        /// <summary>
        /// 展示进度条
        /// </summary>
        /// <param name="title"></param>
        /// <param name="stepinfo"></param>
        /// <param name="nowStep"></param>
        /// <param name="allStep"></param>
        public void ShowProgress(string title, string stepinfo, int nowStep, int allStep)
        {
            // A total of zero steps is ignored, so no form is created or shown. Negative totals
            // still pass through.
            if (allStep == 0)
            {
                return;
            }
            lock (_proglock)
            {
                if (Progress == null)
                {
                    Progress = new FormProgressBar();
                }
            }
            // Only the first call shows the form with these values. Later calls while it is shown
            // change nothing, so progress has to be pushed with Update.
            if (!((Progress as FormProgressBar).IsShown))
                (Progress as FormProgressBar).ShowProgress(title, stepinfo, nowStep, allStep);
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="title"></param>
        /// <param name="stepinfo"></param>
        /// <param name="nowStep"></param>
        /// <param name="allStep"></param>
        public void Update(string title, string stepinfo, int nowStep, int allStep)
        {
            if (allStep == 0)
            {
                return;
            }
            lock (_proglock)
            {
                if (Progress == null)
                {
                    Progress = new FormProgressBar();
                }
            }
            // As in ShowProgress, Progress must hold a FormProgressBar, or progress is null and
            // the lines below throw.
            FormProgressBar progress = Progress as FormProgressBar;
            if (!(progress.IsShown))
            {
                progress.ShowProgress(title, stepinfo, nowStep, allStep);
            }
            // Runs on every call, right after the first-time show, so the shown form receives the
            // latest step values.
            progress.Updata(title, stepinfo, nowStep, allStep);
        }

        /// <summary>
        /// 关闭进度条
        /// </summary>
        public void CloseProgress()
        {
            (Progress as FormProgressBar)?.Close();
            // Like CloseWaitForm, this lets the next show or Update build a new FormProgressBar.
            Progress = null;
        }
        #endregion
    }




}
