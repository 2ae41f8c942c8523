/*
 * Wraps a native flatten region collection through _implFlattenRegionCollection. Every member
 * reads the block's first 8 bytes as a long and hands that value to a Module1 function, and then
 * calls GC.KeepAlive so that the wrapper stays reachable during the call. Most properties pair a
 * getter function with a setter function; FlattenRegionLength is read-only, and RemoveAll needs
 * only the handle.
 */
namespace DalnoLin.Scene
{
    using System.Runtime.InteropServices;
    using global::DalnoLin.Data;
    using System;
    using global::NativeLayout;

    public partial class FlattenRegionCollection
    {
        private unsafe Block16BX* _implFlattenRegionCollection;

        public unsafe bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.hip(*(long*)_implFlattenRegionCollection);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hiq(*(long*)_implFlattenRegionCollection, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Get and set go to different functions (him and hir), both with the same handle.
        /// </summary>
        public unsafe bool FlattenTest
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.him(*(long*)_implFlattenRegionCollection);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hir(*(long*)_implFlattenRegionCollection, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The value goes to hit as given; no range check is made here.
        /// </summary>
        public unsafe int TextureSize
        {
            get
            {
                int result = Module1.his(*(long*)_implFlattenRegionCollection);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hit(*(long*)_implFlattenRegionCollection, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Passed through unchanged to hiv; nothing here constrains its sign or range.
        /// </summary>
        public unsafe double MaximumDistance
        {
            get
            {
                double result = Module1.hiu(*(long*)_implFlattenRegionCollection);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hiv(*(long*)_implFlattenRegionCollection, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe int FlattenRegionLength
        {
            get
            {
                // The cast to int is unchecked by default, so a count outside int's range would
                // not throw.
                int result = (int)Module1.hil(*(long*)_implFlattenRegionCollection);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Only calls hja with the handle; the wrapper holds no managed list to clear.
        /// </summary>
        public unsafe void RemoveAll()
        {
            Module1.hja(*(long*)_implFlattenRegionCollection);
            GC.KeepAlive(this);
        }
    }
}
