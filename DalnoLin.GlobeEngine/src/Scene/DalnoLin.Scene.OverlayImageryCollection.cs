/*
 * OverlayImageryCollection wraps a native overlay imagery collection. Each member dereferences
 * _impl to read a long, passes it to a Module1 function, and then keeps the wrapper alive until
 * that call returns, so _impl must point to valid memory whenever a member is used.
 */
using System;
using System.Runtime.InteropServices;
namespace DalnoLin.Scene
{
    /// <summary>影像叠加管理</summary>
    public partial class OverlayImageryCollection 
    {
        /// <summary>
        /// Points to a block whose first eight bytes hold the value passed to every native call.
        /// </summary>
        private unsafe NativeLayout.Block16CJ* _impl;

        public unsafe bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var result = Module1.hml((*(long*)_impl));
                // Keeps this wrapper reachable until the native call has returned.
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hmm((*(long*)_impl), value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>纹理大小</summary>
        public unsafe int TextureSize
        {
            get
            {
                var result = Module1.hmn((*(long*)_impl));
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hmo((*(long*)_impl), value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>获取影像的个数</summary>
        public unsafe int Length
        {
            get
            {
                // The native count is cast to int.
                var result = (int)Module1.hmi((*(long*)_impl));
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>移去所有的影像</summary>
        public unsafe void RemoveAll()
        {
            Module1.hms((*(long*)_impl));
            GC.KeepAlive(this);
        }
    }
}
