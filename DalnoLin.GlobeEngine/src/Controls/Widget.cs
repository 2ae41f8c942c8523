/*
 * Abstract base for widgets that hold a native widget pointer. Dispose(true) goes through Destroy,
 * while the false path calls ReleaseNative directly, so both end in the same release.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;
using DalnoLin.Scene;
using DalnoLin.Data;

namespace DalnoLin.Controls
{
    public abstract partial class Widget : IDisposable
    {
        private unsafe WidgetImpl* _impl;

        private void Destroy()
        {
            ReleaseNative();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops any finalizer from running for this object once Dispose has already released
            // it.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
