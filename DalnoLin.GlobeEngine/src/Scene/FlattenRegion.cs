/*
 * Wraps a native flatten region through _implFlattenRegion. Each accessor reads the first 8 bytes
 * of that block as a long and passes that value to a native function, so the block must be set
 * before any property is used. Getters call GC.KeepAlive after the native call so that the wrapper
 * stays reachable until the call returns.
 */
namespace DalnoLin.Scene
{
    using System.Runtime.InteropServices;
    using global::DalnoLin.Data;
    using global::DalnoLin.Utility;
    using System;
    using global::NativeLayout;

    public partial class FlattenRegion
    {
        private unsafe Block16BW* _implFlattenRegion;

        public unsafe bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.hid(*(long*)_implFlattenRegion);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hij(*(long*)_implFlattenRegion, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe string Name
        {
            get
            {
                string result = TypeConverter.ToString(Module1.hie(*(long*)_implFlattenRegion));
                GC.KeepAlive(this);
                return result;
            }
            // Goes through NativeModule.FlattenRegionSetName rather than a Module1 function, and
            // unlike the other accessors it does not call GC.KeepAlive.
            set
            {
                NativeModule.FlattenRegionSetName(*(long*)_implFlattenRegion, value);
            }
        }

        /// <summary>
        /// Read-only; hif is called on each read, so no id is stored here.
        /// </summary>
        public unsafe ulong Id
        {
            get
            {
                ulong result = Module1.hif(*(long*)_implFlattenRegion);
                GC.KeepAlive(this);
                return result;
            }
        }
    }
}
