/*
 * Static pass-through to global native settings: the log output level, the maximum cache size and
 * a cache reset each go straight to NativeModule. No managed state is kept, so an instance carries
 * nothing.
 */
using NativeLayout;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using txe;

namespace DalnoLin.Controls
{
    public partial class Settings
    {
        public static unsafe LogMessageLevel LogOutputLevel
        {
            get
            {
                // The native level is first mapped by ToLogMessageLevelValue and then cast, so the
                // LogMessageLevel values must line up with that mapping.
                LogMessageLevel result = (LogMessageLevel)NativeModule.ToLogMessageLevelValue(NativeModule.GetLogOutputLevel());
                return result;
            }
            // Written to the same native value the getter reads.
            set
            {
                NativeModule.SetLogOutputLevel(NativeModule.GetLogOutputLevel(), value);
            }
        }

        public static ulong MaximumCacheSize
        {
            get
            {
                ulong result = NativeModule.GetMaximumCacheSize();
                return result;
            }
            set
            {
                NativeModule.SetMaximumCacheSize(value);
            }
        }

        public static void ResetCache()
        {
            NativeModule.ResetCache();
        }

        public Settings()
        {
        }
    }
}
