/*
 * Wraps a native viewshed analysis object held through _impl. The distance property and BindViewer
 * call NativeModule with the 64-bit value at the start of that block as the handle. Dispose and
 * Destroy both free the object through ReleaseNative.
 */
using System;
using NativeLayout;
using txe;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Analysis
{
    public partial class Viewshed3DAnalysis : IDisposable
    {
        private unsafe Block16CW* _impl;

        internal unsafe void BindViewer(Viewer* viewer)
        {
            // A null viewer is rejected before any native code runs.
            if (viewer == null)
            {
                throw new ArgumentNullException("viewer");
            }

            // The first eight bytes of the block are read as the native handle, so _impl must
            // point at a valid block whenever this or the distance accessors run.
            NativeModule.ViewshedBindViewer(*(long*)(_impl), viewer);
            // Keeps this wrapper reachable until the native call returns, so it cannot be
            // collected while _impl is in use.
            GC.KeepAlive(this);
        }

        private void Destroy()
        {
            ReleaseNative();
        }

        public unsafe double AnalysisDistance
        {
            get
            {
                double result = NativeModule.ViewshedGetDistance(*(long*)(_impl));
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                NativeModule.ViewshedSetDistance(*(long*)(_impl), value);
                GC.KeepAlive(this);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
