using System;
using System.IO;
using System.Linq;

namespace GarneVex.SurveyTextCoords
{
    /// <summary>What kind of survey table a file is, which decides how its text is read.</summary>
    public sealed class SurveyTextProfile
    {
        /// <summary>"dat", "txt", "csv" or "excel".</summary>
        public string FileKind { get; set; }

        /// <summary>A survey DAT file: comma-separated point name, code, east, north[, elevation].</summary>
        public bool IsSurveyDat { get; set; }
    }

    public static class XmlParameterDataProvider
    {
        /// <summary>
        /// The profile of a file from its extension; a .dat whose first line splits on commas into at least four
        /// cells, the third and fourth of them numbers, is a survey DAT file. Null for a missing path.
        /// </summary>
        public static SurveyTextProfile ResolveSurveyProfileFromFile(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return null;
            var ext = (Path.GetExtension(path) ?? string.Empty).ToLowerInvariant();
            var profile = new SurveyTextProfile
            {
                FileKind = ext == ".xls" || ext == ".xlsx" ? "excel" : ext.TrimStart('.'),
            };
            if (ext != ".dat" || !File.Exists(path))
                return profile;
            try
            {
                var first = File.ReadLines(path).FirstOrDefault(l => !string.IsNullOrWhiteSpace(l));
                var cells = first?.Split(',');
                profile.IsSurveyDat = cells != null && cells.Length >= 4
                    && double.TryParse(cells[2].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _)
                    && double.TryParse(cells[3].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _);
            }
            catch (Exception)
            {
                profile.IsSurveyDat = false;
            }

            return profile;
        }
    }
}
