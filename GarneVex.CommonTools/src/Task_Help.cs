using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GarneVex.CommonTools
{
    public static class TaskHelp
    {
        /// <summary>
        /// 等待完成的任务回调逻辑
        /// </summary>
        /// <typeparam name="U">返回任务参数类型</typeparam>
        /// <param name="task">任务</param>
        /// <param name="func">回调</param>
        /// <returns></returns>
        public static Task Completed<U>(this Task<U> task, Action<U> func)
        {
            // The continuation runs even if the task faulted, and then reading Result throws
            // inside it, so the returned task faults.
            return task.ContinueWith(r =>
            {
                func?.Invoke(r.Result);
            });
        }

        /// <summary>
        /// 任务完成后执行回调
        /// </summary>
        /// <param name="task">任务</param>
        /// <param name="func">回调方法</param>
        /// <returns></returns>
        public static Task Completed(this Task task, Action func)
        {
            // Runs func whether the antecedent completed, faulted or was cancelled.
            return task.ContinueWith(r =>
            {
                func?.Invoke();
            });
        }

        /// <summary>
        /// 等待一组任务完成
        /// </summary>
        /// <param name="actions"></param>
        /// <returns></returns>
        public static Task WhenAll(params Action[] actions)
        {
            // Each action is started on the thread pool immediately, before waiting begins.
            var acts = actions.Select(o => Task.Run(o));
            return WhenAll(acts.ToArray());
        }

        /// <summary>
        /// 等待所有任务完成
        /// </summary>
        /// <param name="tasks"></param>
        /// <returns></returns>
        public static Task WhenAll(params Task[] tasks)
        {
            return Task.WhenAll(tasks.ToArray());
        }

        /// <summary>
        /// 当任何一个任务完成
        /// </summary>
        /// <param name="actions"></param>
        /// <returns></returns>
        public static Task WhenAny(params Action[] actions)
        {
            // All actions are started; only the first to finish is awaited and the rest keep
            // running.
            var acts = actions.Select(o => Task.Run(o));
            return WhenAny(acts.ToArray());
        }

        /// <summary>
        /// 等待任何任务完成
        /// </summary>
        /// <param name="tasks"></param>
        /// <returns></returns>
        public static Task WhenAny(params Task[] tasks)
        {
            return Task.WhenAny(tasks.ToArray());
        }
    }


    /// <summary>
    /// Runs queued actions with at most taskCount running at once; each slot is refilled when its
    /// task completes.
    /// </summary>
    public class TaskPool
    {
        /// <summary>
        /// Static, so the lock is shared by every pool instance.
        /// </summary>
        static object obj = new object();
        Task[] tasks;
        List<ActionMeth> actions = new List<ActionMeth>();

        /// <summary>
        /// 初始化线程池
        /// </summary>
        /// <param name="taskCount"></param>
        public TaskPool(int taskCount)
        {
            tasks = new Task[taskCount];
        }

        /// <summary>
        /// 添加方法
        /// </summary>
        /// <param name="action"></param>
        /// <param name="data"></param>
        public void AddActions(Action<object> action, object data)
        {
            actions.Add(new ActionMeth
            {
                Action = action,
                Data = data
            });
        }

        /// <summary>
        /// 添加需要执行的委托
        /// </summary>
        /// <param name="actionMeths"></param>
        public void AddActionsRange(List<ActionMeth> actionMeths)
        {
            actions.AddRange(actionMeths);
        }

        /// <summary>
        /// 执行线程池
        /// </summary>
        public void Excute()
        {
            Task.Run(() =>
            {
                Run();
            });
        }

        private void Run()
        {
            //遍历所有已定义的对象
            for (int i = 0; i < tasks.Length; i++)
            {
                //截取正在执行的任务
                var task = tasks[i];
                //如果为线程空或线程已结束
                if (task == null || task.IsCompleted)
                {
                    //获取未执行的任务
                    var act = GetAction();
                    if (act != null)
                    {
                        // Marked Run before the task starts so the next GetAction call cannot hand
                        // out the same entry.
                        act.Status = ActionStatus.Run;
                        tasks[i] = Task.Run(() =>
                        {
                            // If the action throws, Status stays Run and the slot's task ends
                            // Faulted; the slot is then treated as free again.
                            act.Action?.Invoke(act.Data);
                            act.Status = ActionStatus.Completed;
                        });
                    }
                    else
                        return;
                }
            }
            // Reschedules itself whenever any slot finishes; it stops only when a free slot finds
            // no pending action.
            Task.WhenAny(tasks).ContinueWith(t =>
            {
                Run();
            });
        }

        /// <summary>
        /// 获取任务
        /// </summary>
        /// <returns></returns>
        public ActionMeth GetAction()
        {
            lock (obj)
            {
                // Returns null once no entry is still None, which ends the Run loop.
                return actions.Where(o => o.Status == ActionStatus.None).FirstOrDefault();
            }
        }
    }

    public class ActionMeth
    {
        public object Data { get; set; }
        public Action<object> Action { get; set; }
        public ActionStatus Status { get; set; } = ActionStatus.None;
    }
}
