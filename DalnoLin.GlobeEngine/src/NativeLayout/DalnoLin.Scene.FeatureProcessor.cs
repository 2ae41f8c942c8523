/*
 * FeatureProcessorBridge owns a pointer to a native FeatureProcessor and frees it when disposed.
 * getNative hands out the raw pointer while the bridge keeps ownership, so callers must not use
 * that pointer after Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using NativeLayout;
using System.Windows.Forms;
using DalnoLin.Data;

public class FeatureProcessorBridge : System.IDisposable
{
    private System.Action<DalnoLin.Data.Feature> _callback;
    private unsafe txe.TpkgUtils.FeatureProcessor* _native;

    private unsafe void release()
    {
        var copy = _native;
        // Calls Module1.htm on the pointer, frees its 64 bytes and then nulls the field, so a
        // second call finds null and does nothing.
        if (copy != null) {
            Module1.htm(copy);
            Module1.delete((void*)copy, 64ul);
            _native = null;
        }
        // Keeps this object reachable until the native calls above have finished.
        GC.KeepAlive(this);
    }
    public unsafe txe.TpkgUtils.FeatureProcessor* getNative()
    {
        return _native;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // The native object is released only when disposing is true.
        if (disposing) {
            release();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

namespace NativeLayout
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64)]
    [UnsafeValueType]
    internal struct OpaqueBlock64
    {
        private long _storage;

        [SpecialName]
        public static unsafe void Destroy(OpaqueBlock64* block)
        {
            Module1.frj((NativeBlock58*)block);
        }
    }

}
