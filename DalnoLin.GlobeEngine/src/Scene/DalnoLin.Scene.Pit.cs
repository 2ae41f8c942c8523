/*
 * Pit wraps a native pit object reached through _implPit. Each getter dereferences the pointer for
 * a long, passes it to a Module1 function and converts the result where needed. The Name setter
 * passes the same long to NativeModule.PitSetName instead.
 */
using System;
using System.Runtime.InteropServices;
namespace DalnoLin.Scene
{
    /// <summary>Pit</summary>
    public partial class Pit
    {
        private unsafe NativeLayout.Block16CM* _implPit;

        /// <summary>
        /// 是否开启
        /// </summary>
        public unsafe bool Enabled//[get][set]
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var result = Module1.hnl((*(long*)_implPit));
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hnr((*(long*)_implPit), value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>Pit名称 </summary>
        public unsafe string Name//[get]
        {
            // The native result is turned into a managed string by Utility.TypeConverter.ToString.
            get { var result = Utility.TypeConverter.ToString(Module1.hnm((*(long*)_implPit))); GC.KeepAlive(this); return result; }
            set { NativeModule.PitSetName(*(long*)_implPit, value); }
        }
        /// <summary>Pit唯一编号 </summary>
        public unsafe ulong Id//[get]
        {
            // The identifier comes back as a 64-bit unsigned value, and no conversion is applied.
            get { var result = Module1.hnn((*(long*)_implPit)); GC.KeepAlive(this); return result; }
        }
    }
}
