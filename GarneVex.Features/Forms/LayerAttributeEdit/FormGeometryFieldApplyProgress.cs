/*
 * Runs a caller-supplied work delegate on a thread-pool task once the form is first shown, routes
 * its progress reports to the UI thread to drive the bar, status text and remaining-time estimate,
 * and closes the form when the work ends. The caller sets things up before showing: ConfigureWork
 * and BindCancellation supply the delegate, totals and token source, and InitializeProgress sets
 * the bar range and the ETA start time. The cancel button and close attempts both only cancel the
 * shared CancellationTokenSource, and the finally block of BeginRunWorkAsync does the actual
 * close. Exceptions other than cancellation are stored in WorkException, not rethrown.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWaitForm;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.Controls.FormBase;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public partial class FormGeometryFieldApplyProgress : XtraFormBase
    {
        private const string EtaCaptionPrefix = "预计剩余时间：";

        /// <summary>已完成项数达到该值（或总数）后才展示 ETA，避免估算不稳。</summary>
        private const int MinItemsForEta = 10;

        /// <summary>
        /// Shared with the caller; cancelling it is the only way this form asks the work to stop.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Set only by AllowCloseAndDispose; while false, FormClosing turns a close attempt into a
        /// cancel request.
        /// </summary>
        private bool _allowClose;
        /// <summary>
        /// Stops OnShown from starting the work a second time.
        /// </summary>
        private bool _workStarted;
        private int _displayCurrent;
        private int _displayTotal;
        /// <summary>
        /// Used only for the final full-bar report after the work returns.
        /// </summary>
        private int _refreshProgressTotal;
        /// <summary>
        /// Set by InitializeProgress, so that must run before reports arrive for the ETA to mean
        /// anything.
        /// </summary>
        private DateTime _startUtc;
        /// <summary>
        /// Receives the reporter and token, runs off the UI thread, and returns the count handed to
        /// _finishOnUiThread.
        /// </summary>
        private Func<IProgress<GeometryApplyProgress>, CancellationToken, int> _applyCoreOnBackground;
        private Action<int> _finishOnUiThread;

        /// <summary>
        /// 后台工作抛出的非取消异常。
        /// </summary>
        public Exception WorkException { get; private set; }

        public FormGeometryFieldApplyProgress()
        {
            RestoreRibbonTreeOnClose = false;
            ControlRibbonTreeEnable = false;
            InitializeComponent();
            this.LocSet = EnumLocation.Center;
        }

        protected override void OnLoad(EventArgs e)
        {
            // With no parent control set, the owner and then the parent form serve as the
            // reference for centering.
            if (this.ParentControl == null)
                this.ParentControl = this.Owner ?? (Control)this.ParentForm;
            this.LocSet = EnumLocation.Center;
            base.OnLoad(e);
            this.AutoScroll = false;
            panelStatusRow.AutoScroll = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this.ParentControl == null)
                this.ParentControl = this.Owner ?? (Control)this.ParentForm;
            this.LocSet = EnumLocation.Center;
            LoadLoc();
            BringToFront();
            Activate();

            // Work starts only once the form is visible, so early reports have a live window to
            // update.
            if (!_workStarted && _applyCoreOnBackground != null)
            {
                _workStarted = true;
                BeginRunWorkAsync();
            }
        }

        /// <summary>
        /// 在显示前注入应用进度回调与 UI 完成回调；本窗口将包裹后台 <see cref="Task.Run"/>、进度回报与关闭逻辑。
        /// </summary>
        internal void ConfigureWork(Func<IProgress<GeometryApplyProgress>, CancellationToken, int> applyCoreOnBackground,
            int progressTotal, Action<int> finishOnUiThread)
        {
            _applyCoreOnBackground = applyCoreOnBackground;
            _refreshProgressTotal = progressTotal;
            _finishOnUiThread = finishOnUiThread;
        }

        public void BindCancellation(CancellationTokenSource cts)
        {
            _cts = cts;
        }

        public void InitializeProgress(int total)
        {
            _startUtc = DateTime.UtcNow;
            _displayCurrent = 0;
            // Keeps the maximum at least 1, so a total of 0 still gives a valid bar range of 0..1.
            _displayTotal = Math.Max(1, total);
            progressBarControl.Properties.Minimum = 0;
            progressBarControl.Properties.Maximum = _displayTotal;
            progressBarControl.Position = 0;
            labelStatus.Text = "正在计算...";
            ClearEtaDisplay();
        }

        internal void ReportProgress(GeometryApplyProgress progress)
        {
            if (IsDisposed) return;
            // Reports from the Progress instance already arrive on the UI thread; this covers
            // direct calls from other threads.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => ReportProgress(progress)));
                return;
            }

            _displayCurrent = Math.Max(0, progress.Current);
            _displayTotal = Math.Max(1, progress.Total);
            if (progressBarControl.Properties.Maximum != _displayTotal)
                progressBarControl.Properties.Maximum = _displayTotal;
            // Clamped because a report whose current exceeds its total would otherwise set an
            // out-of-range position.
            progressBarControl.Position = Math.Min(_displayCurrent, _displayTotal);
            labelStatus.Text = string.IsNullOrEmpty(progress.StatusText) ? "正在计算..." : progress.StatusText;

            // With 200 items the ETA appears from item 10; with 4 items only when all 4 are done,
            // since the gate drops to the total.
            var gate = Math.Min(MinItemsForEta, _displayTotal);
            if (_displayCurrent < gate)
            {
                ClearEtaDisplay();
                return;
            }

            var elapsed = DateTime.UtcNow - _startUtc;
            // Linear estimate: 20 s elapsed at item 10 of 100 gives 2000 ms per item, times 90
            // left, 180 s, shown as 3 minutes 00 seconds.
            var msPer = elapsed.TotalMilliseconds / _displayCurrent;
            var remainingItems = Math.Max(0, _displayTotal - _displayCurrent);
            var remaining = TimeSpan.FromMilliseconds(msPer * remainingItems);
            SetEtaDisplay(FormatRemaining(remaining));
        }

        private void ClearEtaDisplay()
        {
            labelEta.Text = string.Empty;
        }

        private void SetEtaDisplay(string remainingPart)
        {
            labelEta.Text = EtaCaptionPrefix + remainingPart;
        }

        private static string FormatRemaining(TimeSpan remaining)
        {
            // Rounds up to whole seconds with a floor of 1, so 0.2 s displays as 1 second.
            var sec = Math.Max(1, (int)Math.Ceiling(remaining.TotalSeconds));
            remaining = TimeSpan.FromSeconds(sec);
            // 3725 s gives 1 h 2 min 05 s; 3605 s has zero minutes and takes the hours-and-seconds
            // form.
            if (remaining.TotalHours >= 1)
            {
                var h = (int)remaining.TotalHours;
                var m = remaining.Minutes;
                if (m > 0) return string.Format("{0}小时{1}分{2:D2}秒", h, m, remaining.Seconds);
                return string.Format("{0}小时{1:D2}秒", h, remaining.Seconds);
            }

            if (remaining.TotalMinutes >= 1)
                return string.Format("{0}分{1:D2}秒", (int)remaining.TotalMinutes, remaining.Seconds);

            return string.Format("{0:D2}秒", remaining.Seconds);
        }

        private void progressBarControl_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Shows counts instead of a percentage; this reads the unclamped current, so it can
            // exceed the total.
            e.DisplayText = string.Format("{0}/{1}", _displayCurrent, _displayTotal);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _cts?.Cancel();
        }

        /// <summary>
        /// 允许本窗口关闭并关闭之。
        /// </summary>
        public void AllowCloseAndDispose()
        {
            // The flag must be set before Close, or FormClosing would cancel the close.
            _allowClose = true;
            if (!IsDisposed)
                Close();
        }

        private async void BeginRunWorkAsync()
        {
            try
            {
                // Created on the UI thread, so its callback is posted back to the UI thread.
                var progressReporter = new Progress<GeometryApplyProgress>(ReportProgress);
                // Passing the token to Task.Run too means an already-cancelled token skips the
                // delegate and the await throws OperationCanceledException.
                var appliedCount = await Task.Run(
                    () => _applyCoreOnBackground(progressReporter, _cts.Token),
                    _cts.Token).ConfigureAwait(true);

                // Skipped on cancellation, so the finish callback runs only for work that
                // completed.
                if (!_cts.Token.IsCancellationRequested && !IsDisposed)
                {
                    ReportProgress(new GeometryApplyProgress
                    {
                        Current = _refreshProgressTotal,
                        Total = _refreshProgressTotal,
                        StatusText = "正在刷新属性表..."
                    });
                    _finishOnUiThread?.Invoke(appliedCount);
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                WorkException = ex;
            }
            finally
            {
                // Runs on success, cancellation and failure alike.
                if (!IsDisposed)
                    AllowCloseAndDispose();
            }
        }

        private void FormGeometryFieldApplyProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_allowClose)
                return;
            // 用户点标题栏 X / ALT+F4：实质上等价于取消（后台 Task 仍在异步收尾，由 finally 再令本窗 Close）
            if (_cts != null && !_cts.IsCancellationRequested)
            {
                _cts.Cancel();
                e.Cancel = true;
            }
        }
    }
}
