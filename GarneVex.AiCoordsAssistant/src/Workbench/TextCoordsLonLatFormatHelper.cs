using System;
using GarneVex.AiCoordsAssistant.Services;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    /// <summary>The longitude/latitude notation of a preview, as <see cref="AiTextCoordsParseOptions.lonLatFormat"/> holds it.</summary>
    internal static class TextCoordsLonLatFormatHelper
    {
        /// <summary>Decimal degrees.</summary>
        public const int Decimal = 0;

        /// <summary>Degrees, minutes and seconds.</summary>
        public const int DegreesMinutesSeconds = 1;

        /// <summary>
        /// From the first data row's longitude cell of a geographic preview: DMS when it carries minute or second
        /// marks, decimal when it is a plain number; null for plane coordinates or an unreadable cell.
        /// </summary>
        public static int? InferFromPreview(AiTextCoordsParsePreviewResult p)
        {
            if (p == null || !string.Equals(p.mode, "geographic", StringComparison.OrdinalIgnoreCase))
                return null;
            if (!p.northOrLonCol.HasValue || p.firstFeatureRowRawCells == null
                || p.northOrLonCol.Value < 0 || p.northOrLonCol.Value >= p.firstFeatureRowRawCells.Count)
                return null;
            if (!CoordsTextValueParser.TryParseAngle(p.firstFeatureRowRawCells[p.northOrLonCol.Value], out _, out bool dms))
                return null;
            return dms ? DegreesMinutesSeconds : Decimal;
        }
    }
}
