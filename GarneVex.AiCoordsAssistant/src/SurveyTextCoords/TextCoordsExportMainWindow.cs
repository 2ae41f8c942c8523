using System;
using System.Globalization;
using System.IO;
using GarneVex.Core;
using Newtonsoft.Json.Linq;

namespace GarneVex.SurveyTextCoords
{
    /// <summary>
    /// Persisted settings of the text-coordinates export: whether the online analysis is used, its key and
    /// time-out, and the template values (central meridian, atm) that a reparse starts from. They are kept in
    /// <c>TextCoordsAssistant.json</c> of the user data folder; a missing file or value reads as "not set".
    /// </summary>
    public static class TextCoordsExportMainWindow
    {
        internal static string SettingsFilePath => Path.Combine(ConfigPath.ConifgTxUserDataPath, "TextCoordsAssistant.json");

        public static bool LoadUseAiApiPersisted()
        {
            var v = LoadSettings()?["useAiApi"];
            return v != null && v.Type == JTokenType.Boolean && (bool)v;
        }

        public static string LoadApiKeyPersisted()
        {
            var v = LoadSettings()?["apiKey"];
            return v != null && v.Type == JTokenType.String ? (string)v : string.Empty;
        }

        /// <summary>Seconds; 0 when not set.</summary>
        public static int LoadAiApiTimeoutSecondsPersisted()
        {
            var v = LoadSettings()?["aiApiTimeoutSeconds"];
            return v != null && v.Type == JTokenType.Integer ? Math.Max(0, (int)v) : 0;
        }

        /// <summary>The text of one persisted value, or null.</summary>
        internal static string LoadValuePersisted(string key)
        {
            var v = LoadSettings()?[key];
            if (v == null || v.Type == JTokenType.Null)
                return null;
            return v.Type == JTokenType.Float || v.Type == JTokenType.Integer
                ? ((double)v).ToString("R", CultureInfo.InvariantCulture)
                : v.ToString();
        }

        private static JObject LoadSettings()
        {
            try
            {
                var path = SettingsFilePath;
                if (!File.Exists(path))
                    return null;
                return JObject.Parse(File.ReadAllText(path));
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Warn("文本坐标设置读取失败: " + ex.Message);
                return null;
            }
        }
    }
}
