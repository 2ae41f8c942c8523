// Stand-in for CefSharp.WinForms.CefSettings (CefSharp is a browser engine and is not served): keeps the switches it is given.
namespace CefSharp.WinForms
{
    public class CefSettings : CefSettingsBase
    {
    }
}
