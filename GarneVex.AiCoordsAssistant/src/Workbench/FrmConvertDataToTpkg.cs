using System;
using System.Globalization;
using GarneVex.AiCoordsAssistant.Models;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    /// <summary>
    /// The coordinate-table conversion window of the base plug-in, opened from the workbench's "advanced settings"
    /// with what the workbench recognised: the coordinate, elevation and name columns, longitude/latitude or plane,
    /// and the CGCS2000 projection of the recognised (or picked) central meridian or the project coordinate system.
    /// </summary>
    public class FrmConvertDataToTpkg : GarneVex.BasePlugin.Forms.DataBuilder.FrmConvertDataToTpkg
    {
        public FrmConvertDataToTpkg(string filePath, TextCoordsAdvancedLaunchContext launchContext) : base(filePath)
        {
            if (launchContext?.PreviewSnapshot == null)
                return;
            var p = launchContext.PreviewSnapshot;
            var o = launchContext.OptionsSnapshot;
            bool geographic = string.Equals(p.mode, "geographic", StringComparison.OrdinalIgnoreCase);
            // The window's X column is the longitude or the easting, its Y column the latitude or the northing.
            int x = geographic ? p.northOrLonCol ?? -1 : p.eastOrLatCol ?? -1;
            int y = geographic ? p.eastOrLatCol ?? -1 : p.northOrLonCol ?? -1;
            CoordinateInfo ci = null;
            if (!geographic)
            {
                if (launchContext.BackfillProjectCrs && o?.projectCoordinateInfoForPlane?.Project != null)
                    ci = o.projectCoordinateInfoForPlane;
                else
                    ci = Cgcs2000ProjectionFor(o?.centralMeridian ?? p.inferredCentralMeridian, ZonePrefixOf(p));
            }

            PresetChoices(x, y, p.elevCol ?? -1, p.nameCol ?? -1, p.success ? geographic : (bool?)null, ci);
        }

        /// <summary>The zone in front of the first row's easting (eight or more digits), or null.</summary>
        private static int? ZonePrefixOf(AiTextCoordsParsePreviewResult p)
        {
            if (!p.eastOrLatCol.HasValue || p.firstFeatureRowRawCells == null || p.eastOrLatCol.Value < 0
                || p.eastOrLatCol.Value >= p.firstFeatureRowRawCells.Count)
                return null;
            if (!double.TryParse(p.firstFeatureRowRawCells[p.eastOrLatCol.Value], NumberStyles.Float, CultureInfo.InvariantCulture, out var east)
                || east < 1e7)
                return null;
            return (int)Math.Floor(east / 1e6);
        }

        /// <summary>The catalogue's CGCS2000 projected system on this meridian, with the zone prefix when the eastings carry one.</summary>
        private static CoordinateInfo Cgcs2000ProjectionFor(double? centralMeridian, int? zonePrefix)
        {
            if (!centralMeridian.HasValue || double.IsNaN(centralMeridian.Value))
                return null;
            try
            {
                string zone = zonePrefix?.ToString(CultureInfo.InvariantCulture);
                var sql = CoordinateHelper.coordinates.Find(item =>
                    item.type == 0 &&
                    Math.Abs(item.meridian - centralMeridian.Value) < 1e-3 &&
                    !string.IsNullOrEmpty(item.datum_cn_name) && item.datum_cn_name.Contains("2000") &&
                    (zone == null ? string.IsNullOrEmpty(item.zone) : item.zone == zone));
                return sql?.Clone(false)?.ToCoordinateInfo();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
