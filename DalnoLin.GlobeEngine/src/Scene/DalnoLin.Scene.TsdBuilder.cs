/*
 * Wraps a native Tsd builder pointer for managed callers. Build and the Escape setter call into
 * the native builder only when the pointer is set, and Escape also keeps its value in a managed
 * field that the getter returns. Progress handlers live in two static delegates, one for main
 * progress and one for sub progress, and the internal static raise methods invoke every handler
 * registered through any instance. Dispose routes both disposing cases to release.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DalnoLin.Data;

namespace DalnoLin.Scene
{
    /// <summary>Tsd生成工厂</summary>
    public partial class TsdBuilder : IDisposable
    {
        /// <summary>
        /// Static, so handlers added through any builder receive progress from every builder.
        /// </summary>
        protected static DalnoLin.Data.ProgressEventHandler m_MainGetProgressInfoEvent;
        /// <summary>
        /// Static like the main channel; holds the sub-progress handlers that
        /// OnBIDGetSubProgressInfo invokes.
        /// </summary>
        protected static DalnoLin.Data.ProgressEventHandler m_SubProgressInfoEvent;
        private bool m_bEscape;
        private ulong  m_eventID;
        /// <summary>
        /// May be null; Escape and Build check it before any native call.
        /// </summary>
        private unsafe txe.TxeLDBBuilder* _impl;

        private void release()
        {
            FreeNativeBuilder();
        }

        public ulong getEventID()
        {
            return m_eventID;
        }

        public unsafe bool Escape
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_bEscape; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // m_bEscape is updated even with no native builder, so the getter reports the
                // value last set.
                var copy = _impl;
                if (copy != null) {
                    Module1.hrd(copy, (value));
                    m_bEscape = value;
                }
                m_bEscape = value;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Build()
        {
            // With no native builder, Build returns false without doing anything.
            var copy = _impl;
            if (copy != null) {
                var result = Module1.hre(copy);
                GC.KeepAlive(this);
                return result;
            }
            GC.KeepAlive(this);
            return default(bool);
        }

        /// <summary>
        /// Although declared on an instance, adding and removing handlers changes static lists
        /// shared by all instances.
        /// </summary>
        public event DalnoLin.Data.ProgressEventHandler BIDGetProgressInfoEvent
        {
            add
            {
                // Combine with a null field yields value alone; adding the same handler twice
                // makes it run twice per report.
                m_MainGetProgressInfoEvent = (DalnoLin.Data.ProgressEventHandler)System.Delegate.Combine(m_MainGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
            remove
            {
                // Remove drops only the last matching occurrence, and leaves the field null once
                // no handler is left.
                m_MainGetProgressInfoEvent = (DalnoLin.Data.ProgressEventHandler)System.Delegate.Remove(m_MainGetProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
        }

        public event DalnoLin.Data.ProgressEventHandler BIDGetSubProgressInfoEvent
        {
            add
            {
                m_SubProgressInfoEvent = (DalnoLin.Data.ProgressEventHandler)System.Delegate.Combine(m_SubProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
            remove
            {
                m_SubProgressInfoEvent = (DalnoLin.Data.ProgressEventHandler)System.Delegate.Remove(m_SubProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
        }
 

        internal static void OnBIDGetProgressInfo(DalnoLin.Data.ProgressEventArgs args)
        {
            // Copies the delegate first, so a handler removed concurrently cannot leave a null to
            // invoke.
            var handler = m_MainGetProgressInfoEvent;

            if (handler != null) {
                handler(args);
            }
        }
        internal static void OnBIDGetSubProgressInfo(DalnoLin.Data.ProgressEventArgs args)
        {
            // Same snapshot as the main channel; handlers run synchronously on the calling thread,
            // so an exception from one stops the later handlers and reaches the caller.
            var handler = m_SubProgressInfoEvent;

            if (handler != null) {
                handler(args);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call release, so disposing true or false frees the builder the same
            // way.
            if (disposing) {
                release();
                return;
            }
            release();
        }

        public void Dispose()
        {
            Dispose(true);
            // Runs only after release has returned, so if release throws, finalization stays
            // enabled.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }



}
