/*
 * Exposes a native scale bar through a pointer handed in by internal code. Show and FontSize read
 * and write the native values directly. Offset is cached in two managed fields, which the getter
 * returns without asking the native side.
 */
using System;

namespace DalnoLin.Controls
{
    public class ScaleBar
    {
        private unsafe txe.ScaleBar* _implScaleBar = null;
        /// <summary>
        /// Cached offset, starting at (5, 16). The constructor only stores the pointer, so this
        /// default is not sent to the native side until Offset is set.
        /// </summary>
        private double offsetXLp = 5;
        private double offsetYLp = 16;
        /// <summary>
        /// The wrapper only holds the pointer; it has no disposal logic and frees nothing.
        /// </summary>
        internal unsafe ScaleBar(txe.ScaleBar* impl)
        {
            _implScaleBar = impl;
        }
        /// <summary>
        /// Show
        /// </summary>
        public bool Show
        {
            get
            {
                unsafe
                {
                    var result = dalnolin.ScaleBar_Show_get(_implScaleBar);
                    GC.KeepAlive(this);
                    return result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.ScaleBar_Show_set(_implScaleBar, value);
                }
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Offset
        /// </summary>
        public DalnoLin.Data.Point2d Offset
        {
            get
            {
                unsafe
                {
                    // Built from the cached fields alone. For example, after setting (10, 20),
                    // this returns (10, 20) whatever the native side now holds.
                    var _value = default(DalnoLin.Data.Point2d);
                    _value.X = offsetXLp;
                    _value.Y = offsetYLp;
                    GC.KeepAlive(this);
                    return _value;
                }
            }
            set
            {
                // The cache is updated before the native call, so it reflects the new value even
                // if the native setter fails.
                offsetXLp = value.X;
                double _p_offsetXLp = offsetXLp;
                offsetYLp = value.Y;
                double _p_offsetYLp = offsetYLp;
                unsafe
                {
                    dalnolin.ScaleBar_Offset_set(_implScaleBar, _p_offsetXLp, _p_offsetYLp);
                }
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// FontSize
        /// </summary>
        public double FontSize
        {
            get
            {
                unsafe
                {
                    var result = dalnolin.ScaleBar_FontSize_get(_implScaleBar);
                    GC.KeepAlive(this);
                    return result;
                }
            }
            set
            {
                unsafe
                {
                    dalnolin.ScaleBar_FontSize_set(_implScaleBar, value);
                }
                GC.KeepAlive(this);
            }
        }
    }
}
