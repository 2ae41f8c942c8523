// Stand-in for Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager (WindowsAPICodePack is not served): there is no taskbar button here, so the progress given is only kept per window.
using System;
using System.Collections.Generic;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        private static readonly TaskbarManager _instance = new TaskbarManager();

        private readonly Dictionary<IntPtr, KeyValuePair<int, int>> _progress = new Dictionary<IntPtr, KeyValuePair<int, int>>();

        private TaskbarManager()
        {
        }

        public static TaskbarManager Instance => _instance;

        public void SetProgressValue(int currentValue, int maximumValue, IntPtr windowHandle)
        {
            lock (_progress)
            {
                _progress[windowHandle] = new KeyValuePair<int, int>(Math.Max(0, Math.Min(currentValue, maximumValue)), maximumValue);
            }
        }
    }
}
