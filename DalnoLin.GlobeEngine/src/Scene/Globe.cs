/*
 * ProxyConfig holds proxy settings, and its one constructor copies its six arguments. Globe wraps
 * the native globe pointer passed to its internal constructor. That constructor also gets a
 * translucency pointer from hjp and wraps it once in a GlobeTranslucency, which Translucency
 * returns every time. Every other Globe property calls a Module1 getter or setter with the stored
 * pointer and then GC.KeepAlive. GlobeTranslucency does the same for its own pointer and has no
 * Dispose.
 */
namespace DalnoLin.Scene
{
    using System.Runtime.InteropServices;
    using global::DalnoLin.Data;
    using System;
    using global::NativeLayout;

    public struct ProxyConfig
    {
        /// <summary>
        /// Public mutable fields; default(ProxyConfig) leaves every string null, port zero and
        /// isIEProxy false.
        /// </summary>
        public bool isIEProxy;
        public string username;
        public string password;
        public string protocol;
        public string IP;
        public int port;
        /// <summary>
        /// The first argument is marshalled as a one-byte bool; the others are copied as given.
        /// </summary>
        public ProxyConfig([MarshalAs(UnmanagedType.U1)] bool isIEProxyValue, string usernameValue, string passwordValue, string protocolValue, string IPValue, int portValue)
        {
            isIEProxy = isIEProxyValue;
            username = usernameValue;
            password = passwordValue;
            protocol = protocolValue;
            IP = IPValue;
            port = portValue;
        }
    };

    public partial class Globe
    {
        internal unsafe txe.Globe* _implGlobe;
        private GlobeTranslucency _translucency;

        /// <summary>
        /// hjp is called once, here, so Translucency keeps returning the wrapper built from that
        /// first pointer.
        /// </summary>
        internal unsafe Globe(txe.Globe* globe)
        {
            this._implGlobe = globe;
            this._translucency = new GlobeTranslucency(Module1.hjp(globe));
            GC.KeepAlive(this);
        }

        internal unsafe txe.Globe* implHandle => this._implGlobe;

        public unsafe bool Show
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // KeepAlive after the native call keeps the Globe reachable until the call
                // returns, because the call itself uses only the raw pointer.
                bool result = Module1.hko(this._implGlobe);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hkp(this._implGlobe, value);
                GC.KeepAlive(this);
            }
        }

        public GlobeTranslucency Translucency => this._translucency;

        public unsafe bool ShowSkirts
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.hjq(this._implGlobe);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hjr(this._implGlobe, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The value is forwarded to hjt with no range check.
        /// </summary>
        public unsafe float SkirtHeightScale
        {
            get
            {
                float result = Module1.hjs(this._implGlobe);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hjt(this._implGlobe, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Passed to hkk as given; zero or negative sizes are not rejected here.
        /// </summary>
        public unsafe int TileCacheSize
        {
            get
            {
                int result = Module1.hkj(this._implGlobe);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hkk(this._implGlobe, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Converts by casting between ShadowMode and txe.ShadowMode.Mode, which matches on numeric
        /// value. The two enums must keep the same numbers, and no range check is made in either
        /// direction.
        /// </summary>
        public unsafe ShadowMode Shadows
        {
            get
            {
                txe.ShadowMode.Mode nativeMode = Module1.hkq(this._implGlobe);
                ShadowMode mode = (ShadowMode)nativeMode;
                GC.KeepAlive(this);
                return mode;
            }
            set
            {
                Module1.hkr(this._implGlobe, (txe.ShadowMode.Mode)value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool EnableLighting
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.hju(this._implGlobe);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hjv(this._implGlobe, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The fade-out and fade-in distances are separate native values (hjw/hjx and hjy/hjz);
        /// nothing here checks one against the other.
        /// </summary>
        public unsafe double LightingFadeOutDistance
        {
            get
            {
                double result = Module1.hjw(this._implGlobe);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hjx(this._implGlobe, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe double LightingFadeInDistance
        {
            get
            {
                double result = Module1.hjy(this._implGlobe);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hjz(this._implGlobe, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// As with the lighting distances, the night fade-out and fade-in values are set
        /// independently.
        /// </summary>
        public unsafe double NightFadeOutDistance
        {
            get
            {
                double result = Module1.hka(this._implGlobe);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hkb(this._implGlobe, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe double NightFadeInDistance
        {
            get
            {
                double result = Module1.hkc(this._implGlobe);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hkd(this._implGlobe, value);
                GC.KeepAlive(this);
            }
        }
    }

    /// <summary>
    /// Holds the pointer that hjp returned and has no Dispose or finalizer, so it releases nothing
    /// itself.
    /// </summary>
    public class GlobeTranslucency
    {
        internal unsafe txe.GlobeTranslucency* _implTranslucency;

        /// <summary>
        /// Internal, so code outside the assembly reaches instances through Globe.Translucency.
        /// </summary>
        internal unsafe GlobeTranslucency(txe.GlobeTranslucency* translucency)
        {
            this._implTranslucency = translucency;
        }

        public unsafe bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.hjc(this._implTranslucency);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.hjd(this._implTranslucency, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The value is passed to hjf unchanged; no 0..1 bound is enforced here.
        /// </summary>
        public unsafe float FrontFaceAlpha
        {
            get
            {
                float result = Module1.hje(this._implTranslucency);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hjf(this._implTranslucency, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Set independently of FrontFaceAlpha through hjj, also without a range check.
        /// </summary>
        public unsafe float BackFaceAlpha
        {
            get
            {
                float result = Module1.hji(this._implTranslucency);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.hjj(this._implTranslucency, value);
                GC.KeepAlive(this);
            }
        }
    }
}
