// Stand-in for OSGeo.GDAL.Gdal (GDAL is not served): configuration options and the last-error state shared by the OGR stand-in.
using System;
using System.Collections.Generic;

namespace OSGeo.GDAL
{
    public static class Gdal
    {
        private static readonly Dictionary<string, string> _options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static string _lastError = string.Empty;

        internal static bool ExceptionsEnabled { get; set; }

        public static void AllRegister()
        {
        }

        public static void UseExceptions()
        {
            ExceptionsEnabled = true;
        }

        public static void SetConfigOption(string key, string value)
        {
            lock (_options)
            {
                if (value == null)
                {
                    _options.Remove(key);
                }
                else
                {
                    _options[key] = value;
                }
            }
        }

        public static string GetConfigOption(string key, string defaultValue)
        {
            lock (_options)
            {
                return _options.TryGetValue(key, out string value) ? value : defaultValue;
            }
        }

        public static void ErrorReset()
        {
            _lastError = string.Empty;
        }

        public static string GetLastErrorMsg()
        {
            return _lastError;
        }

        /// <summary>Records a failure; with exceptions on it is thrown, as the bindings do.</summary>
        internal static void Fail(string message)
        {
            _lastError = message;
            if (ExceptionsEnabled)
            {
                throw new ApplicationException(message);
            }
        }
    }
}
