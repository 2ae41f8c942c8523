// Stand-in helper for DevExpress.XtraBars (DevExpress is not served): moves view updates to the thread that owns the shown controls, since the tree builds ribbon pages, groups and items from worker threads.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    internal static class UiThread
    {
        /// <summary>Posts the action to the anchor's thread and returns true when called from another thread; returns false when the caller may run it itself.</summary>
        public static bool Defer(Control anchor, Action action)
        {
            if (anchor == null || anchor.IsDisposed || !anchor.IsHandleCreated || !anchor.InvokeRequired)
                return false;
            anchor.BeginInvoke(action);
            return true;
        }
    }
}
