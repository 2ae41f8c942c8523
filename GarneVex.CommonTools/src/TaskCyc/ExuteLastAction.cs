using System;
using System.Threading.Tasks;

namespace GarneVex.CommonTools.TaskCyc
{
    // 如果规定时间内的任务还未执行，则忽略这次任务，执行最后一次任务
    // 包含两点：1、任务中是包含耗时操作，如果限定时间内没有完成，那么此次操作将自动忽略；2、但是如果是下次操作是最后一次操作，那么此次任务是不会被忽略的
    public class ExuteLastAction
    {
        private int _seconds;

        public ExuteLastAction(int seconds)
        {
            this._seconds = seconds;
            cts = new System.Threading.CancellationTokenSource();
        }

        private System.Threading.CancellationTokenSource cts;
        /// <summary>
        /// Each call cancels the pending one. When the wait is cancelled, the earlier call ends
        /// without running its action, so only the last call's action runs.
        /// </summary>
        public async Task RunAction(Action action)
        {
            if (action == null) { return; }

            cts.Cancel();
            try
            {
                cts = new System.Threading.CancellationTokenSource();
                var cancellationToken = cts.Token;
                // Zero or a negative value skips the wait and runs the action straight away.
                if (_seconds > 0)
                    await Task.Delay(TimeSpan.FromSeconds(_seconds), cancellationToken);
                if (!cancellationToken.IsCancellationRequested)
                    action();
            }
            catch (TaskCanceledException)
            {
                //被后一次任务取代，忽略这次任务
            }
        }

    }
}
