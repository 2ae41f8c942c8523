// Stand-in for CefSharp.OffScreen.CefSettings (CefSharp is a browser engine and is not served): keeps the switches it is given; audio starts muted, as off-screen browsers do.
namespace CefSharp.OffScreen
{
    public class CefSettings : CefSettingsBase
    {
        private const string MuteAudio = "mute-audio";

        public CefSettings()
        {
            CefCommandLineArgs[MuteAudio] = "1";
        }

        public void EnableAudio()
        {
            CefCommandLineArgs.Remove(MuteAudio);
        }
    }
}
