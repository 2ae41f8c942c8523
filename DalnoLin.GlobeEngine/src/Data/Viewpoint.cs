/*
 * Wraps a native viewpoint and adds a managed Name. The name lives only in _name; these accessors
 * neither send it to nor read it from the native object.
 */
using System;
using NativeLayout;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Data
{
    public partial class Viewpoint : IDisposable
    {
        private unsafe Block16CV* _implViewpoint;

        private string _name;

        private void Destroy()
        {
            ReleaseNative();
        }

        /// <summary>
        /// Starts null and accepts any string, including null, with no check.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths end in ReleaseNative; disposal does not clear the name.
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
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
