/*
 * Wraps System.Diagnostics.Stopwatch for timing code: TimeFactory.StartNew returns a StopWatchTime
 * that is already running, GetMillisecondStop stops it and returns the elapsed whole milliseconds,
 * and GetMillisecond reads the elapsed time while it keeps running.
 */
using System.Diagnostics;

// 计算函数运行时间
namespace GarneVex.CommonTools.StopWatch
{
    public class TimeFactory
    {
        //开始计时
        public static StopWatchTime StartNew()
        {
            var sw = new StopWatchTime();
            sw.Start();
            return sw;
        }
    }

    // 计时器-控制台输出
    public class StopWatchTime
    {
        //StopWatch是计时器，精确得纳秒级
        Stopwatch sw;

        public StopWatchTime()
        {
            sw = new Stopwatch();
        }

        public void Start()
        {
            sw?.Start();
        }

        public void Stop()
        {
            sw?.Stop();
        }

        /// <summary>
        /// 获取毫秒级计时器包含的时间
        /// </summary>
        /// <returns></returns>
        public long GetMillisecondStop()
        {
            // Stopping first freezes the value, so repeated calls return the same number until
            // Start resumes accumulating.
            Stop();
            return sw.ElapsedMilliseconds;
        }

        /// <summary>
        /// 获取毫秒级计时器包含的时间（不停止计时）
        /// </summary>
        /// <returns></returns>
        public long GetMillisecond()
        {
            return sw.ElapsedMilliseconds;
        }
    }


}
