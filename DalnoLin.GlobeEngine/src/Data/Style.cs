/*
 * Base for styles backed by a native block. It reads the first 8 bytes of that block as a long
 * handle and passes the handle to the native style functions. Dispose chooses the teardown step
 * according to whether it was called explicitly.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DalnoLin.Controls;

namespace DalnoLin.Data
{
    public abstract partial class Style : IDisposable
    {
        /// <summary>
        /// Starts null and must point at a valid block before any property is read, because every
        /// accessor dereferences it.
        /// </summary>
        private unsafe NativeLayout.Block16BS* _implStyle = null;
        private LabelSymbol _labelSymbol = null;
        private void instance_destruct()
        {
            instance_finalize();
        }
        /// <summary>
        /// HeightReference
        /// </summary>
        public HeightReference HeightReference
        {
            get
            {
                unsafe
                {
                    // The native enum is converted to the managed HeightReference by numeric
                    // value. The setter below does the reverse, so both enums must use matching
                    // numbers.
                    var result = dalnolin.Style_HeightReference_get(*(long*)_implStyle);
                    GC.KeepAlive(this);
                    return (HeightReference)result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.Style_HeightReference_set(*(long*)_implStyle, (txe.HeightReference)value);
                }
                GC.KeepAlive(this);
            }
        }
        public StyleType Type
        {
            get
            {
                unsafe
                {
                    // Casting to byte keeps only the low 8 bits. Values 0 to 4 map to named types,
                    // for example 2 gives Polyline, while any other byte such as 9 falls through
                    // to Undefined.
                    var rawType = (byte)dalnolin.Style_Type_get(*(long*)_implStyle);
                    switch (rawType)
                    {
                        case 0:
                            return StyleType.Undefined;
                        case 1:
                            return StyleType.Point;
                        case 2:
                            return StyleType.Polyline;
                        case 3:
                            return StyleType.Polygon;
                        case 4:
                            return StyleType.Circle;
                    }
                    GC.KeepAlive(this);
                    return StyleType.Undefined;
                }
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool is_disposing)
        {
            if (is_disposing)
            {
                // The explicit path goes through instance_destruct, which itself calls
                // instance_finalize. The finalizer path calls instance_finalize directly, so both
                // end in the same step.
                instance_destruct();
            }
            else
            {
                instance_finalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
