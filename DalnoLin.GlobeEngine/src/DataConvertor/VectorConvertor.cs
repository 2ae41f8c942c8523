/*
 * Wraps a native txe.LcadToVectorFile through _impl. Build returns gpj's result, and the Escape
 * setter forwards through gph while the pointer is set. After ReleaseNative nulls the pointer,
 * Build returns false and Escape changes only m_bEscape. Both Dispose branches call ReleaseNative,
 * and its null check makes later calls do nothing. The progress event is backed by a static
 * delegate, so every VectorConvertor shares one list, and OnBIDGetProgressInfo raises it for all
 * subscribers at once.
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

    public partial class VectorConvertor : IDisposable
    {
        private bool m_bEscape;
        private ulong m_eventID;
        private unsafe txe.LcadToVectorFile* _impl;
        /// <summary>
        /// Static; handlers registered through one VectorConvertor are seen by all of them.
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
        /// gpd runs first, then Module1.delete, and then _impl is cleared so that the pointer is
        /// never passed to either call again from here.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            txe.LcadToVectorFile* LcadToVectorFileCPtr2 = this._impl;
            if (LcadToVectorFileCPtr2 != null)
            {
                Module1.gpd(LcadToVectorFileCPtr2);
                Module1.delete(LcadToVectorFileCPtr2, 136UL);
                this._impl = null;
            }
            GC.KeepAlive(this);
        }

        public ulong getEventID()
        {
            return this.m_eventID;
        }

        /// <summary>
        /// Reads come from the managed field alone. Writes reach gph only while the native object
        /// exists, but are always kept locally.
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
                txe.LcadToVectorFile* LcadToVectorFileCPtr3 = this._impl;
                if (LcadToVectorFileCPtr3 != null)
                {
                    Module1.gph(LcadToVectorFileCPtr3, value);
                    this.m_bEscape = value;
                }
                this.m_bEscape = value;
            }
        }

        /// <summary>
        /// Returns false rather than calling into native code once _impl is null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Build()
        {
            txe.LcadToVectorFile* LcadToVectorFileCPtr1 = this._impl;
            if (LcadToVectorFileCPtr1 != null)
            {
                bool LcadToVectorFileV1 = Module1.gpj(LcadToVectorFileCPtr1);
                GC.KeepAlive(this);
                return LcadToVectorFileV1;
            }
            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Subscriptions change class-wide static state, not this instance.
        /// </summary>
        public event ProgressEventHandler BIDGetProgressInfoEvent
        {
            add
            {
                VectorConvertor.getProgressInfoEvent = (ProgressEventHandler)Delegate.Combine(VectorConvertor.getProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
            remove
            {
                VectorConvertor.getProgressInfoEvent = (ProgressEventHandler)Delegate.Remove(VectorConvertor.getProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The null-conditional call means raising progress with no subscribers does nothing.
        /// </summary>
        internal static void OnBIDGetProgressInfo(ProgressEventArgs args)
        {
            VectorConvertor.getProgressInfoEvent?.Invoke(args);
        }
    }
}
