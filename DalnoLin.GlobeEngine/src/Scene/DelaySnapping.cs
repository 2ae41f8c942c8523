/*
 * Exposes snapping settings as static properties. Every access calls hfc again to get the object
 * and then reads or writes one value on it, so nothing is cached on the managed side.
 * SnapPointColor has no setter and is converted with TypeConverter.ToColor.
 */
namespace DalnoLin.Scene
{
    using System.Drawing;
    using global::DalnoLin.Utility;
    using global::NativeLayout;

    public static class DelaySnapping
    {
        public static unsafe int DelayTime
        {
            get
            {
                return Module1.hfe(Module1.hfc());
            }
            set
            {
                Module1.hfd(Module1.hfc(), value);
            }
        }

        public static unsafe float TolerancePixels
        {
            get => Module1.hfg(Module1.hfc());
            set => Module1.hff(Module1.hfc(), value);
        }

        public static unsafe Color SnapPointColor
        {
            get
            {
                return TypeConverter.ToColor(Module1.hfi(Module1.hfc()));
            }
        }

        public static unsafe float SnapPointSize
        {
            get
            {
                return Module1.hfk(Module1.hfc());
            }
            set
            {
                Module1.hfj(Module1.hfc(), value);
            }
        }
    }
}
