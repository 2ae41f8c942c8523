/*
 * Owns a 168-byte native visibility-analysis object. The constructor allocates and constructs it.
 * DeleteCPPResource asks the native side to drop its resources but keeps the allocation.
 * ReleaseNative destructs and frees the object, then clears _impl, so a second Dispose or Destroy
 * does nothing.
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
    public class VisibilityAnalyseBaseFile : IDisposable
    {
        private unsafe txe.VisibilityAnalyseBaseFile* _impl;

        public unsafe VisibilityAnalyseBaseFile()
        {
            _impl = null;
            // The same 168-byte size is passed to delete on the failure path and in ReleaseNative,
            // so all three numbers must change together.
            txe.VisibilityAnalyseBaseFile* memory = (txe.VisibilityAnalyseBaseFile*)NativeModule.@new(168uL);
            txe.VisibilityAnalyseBaseFile* impl;
            bool constructed = false;

            try
            {
                // A null allocation skips construction and leaves impl null, which the later null
                // checks treat as nothing to release.
                impl = memory != null ? NativeModule.VisibilityAnalyseBaseFileConstruct(memory) : null;
                constructed = true;
            }
            finally
            {
                // constructed is still false only when the construct call threw; the raw memory is
                // freed, the exception keeps propagating, and _impl stays null.
                if (!constructed)
                {
                    NativeModule.delete((void*)memory, 168uL);
                }
            }

            _impl = impl;
            GC.KeepAlive(this);
        }

        private void Destroy()
        {
            ReleaseNative();
        }

        private unsafe void ReleaseNative()
        {
            // Destructs and then frees with the matching size, then clears _impl so a repeated
            // call does nothing.
            txe.VisibilityAnalyseBaseFile* impl = _impl;

            if (impl != null)
            {
                NativeModule.VisibilityAnalyseBaseFileDestruct(impl);
                NativeModule.delete((void*)impl, 168uL);
                _impl = null;
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Leaves _impl set, so a later Dispose still runs the destructor and frees the block.
        /// </summary>
        public unsafe void DeleteCPPResource()
        {
            txe.VisibilityAnalyseBaseFile* impl = _impl;

            if (impl != null)
            {
                NativeModule.VisibilityAnalyseBaseFileDeleteResource(impl);
            }

            GC.KeepAlive(this);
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
