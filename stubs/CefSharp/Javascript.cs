// Stand-in for the CefSharp JavaScript binding (CefSharp is a browser engine and is not served): objects are kept by name; no script engine runs, so a script evaluation answers that it did not run.
using System;
using System.Collections.Generic;

namespace CefSharp
{
    public class BindingOptions
    {
        public static BindingOptions DefaultBinder => new BindingOptions();
    }

    public class JavascriptBindingSettings
    {
        /// <summary>When set, bound objects are offered to the page before it asks for them.</summary>
        public bool LegacyBindingEnabled { get; set; }
    }

    public interface IJavascriptObjectRepository
    {
        JavascriptBindingSettings Settings { get; }

        void Register(string name, object objectToBind, bool isAsync = false, BindingOptions options = null);

    }

    internal class JavascriptObjectRepository : IJavascriptObjectRepository
    {
        private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

        public JavascriptBindingSettings Settings { get; } = new JavascriptBindingSettings();

        public void Register(string name, object objectToBind, bool isAsync = false, BindingOptions options = null)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A bound object needs a name.", nameof(name));
            }
            lock (_objects)
            {
                if (_objects.ContainsKey(name))
                {
                    throw new ArgumentException("An object is already bound under the name " + name + ".", nameof(name));
                }
                _objects[name] = objectToBind;
            }
        }
    }

    public class JavascriptResponse
    {
        public JavascriptResponse(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        public bool Success { get; }

        public string Message { get; }
    }
}
