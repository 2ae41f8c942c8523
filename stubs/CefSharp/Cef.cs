// Stand-in for CefSharp.Cef (CefSharp is a browser engine and is not served): keeps the settings it is started with; no browser process runs.
namespace CefSharp
{
    public static class Cef
    {
        private static bool IsInitialized { get; set; }

        internal static CefSettingsBase Settings { get; private set; }

        public static bool Initialize(CefSettingsBase settings, bool performDependencyCheck, bool shutdownOnProcessExit)
        {
            Settings = settings;
            IsInitialized = true;
            return true;
        }

        public static void EnableHighDPISupport()
        {
        }
    }
}
