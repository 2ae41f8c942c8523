/*
 * Turns a place keyword or a longitude into a CGCS2000 Gauss central meridian and band. Keyword
 * lookups geocode through StarMapDataSource and take a longitude from the first result row or from
 * the response itself. The meridian then comes either from CoordinateHelper's recommended system
 * or from the nearest 6° zone meridian. Band helpers read 3° or 6° from a mode string or a zone
 * number, and TryResolveCmForPlacePick prefers an already inferred zone and meridian over the
 * longitude recommendation.
 */
using System;
using System.Collections.Generic;
using GarneVex.BasePlugin.Classes;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    internal static class SurveyMeridianHelper
    {
        /// <summary>
        /// Geocodes the keyword, then does the same lookup as
        /// TryRecommendCentralMeridianFromLongitude. A failed geocode, missing SQL data, a NaN
        /// meridian or an exception all give null.
        /// </summary>
        public static double? TryRecommendCentralMeridian(string placeKeyword)
        {
            double? lng = TryGeocodeLongitude(placeKeyword);
            if (!lng.HasValue)
                return null;

            try
            {
                var xyOut = CoordinateHelper.RecommendedCoordinateByMeridian(lng.Value);
                var sql = xyOut?.ToSQLCoordinateData();
                if (sql == null || double.IsNaN(sql.meridian))
                    return null;
                return sql.meridian;
            }
            catch
            {
                return null;
            }
        }

        public static double? TryRecommendCentralMeridianSixDegree(string placeKeyword)
        {
            double? lng = TryGeocodeLongitude(placeKeyword);
            if (!lng.HasValue)
                return null;
            return NearestSixDegreeCentralMeridian(lng.Value);
        }

        public static double? NearestSixDegreeCentralMeridian(double longitude)
        {
            if (double.IsNaN(longitude) || double.IsInfinity(longitude))
                return null;
            double best = double.NaN;
            double diff = double.MaxValue;
            // Scans zones 1 to 60 and keeps the meridian with the smallest absolute difference.
            // Because the test is a strict <, a tie keeps the lower zone, and zones whose meridian
            // is NaN are skipped.
            for (int n = 1; n <= 60; n++)
            {
                double lm = Cgcs2000GaussInverse.CentralMeridian6Deg(n);
                if (double.IsNaN(lm))
                    continue;
                double d = Math.Abs(longitude - lm);
                if (d < diff)
                {
                    diff = d;
                    best = lm;
                }
            }

            return double.IsNaN(best) ? (double?)null : best;
        }

        /// <summary>
        /// Only the first row is used; its longitude wins over r.data.lng, which is read only when
        /// that row yields none.
        /// </summary>
        private static double? TryGeocodeLongitude(string placeKeyword)
        {
            if (string.IsNullOrWhiteSpace(placeKeyword))
                return null;

            try
            {
                var ds = new StarMapDataSource();
                MapResponse? r = ds.GetGeoRecommend(placeKeyword.Trim());
                if (r?.status != 200 || r.data == null)
                    return null;

                double? lng = null;
                if (r.data.rows != null && r.data.rows.Count > 0)
                {
                    SearchPoint first = r.data.rows[0];
                    lng = TryLongitudeFromSearchPoint(first);
                }

                if (!lng.HasValue)
                    lng = r.data.lng;

                if (!lng.HasValue || double.IsNaN(lng.Value))
                    return null;

                return lng.Value;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Never returns null: a blank keyword, a non-200 status, missing rows or an exception each
        /// give an empty array.
        /// </summary>
        public static IReadOnlyList<SearchPoint> FetchGeoRecommendRows(string keyword)
        {
            if (string.IsNullOrWhiteSpace(keyword))
                return Array.Empty<SearchPoint>();
            try
            {
                var ds = new StarMapDataSource();
                MapResponse? r = ds.GetGeoRecommend(keyword.Trim());
                // rows is checked through null-conditionals before status, so r is known to be
                // non-null when status is read.
                if (r?.data?.rows == null || r.status != 200)
                    return Array.Empty<SearchPoint>();
                return r.data.rows;
            }
            catch
            {
                return Array.Empty<SearchPoint>();
            }
        }

        /// <summary>
        /// Prefers sp.lng; otherwise takes geometry.coordinates[0] as the longitude, which needs at
        /// least two coordinates. NaN or infinite results become null.
        /// </summary>
        public static double? TryLongitudeFromSearchPoint(SearchPoint sp)
        {
            if (sp == null)
                return null;
            double? lng = sp.lng;
            if (!lng.HasValue && sp.geometry?.coordinates != null && sp.geometry.coordinates.Count >= 2)
                lng = sp.geometry.coordinates[0];

            if (lng.HasValue && !double.IsNaN(lng.Value) && !double.IsInfinity(lng.Value))
                return lng.Value;
            return null;
        }

        public static double? TryRecommendCentralMeridianFromLongitude(double longitude)
        {
            if (double.IsNaN(longitude) || double.IsInfinity(longitude))
                return null;

            try
            {
                var xyOut = CoordinateHelper.RecommendedCoordinateByMeridian(longitude);
                var sql = xyOut?.ToSQLCoordinateData();
                if (sql == null || double.IsNaN(sql.meridian))
                    return null;
                return sql.meridian;
            }
            catch
            {
                return null;
            }
        }

        public static string? TryDescribeRecommendedCrs(double longitude)
        {
            try
            {
                var xyOut = CoordinateHelper.RecommendedCoordinateByMeridian(longitude);
                return CoordinateHelper.GetCoordinfoDescription(xyOut);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Region parts are joined with no separator and null parts add nothing, so name "Hall",
        /// province "P", city null and county "C" give "Hall  ·  PC".
        /// </summary>
        public static string FormatPlaceLine(SearchPoint sp)
        {
            if (sp == null)
                return string.Empty;

            string title = sp.name ?? string.Empty;
            string region = (sp.province + sp.city + sp.county);
            if (string.IsNullOrEmpty(region))
                return title;

            return string.IsNullOrEmpty(title)
                ? region
                : $"{title}  ·  {region}";
        }

        /// <summary>
        /// Any '6' in the mode string selects a 6° step, so "cgcs2000_6" gives 6, while
        /// "cgcs2000_3", null or empty give 3.
        /// </summary>
        public static double BandStepDegrees(string? cgcsMode)
        {
            if (string.IsNullOrEmpty(cgcsMode))
                return 3.0;
            return cgcsMode.IndexOf('6') >= 0 ? 6.0 : 3.0;
        }

        /// <summary>
        /// Builds a prefixed easting of zone × 1,000,000 plus the 500,000 offset, so zone 38 gives
        /// 38,500,000. It asks Cgcs2000GaussInverse whether this reads as a 6° zone first, then as
        /// a 3° zone. The outputs stay at the 3° defaults unless the 6° check succeeds, so they are
        /// still set when false is returned.
        /// </summary>
        public static bool TryBandFromPrefixedZone(int zone, out string bandMode, out double bandStepDeg)
        {
            bandMode = "cgcs2000_3";
            bandStepDeg = 3.0;
            if (zone < 1)
                return false;
            const double fe = 500000.0;
            double yT = zone * 1e6 + fe;
            if (Cgcs2000GaussInverse.TryInferPrefixedZone(yT, "cgcs2000_6", out int _))
            {
                bandMode = "cgcs2000_6";
                bandStepDeg = 6.0;
                return true;
            }

            return Cgcs2000GaussInverse.TryInferPrefixedZone(yT, "cgcs2000_3", out _);
        }

        /// <summary>
        /// An inferred zone and meridian are used only when both are present and the zone maps to a
        /// band; in that case a NaN inferred meridian returns false without trying the longitude.
        /// Otherwise the meridian comes from TryRecommendCentralMeridianFromLongitude and the band
        /// is forced to 3°.
        /// </summary>
        public static bool TryResolveCmForPlacePick(
            double longitude,
            int? inferredZone,
            double? inferredCentralMeridian,
            out double cm,
            out string bandMode,
            out double bandStepDeg)
        {
            bandMode = "cgcs2000_3";
            bandStepDeg = 3.0;
            cm = double.NaN;

            if (inferredZone is int fz && inferredCentralMeridian is double icm
                && TryBandFromPrefixedZone(fz, out bandMode, out bandStepDeg))
            {
                cm = icm;
                return !double.IsNaN(cm);
            }

            double? d = TryRecommendCentralMeridianFromLongitude(longitude);
            if (!d.HasValue)
                return false;
            cm = d.Value;
            bandMode = "cgcs2000_3";
            bandStepDeg = 3.0;
            return true;
        }

        /// <summary>
        /// direction multiplies the step, so base 117, step 3 and direction -1 give 114. cm is
        /// written even when it is not finite or falls outside 1 to 179, and false is then
        /// returned.
        /// </summary>
        public static bool TryShiftCentralMeridian(double baseCm, double stepDeg, int direction, out double cm)
        {
            cm = baseCm + direction * stepDeg;
            if (double.IsNaN(cm) || double.IsInfinity(cm) || cm < 1d || cm > 179d)
                return false;
            return true;
        }

        public static string BandModeShortLabel(string bandMode)
        {
            return string.IsNullOrEmpty(bandMode) || bandMode.IndexOf('6') < 0 ? "3°带" : "6°带";
        }
    }
}
