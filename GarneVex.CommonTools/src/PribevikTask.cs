/*
 * A Task subclass whose action can be paused and stopped through a shared ManualResetEvent and
 * CancellationTokenSource. Other threads call Pause, Continue and Stop. The action polls
 * RequestStop at its own checkpoints, which blocks while paused and then reports whether Stop was
 * called.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 支持暂停，终止的task包装类
    /// </summary>
    public class PribevikTask : Task
    {
        /// <summary>
        /// 取消任务的令牌
        /// </summary>
        public CancellationToken cancellationToken { get; private set; }

        /// <summary>
        /// 取消任务的令牌资源
        /// </summary>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// 线程同步事件
        /// </summary>
        private ManualResetEvent manualReset = new ManualResetEvent(true);       

        /// <summary>
        /// The exposed token comes from this task's own source, so the action sees cancellation
        /// only when Stop is called.
        /// </summary>
        public PribevikTask(Action action) : base(action)
        {
            cancellationToken = cancellationTokenSource.Token;
        }

        /// <summary>
        /// 终止
        /// </summary>
        public void Stop()
        {
            // The event is set before cancelling so that a worker blocked in RequestStop wakes up
            // and sees the cancellation instead of waiting forever.
            manualReset.Set();
            cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause()
        {
            manualReset.Reset();
        }

        /// <summary>
        /// 继续
        /// </summary>
        public void Continue()
        {
            manualReset.Set();
        }

        public bool RequestStop()
        {
            // Blocks the calling thread while Pause is in effect, and returns at once while
            // running.
            manualReset.WaitOne();

            return cancellationToken.IsCancellationRequested;
        }
    }
}
