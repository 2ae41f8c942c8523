using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace GarneVex.AiCoordsAssistant.Models
{
    /// <summary>
    /// What the workbench hands to the advanced conversion window: copies of the last preview and of the parse
    /// options (so later edits in the workbench do not change them), the feature kinds checked for export, and
    /// whether the project coordinate system was used.
    /// </summary>
    public class TextCoordsAdvancedLaunchContext
    {
        public AiTextCoordsParsePreviewResult PreviewSnapshot { get; set; }
        public AiTextCoordsParseOptions OptionsSnapshot { get; set; }
        public bool ExportPoints { get; set; }
        public bool ExportLine { get; set; }
        public bool ExportPolygon { get; set; }

        /// <summary>The preview used the project coordinate system: the window starts from it.</summary>
        public bool BackfillProjectCrs { get; set; }

        public static AiTextCoordsParsePreviewResult ClonePreview(AiTextCoordsParsePreviewResult p) => CopyOf(p);

        public static AiTextCoordsParseOptions CloneOptions(AiTextCoordsParseOptions o) => CopyOf(o);

        /// <summary>Copies every public property; lists are copied into new lists (their items are shared).</summary>
        private static T CopyOf<T>(T source) where T : class, new()
        {
            if (source == null)
                return null;
            var copy = new T();
            foreach (var p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0)
                    continue;
                var value = p.GetValue(source, null);
                if (value is IList list && value.GetType().IsGenericType
                    && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    value = System.Activator.CreateInstance(value.GetType(), list);
                p.SetValue(copy, value, null);
            }

            return copy;
        }
    }
}
