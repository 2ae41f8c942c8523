/*
 * Wraps a native txe.TpkgImporter through _impl. It has the same shape as the convertor: Build
 * returns goy's result, and the Escape setter reaches the native object through gow. Each checks
 * _impl first, so after ReleaseNative clears it, Build returns false and Escape keeps only the
 * managed value. Dispose on either path calls ReleaseNative, which ignores a null pointer.
 * Progress subscriptions sit in a static delegate shared by all importer instances, and the
 * internal OnBIDGetProgressInfo fires them.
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

    public partial class TpkgImporter : IDisposable
    {
        private bool m_bEscape;
        private ulong m_eventID;
        private unsafe txe.TpkgImporter* _impl;
        /// <summary>
        /// Static, so it is one handler list for the whole TpkgImporter class.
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
        /// goq runs before Module1.delete, and _impl is nulled after both, so a repeated Dispose
        /// skips the release.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            txe.TpkgImporter* TpkgImporterCPtr2 = this._impl;
            if (TpkgImporterCPtr2 != null)
            {
                Module1.goq(TpkgImporterCPtr2);
                Module1.delete(TpkgImporterCPtr2, 472UL);
                this._impl = null;
            }
            GC.KeepAlive(this);
        }

        public ulong getEventID()
        {
            return this.m_eventID;
        }

        /// <summary>
        /// The getter never asks the native side; the setter stores the value whether or not _impl
        /// is still set.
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
                txe.TpkgImporter* TpkgImporterCPtr3 = this._impl;
                if (TpkgImporterCPtr3 != null)
                {
                    Module1.gow(TpkgImporterCPtr3, value);
                    this.m_bEscape = value;
                }
                this.m_bEscape = value;
            }
        }

        /// <summary>
        /// Returns false without a native call once the object has been released; otherwise it
        /// returns goy's result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Build()
        {
            txe.TpkgImporter* TpkgImporterCPtr1 = this._impl;
            if (TpkgImporterCPtr1 != null)
            {
                bool TpkgImporterV1 = Module1.goy(TpkgImporterCPtr1);
                GC.KeepAlive(this);
                return TpkgImporterV1;
            }
            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Handlers subscribed through any importer are combined into the same static list.
        /// </summary>
        public event ProgressEventHandler BIDGetProgressInfoEvent
        {
            add
            {
                TpkgImporter.getProgressInfoEvent = (ProgressEventHandler)Delegate.Combine(TpkgImporter.getProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
            remove
            {
                TpkgImporter.getProgressInfoEvent = (ProgressEventHandler)Delegate.Remove(TpkgImporter.getProgressInfoEvent, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Does nothing when no handler is registered.
        /// </summary>
        internal static void OnBIDGetProgressInfo(ProgressEventArgs args)
        {
            TpkgImporter.getProgressInfoEvent?.Invoke(args);
        }
    }
}
