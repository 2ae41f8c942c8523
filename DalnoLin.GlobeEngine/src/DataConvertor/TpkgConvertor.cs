/*
 * Wraps a native txe.TpkgConvertor held through _impl. Build returns gon's result, and the Escape
 * setter forwards its value through gol. Both check _impl first, so once ReleaseNative has nulled
 * the pointer, Build returns false and Escape updates only the managed field. Both Dispose paths
 * call ReleaseNative, which does nothing on a repeat call. Progress handlers live in a static
 * delegate, so a handler added through any instance receives every OnBIDGetProgressInfo call for
 * this class.
 */
namespace DalnoLin.DataConvertor
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using global::DalnoLin.Data;
    using System;
    using global::NativeLayout;
    using System.Collections.Generic;
    using System.Runtime.ExceptionServices;

    public partial class TpkgConvertor : IDisposable
    {
        private bool m_bEscape;
        private ulong m_eventID;
        private unsafe txe.TpkgConvertor* _impl;
        /// <summary>
        /// Static, so it is shared by every TpkgConvertor instance rather than held per object.
        /// </summary>
        protected static ProgressEventHandler getProgressInfoEvent;

        private void DisposeManaged()
        {
            this.ReleaseNative();
        }

        [HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNative();
            }
            else
            {
                this.ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Calls goe and then Module1.delete on the pointer, and only afterwards nulls _impl. A
        /// second call then finds null and does nothing.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            txe.TpkgConvertor* TpkgConvertorCPtr2 = this._impl;
            if (TpkgConvertorCPtr2 != null)
            {
                Module1.goe(TpkgConvertorCPtr2);
                Module1.delete(TpkgConvertorCPtr2, 272UL);
                this._impl = null;
            }
            GC.KeepAlive(this);
        }

        public ulong getEventID()
        {
            return this.m_eventID;
        }

        /// <summary>
        /// The getter reads only the managed field. After release it still returns the last value
        /// set, even though that value never reached a native object.
        /// </summary>
        public unsafe bool Escape
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bEscape;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                txe.TpkgConvertor* TpkgConvertorCPtr3 = this._impl;
                if (TpkgConvertorCPtr3 != null)
                {
                    Module1.gol(TpkgConvertorCPtr3, value);
                    this.m_bEscape = value;
                }
                this.m_bEscape = value;
            }
        }

        /// <summary>
        /// Returns gon's result while the native object exists, and false once it has been
        /// released.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Build()
        {
            txe.TpkgConvertor* TpkgConvertorCPtr1 = this._impl;
            if (TpkgConvertorCPtr1 != null)
            {
                bool TpkgConvertorV1 = Module1.gon(TpkgConvertorCPtr1);
                GC.KeepAlive(this);
                return TpkgConvertorV1;
            }
            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Add and remove change the static field, not per-instance state. Removing a handler that
        /// was never added leaves the list unchanged, as Delegate.Remove does.
        /// </summary>
        public event ProgressEventHandler BIDGetProgressInfoEvent
        {
            add
            {
                TpkgConvertor.getProgressInfoEvent = (ProgressEventHandler)Delegate.Combine(TpkgConvertor.getProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
            remove
            {
                TpkgConvertor.getProgressInfoEvent = (ProgressEventHandler)Delegate.Remove(TpkgConvertor.getProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Runs every registered handler with args; with none registered the null-conditional call
        /// does nothing.
        /// </summary>
        internal static void OnBIDGetProgressInfo(ProgressEventArgs args)
        {
            TpkgConvertor.getProgressInfoEvent?.Invoke(args);
        }
    }
}
