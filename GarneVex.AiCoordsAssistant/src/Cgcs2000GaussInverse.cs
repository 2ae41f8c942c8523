/*
 * Converts CGCS2000 Gauss–Krüger plane coordinates to geographic longitude and latitude.
 * PlaneCgcs2000ToLatLon strips any zone prefix from the easting and picks the central meridian
 * from an explicit value or a 6° or 3° zone. It then removes the 500 000 m false easting and calls
 * GaussKrugerInverseCgcs2000. TryInferPrefixedZone separately reads a zone from a prefixed easting
 * and checks it against a mode.
 */
using System;

namespace GarneVex.AiCoordsAssistant
{
    /// <summary>
    /// CGCS2000 高斯投影反算。
    /// 横轴：北向 X 米；纵轴（落带内的东向原始 + 500 km 假东值减 5e5）→ 到中央子午线的相对东向米。
    /// </summary>
    internal static class Cgcs2000GaussInverse
    {
        /// <summary>CGCS2000 椭球参数</summary>
        private const double A = 6378137d;

        /// <summary>扁率倒数</summary>
        private const double InvF = 298.257222101;

        /// <summary>
        /// Static initializers run in text order, so F must stay before E2, and E2 before Ep2, or
        /// they would read 0.
        /// </summary>
        private static readonly double F = 1.0 / InvF;
        /// <summary>
        /// E2 is the first eccentricity squared and Ep2 the second, both derived from the
        /// flattening.
        /// </summary>
        private static readonly double E2 = F * (2 - F);
        private static readonly double Ep2 = E2 / (1 - E2);

        /// <summary>6°带：zone 1～60 → 中央子午线（度）</summary>
        public static double CentralMeridian6Deg(int zone)
        {
            if (zone < 1 || zone > 60)
                return double.NaN;
            // Zone 20, for example, gives 117°.
            return 6 * zone - 3;
        }

        /// <summary>3°带：zone 1～120 → 中央子午线（度）</summary>
        public static double CentralMeridian3Deg(int zone)
        {
            if (zone < 1 || zone > 120)
                return double.NaN;
            // Zone 39, for example, gives 117°.
            return 3 * zone;
        }

        /// <param name="lon0Deg">该带的高斯中央子午线（度，可用 <see cref="CentralMeridian6Deg" />）</param>
        public static void GaussKrugerInverseCgcs2000(double xNorth, double yFromCm, double lon0Deg,
            out double lonDeg, out double latDeg)
        {
            var lon0 = lon0Deg * Math.PI / 180.0;
            var x = xNorth;
            var y = yFromCm;
            // M is the rectifying latitude from the northing, and fp the footpoint latitude from
            // its series. Latitude and longitude then come from series in D = y / nu, and x = 0
            // with y = 0 gives latitude 0 on the central meridian.
            var M = x / (A * (1.0 - E2 / 4.0 - 3 * E2 * E2 / 64.0 - 5 * Math.Pow(E2, 3) / 256.0));
            var f = (1.0 - Math.Sqrt(1.0 - E2)) / (1.0 + Math.Sqrt(1.0 - E2));
            var fp = M + (3 * f / 2.0 - 27 * Math.Pow(f, 3) / 32.0) * Math.Sin(2 * M) +
                     (21 * f * f / 16.0 - 55 * Math.Pow(f, 4) / 32.0) * Math.Sin(4 * M) +
                     (151 * Math.Pow(f, 3) / 96.0) * Math.Sin(6 * M);
            var sf = Math.Sin(fp);
            var cf = Math.Cos(fp);
            var tf = Math.Tan(fp);
            var nu = A / Math.Sqrt(1.0 - E2 * sf * sf);
            var Tf = tf * tf;
            var etaf = Ep2 * cf * cf;
            var rho = A * (1.0 - E2) / Math.Pow(1.0 - E2 * sf * sf, 1.5);
            // y must already have the false easting removed; PlaneCgcs2000ToLatLon subtracts 500
            // 000 before calling.
            var D = y / (nu * 1.0);
            var lat = fp - nu * tf / rho * (D * D / 2.0 - (5.0 + 3.0 * Tf + 10.0 * etaf - 4.0 * etaf * etaf -
                                                           9.0 * Ep2) *
                Math.Pow(D, 4) / 24.0 +
                (61.0 + 90.0 * Tf + 298.0 * etaf + 45.0 * Tf * Tf - 252.0 * Ep2 - 3.0 * etaf * etaf) *
                Math.Pow(D, 6) / 720.0);
            var lon = lon0 + (D - (1.0 + 2.0 * Tf + etaf) * Math.Pow(D, 3) / 6.0 +
                              (5.0 - 2.0 * etaf + 28.0 * Tf - 3.0 * etaf * etaf + 8.0 * Ep2 + 24.0 * Tf * Tf) *
                              Math.Pow(D, 5) / 120.0) / cf;
            lonDeg = lon * 180.0 / Math.PI;
            latDeg = lat * 180.0 / Math.PI;
        }

        /// <summary>
        /// 平面坐标（北向、东向）转经纬度。
        /// 显式中央子午线优先；否则由东向前缀带号或 UI 带号按 6°/3° 带推出中央子午线。
        /// </summary>
        public static void PlaneCgcs2000ToLatLon(
            double xNorth,
            double eastRaw,
            string bandType,
            int? zoneFromUi,
            double? centralMeridianFromUi,
            out double lon,
            out double lat)
        {
            // Outputs start as NaN, so every early return leaves NaN for callers to test.
            lon = lat = double.NaN;
            var xn = xNorth;
            if (double.IsNaN(xn) || double.IsInfinity(xn))
                return;
            var east = eastRaw;
            if (double.IsNaN(east) || double.IsInfinity(east))
                return;

            double yFromCm;
            int z;
            // An easting of 10 000 km or more carries the zone number in its millions: 39 500 000
            // gives zone 39 and 500 000 m within the zone.
            if (east >= 1e7)
            {
                z = (int)Math.Floor(east / 1e6);
                yFromCm = east - z * 1e6;
            }
            else
            {
                yFromCm = east;
                z = zoneFromUi ?? -1;
            }

            if (double.IsNaN(yFromCm) || double.IsInfinity(yFromCm))
                return;

            double lon0;
            // An explicit central meridian overrides the zone, but the prefix is still stripped.
            // bandType must be exactly "6" for 6° zones; any other value, null included, uses 3°.
            if (centralMeridianFromUi.HasValue && !double.IsNaN(centralMeridianFromUi.Value))
                lon0 = centralMeridianFromUi.Value;
            else if (z >= 1)
                lon0 = bandType == "6" ? CentralMeridian6Deg(z) : CentralMeridian3Deg(z);
            else
                return;
            if (double.IsNaN(lon0))
                return;

            // Removes the false easting. With 3° zones, 39 500 000 gives y = 0 and a central
            // meridian of 117°, so the point lies on 117°E.
            var yToCm = yFromCm - 500000.0;
            GaussKrugerInverseCgcs2000(xn, yToCm, lon0, out lon, out lat);
        }

        /// <summary>
        /// 从东向 ≥1e7 的读数在 <paramref name="mode"/> 下推断带号；CGCS2000 六带 13～23 / 三带 25～45。
        /// 其他 <paramref name="mode"/> 时接受任意 ≥1 的前缀带号。
        /// </summary>
        public static bool TryInferPrefixedZone(double eastingValue, string mode, out int zone)
        {
            zone = -1;
            // NaN needs its own test because NaN < 1e7 is false.
            if (double.IsNaN(eastingValue) || eastingValue < 1e7)
                return false;
            var z = (int)Math.Floor(eastingValue / 1e6);
            // Mode names are compared ignoring case, and a prefix outside the mode's range is
            // rejected: 39 is accepted for cgcs2000_3 but not for cgcs2000_6.
            if (string.Equals(mode, "cgcs2000_6", StringComparison.OrdinalIgnoreCase))
            {
                if (z >= 13 && z <= 23) { zone = z; return true; }
                return false;
            }

            if (string.Equals(mode, "cgcs2000_3", StringComparison.OrdinalIgnoreCase))
            {
                if (z >= 25 && z <= 45) { zone = z; return true; }
                return false;
            }

            if (z >= 1) { zone = z; return true; }
            return false;
        }
    }
}
