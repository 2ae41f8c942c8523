/*
 * PitCollection wraps a native pit collection reached through _implPitCollection. Every member
 * reads a long from the start of that block and hands it to a Module1 function, covering the
 * enabled flag, dig test, texture size, maximum distance, pit count and a remove-all call. After
 * each call the wrapper is kept alive until the native call returns, so the pointer must stay
 * valid for the wrapper's whole use.
 */
using System;
using System.Runtime.InteropServices;
namespace DalnoLin.Scene
{
    /// <summary>PitCollection</summary>
    public partial class PitCollection
    {
        /// <summary>
        /// Points to a block whose first eight bytes are passed to every native call.
        /// </summary>
        private unsafe NativeLayout.Block16CN* _implPitCollection;

        /// <summary>
        /// 是否开启
        /// </summary>
        /// <value>开启</value>
        public unsafe bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var result = Module1.hnx((*(long*)_implPitCollection));
                // Keeps this wrapper reachable until the native call has returned.
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hny((*(long*)_implPitCollection), value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// 设置开挖检测
        /// </summary>
        /// <value>启用开挖检测</value>
        public unsafe bool DigTest
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The flag is marshalled as a single byte in both directions.
                var result = Module1.hnu((*(long*)_implPitCollection));
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hnz((*(long*)_implPitCollection), value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// 纹理大小
        /// </summary>
        public unsafe int TextureSize
        {
            get
            {
                var result = Module1.hoa((*(long*)_implPitCollection));
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hob((*(long*)_implPitCollection), value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// 最大视距
        /// </summary>
        public unsafe double MaximumDistance
        {
            get
            {
                var result = Module1.hoc((*(long*)_implPitCollection));
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hod((*(long*)_implPitCollection), value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// 插入点个数
        /// </summary>
        public unsafe int PitLength
        {
            get
            {
                // The native count is cast to int, so it must fit in an int to come back intact.
                var result = (int)Module1.hnt((*(long*)_implPitCollection));
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// 清空所有点
        /// </summary>
        public unsafe void RemoveAll()
        {
            // Module1.hoi receives the same handle as every other member; no managed state changes
            // here.
            Module1.hoi((*(long*)_implPitCollection));
            GC.KeepAlive(this);
        }
    }
}
