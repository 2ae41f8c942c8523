/*
 * Txe3DTileFeature holds a native feature pointer given to its internal constructor and exposes
 * its visibility through Module1.hri and Module1.hrj; nothing here frees the pointer.
 */
using System;
using System.Runtime.InteropServices;
namespace DalnoLin.Scene
{
    ///<summary>3DTiles 模型要素类，用于获取和设置要素属性
    ///</summary> 
    public   partial class Txe3DTileFeature
    {
        private unsafe txe.Txe3DTileFeature* _3DTileFeature;

        internal unsafe Txe3DTileFeature(txe.Txe3DTileFeature* feature)
        {
            _3DTileFeature = feature;
        }

        /// <summary>是否显示3DTile模型</summary>
        public unsafe bool Show
        {
            // The flag is marshalled as a single byte, and the wrapper is kept alive until each
            // native call returns.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var result = Module1.hri((_3DTileFeature));
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hrj((_3DTileFeature), value);
                GC.KeepAlive(this);
            }
        }

    }
}
