namespace NativeLayout
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Eight-byte wrapper around one native pointer, laid out to match the native class.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct NativeOwnedPointer
    {
        private long _pointer;

        [SpecialName]
        public static unsafe void MoveAssign(
            NativeOwnedPointer* A_0,
            NativeOwnedPointer* A_1)
        {
            // Move semantics: the source is set to zero before the value lands in the target, so
            // only one holder owns the pointer; a null target leaves the source as it was.
            if (A_0 != null)
            {
                long C_3 = *(long*)A_1;
                *(long*)A_1 = 0x0L;
                *(long*)A_0 = C_3;
            }
        }

        [SpecialName]
        public static unsafe void ReleaseOwned(NativeOwnedPointer* A_0)
        {
            Module1.fcr(A_0);
        }
    }
}

namespace DalnoLin.Scene
{
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;
    using global::DalnoLin.Data;
    using System;
    using global::NativeLayout;

    public abstract partial class GlobeMaterial : IDisposable
    {
        private unsafe Block16CI* _implMaterialProperty;

        private void DisposeManaged()
        {
            this.jip();
        }

        [HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Both paths run the same release, so the finalizer also frees the native material.
            if (A_0)
            {
                this.DisposeManaged();
            }
            else
            {
                this.jip();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // The native side is already released, so the finalizer need not run.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
