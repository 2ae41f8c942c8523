/*
 * NativeOwnedPointer is an 8-byte struct that lays out one 64-bit value as a native class would.
 * MoveAssign transfers that value and clears the source, and ReleaseOwned hands the holder to fcr.
 * GlobeMaterial wraps a Block16CI, and both of its dispose paths reach jip.
 */
namespace NativeLayout
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct NativeOwnedPointer
    {
        private long _pointer;

        /// <summary>
        /// The source value is read before the source is cleared, so moving a holder onto itself
        /// keeps its value: read p, write 0, write p back. A null target leaves the source
        /// untouched.
        /// </summary>
        [SpecialName]
        public static unsafe void MoveAssign(
            NativeOwnedPointer* target,
            NativeOwnedPointer* source)
        {
            if (target != null)
            {
                long pointer = *(long*)source;
                *(long*)source = 0x0L;
                *(long*)target = pointer;
            }
        }

        /// <summary>
        /// Passes the holder's address, not the stored value, to fcr.
        /// </summary>
        [SpecialName]
        public static unsafe void ReleaseOwned(NativeOwnedPointer* owner)
        {
            Module1.fcr(owner);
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

        /// <summary>
        /// Both branches reach jip, one through DisposeManaged and one directly.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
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
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
