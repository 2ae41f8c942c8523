/*
 * OverlayModelCollection wraps a native overlay model collection. Each member reads a long from
 * the start of the block _impl points to and passes it to a Module1 function, covering the enabled
 * flag, texture size, two distance values, the item count and a remove-all call. After each native
 * call the wrapper is kept alive until it returns, and _impl must be valid for every use.
 */
using System;
using System.Runtime.InteropServices;
namespace DalnoLin.Scene
{
    /// <summary>
    /// 模型管理
    /// </summary>
    public partial class OverlayModelCollection   
    {
        /// <summary>
        /// Points to a block whose first eight bytes are the value handed to every native call.
        /// </summary>
        private unsafe NativeLayout.Block16CK* _impl;

        /// <summary>是否开启</summary>
        public unsafe bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var result = Module1.hmw((*(long*)_impl));
                // Keeps this wrapper reachable until the native call has returned.
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hmx((*(long*)_impl), value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>纹理大小</summary>
        public unsafe int TextureSize
        {
            get
            {
                var result = Module1.hmy((*(long*)_impl));
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hmz((*(long*)_impl), value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>最大视距</summary>
        public unsafe double MaximumDistance
        {
            get
            {
                var result = Module1.hna((*(long*)_impl));
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hnb((*(long*)_impl), value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>超出视距</summary>
        public unsafe double OverrideDistance
        {
            get
            {
                // The getter goes through Module1.hnd and the setter through Module1.hnc, the
                // reverse of the alphabetical order used by the other property pairs.
                var result = Module1.hnd((*(long*)_impl));
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hnc((*(long*)_impl), value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>个数</summary>
        public unsafe int Length
        {
            get
            {
                // The native count is cast to int, so it must fit in an int to come back intact.
                var result = (int)Module1.hmt((*(long*)_impl));
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>移除所有OverlayModel</summary>
        public unsafe void RemoveAll()
        {
            Module1.hni((*(long*)_impl));
            GC.KeepAlive(this);
        }

    }
}
