// Stand-in for the CefSharp settings objects (CefSharp is a browser engine and is not served): they keep what they are given.
using System;
using System.Collections.Generic;

namespace CefSharp
{
    public class BrowserSettings : IDisposable
    {
        /// <summary>
        /// autoDispose is ignored and Dispose does nothing here; in CefSharp, true lets the browser
        /// dispose these settings once it has used them.
        /// </summary>
        public BrowserSettings(bool autoDispose = false)
        {
        }

        public string AcceptLanguageList { get; set; }

        public CefState FileAccessFromFileUrls { get; set; }

        public CefState UniversalAccessFromFileUrls { get; set; }

        public CefState Plugins { get; set; }

        public CefState LocalStorage { get; set; }

        public void Dispose()
        {
        }
    }

    public class RequestContextSettings
    {
        public string CachePath { get; set; }
    }

    public interface IRequestContext
    {
    }

    public class RequestContext : IRequestContext
    {
        public RequestContext()
        {
        }

        public RequestContext(RequestContextSettings settings)
        {
            Settings = settings;
        }

        internal RequestContextSettings Settings { get; }
    }

    /// <summary>The command-line switches handed to the browser process.</summary>
    public class CommandLineArgDictionary : Dictionary<string, string>
    {
    }

    public abstract class CefSettingsBase
    {
        public CommandLineArgDictionary CefCommandLineArgs { get; } = new CommandLineArgDictionary();

        public string CachePath { get; set; }
    }

    public static class CefSharpSettings
    {
        public static bool WcfEnabled { get; set; }

        public static bool LegacyJavascriptBindingEnabled { get; set; }
    }
}
