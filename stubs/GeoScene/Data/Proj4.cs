// Part of the GeoScene stand-in (the engine is not served): a small PROJ.4-string reader for the projections the program uses (longlat, tmerc/utm, merc), with the ellipsoid arithmetic behind them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GeoScene.Data
{
    internal sealed class Proj4
    {
        private readonly string _proj;
        private readonly double _a, _e2, _lon0, _lat0, _k0, _x0, _y0;

        public Proj4(string definition)
        {
            Dictionary<string, string> p = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string token in (definition ?? string.Empty).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string t = token.TrimStart('+');
                int eq = t.IndexOf('=');
                p[eq < 0 ? t : t.Substring(0, eq)] = eq < 0 ? string.Empty : t.Substring(eq + 1);
            }
            // Keys such as units and towgs84 are parsed but never read, so results stay in metres
            // with no datum shift, unlike PROJ.
            Func<string, double, double> num = (k, d) => p.TryGetValue(k, out string v) && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out double r) ? r : d;
            _proj = p.TryGetValue("proj", out string proj) ? proj.ToLowerInvariant() : "longlat";
            string ellps = p.TryGetValue("ellps", out string e) ? e.ToLowerInvariant() : p.TryGetValue("datum", out string dt) ? dt.ToLowerInvariant() : "wgs84";
            double a = 6378137.0, rf = 298.257223563;
            // Only krass, iau76, grs80 and cgcs2000 are recognised here; any other ellipsoid or
            // datum name quietly takes WGS84 values, where PROJ rejects an unknown name.
            if (ellps == "krass") { a = 6378245.0; rf = 298.3; }
            else if (ellps == "iau76") { a = 6378140.0; rf = 298.257; }
            else if (ellps == "grs80" || ellps == "cgcs2000") { rf = 298.257222101; }
            a = num("a", a);
            if (p.ContainsKey("rf")) rf = num("rf", rf);
            double b = p.ContainsKey("b") ? num("b", a) : a * (1 - 1 / rf);
            _a = a;
            _e2 = 1 - b * b / (a * a);
            _lon0 = num("lon_0", 0);
            _lat0 = num("lat_0", 0);
            _k0 = num("k_0", num("k", 1));
            _x0 = num("x_0", 0);
            _y0 = num("y_0", 0);
            if (_proj == "utm")
            {
                _lon0 = num("zone", 1) * 6 - 183;
                _k0 = 0.9996;
                _x0 = 500000;
                _y0 = p.ContainsKey("south") ? 10000000 : 0;
                _proj = "tmerc";
            }
        }

        public double A => _a;

        public double E2 => _e2;

        public bool IsGeographic => _proj == "longlat" || _proj == "latlong" || _proj == "lonlat";

        /// <summary>Lon/lat (degrees) to projected metres.</summary>
        public GSOPoint2d Forward(GSOPoint2d lonLat)
        {
            if (IsGeographic)
                return lonLat;
            double lat = lonLat.Y * Math.PI / 180, lon = (lonLat.X - _lon0) * Math.PI / 180;
            if (_proj == "merc")
            {
                double e = Math.Sqrt(_e2), s = Math.Sin(lat);
                double y = Math.Log(Math.Tan(Math.PI / 4 + lat / 2) * Math.Pow((1 - e * s) / (1 + e * s), e / 2));
                return new GSOPoint2d(_x0 + _a * _k0 * lon, _y0 + _a * _k0 * y);
            }
            // Every projection other than longlat, merc or utm goes through these transverse
            // Mercator series, where PROJ uses the named projection or fails.
            double ep2 = _e2 / (1 - _e2), sn = Math.Sin(lat), cs = Math.Cos(lat), tn = Math.Tan(lat);
            double N = _a / Math.Sqrt(1 - _e2 * sn * sn), T = tn * tn, C = ep2 * cs * cs, A = cs * lon;
            double M = Meridian(lat), M0 = Meridian(_lat0 * Math.PI / 180);
            double x = _k0 * N * (A + (1 - T + C) * Math.Pow(A, 3) / 6 + (5 - 18 * T + T * T + 72 * C - 58 * ep2) * Math.Pow(A, 5) / 120);
            double yy = _k0 * (M - M0 + N * tn * (A * A / 2 + (5 - T + 9 * C + 4 * C * C) * Math.Pow(A, 4) / 24 + (61 - 58 * T + T * T + 600 * C - 330 * ep2) * Math.Pow(A, 6) / 720));
            return new GSOPoint2d(_x0 + x, _y0 + yy);
        }

        /// <summary>Projected metres to lon/lat (degrees).</summary>
        public GSOPoint2d Inverse(GSOPoint2d xy)
        {
            if (IsGeographic)
                return xy;
            double x = xy.X - _x0, y = xy.Y - _y0;
            if (_proj == "merc")
            {
                double e = Math.Sqrt(_e2), t = Math.Exp(-y / (_a * _k0)), phi = Math.PI / 2 - 2 * Math.Atan(t);
                for (int i = 0; i < 10; i++)
                {
                    double s = e * Math.Sin(phi);
                    phi = Math.PI / 2 - 2 * Math.Atan(t * Math.Pow((1 - s) / (1 + s), e / 2));
                }
                return new GSOPoint2d(_lon0 + x / (_a * _k0) * 180 / Math.PI, phi * 180 / Math.PI);
            }
            double ep2 = _e2 / (1 - _e2), M = Meridian(_lat0 * Math.PI / 180) + y / _k0;
            double mu = M / (_a * (1 - _e2 / 4 - 3 * _e2 * _e2 / 64 - 5 * Math.Pow(_e2, 3) / 256));
            double e1 = (1 - Math.Sqrt(1 - _e2)) / (1 + Math.Sqrt(1 - _e2));
            double phi1 = mu + (3 * e1 / 2 - 27 * Math.Pow(e1, 3) / 32) * Math.Sin(2 * mu) + (21 * e1 * e1 / 16 - 55 * Math.Pow(e1, 4) / 32) * Math.Sin(4 * mu) + 151 * Math.Pow(e1, 3) / 96 * Math.Sin(6 * mu) + 1097 * Math.Pow(e1, 4) / 512 * Math.Sin(8 * mu);
            double sn = Math.Sin(phi1), cs = Math.Cos(phi1), tn = Math.Tan(phi1);
            double N1 = _a / Math.Sqrt(1 - _e2 * sn * sn), T1 = tn * tn, C1 = ep2 * cs * cs, R1 = _a * (1 - _e2) / Math.Pow(1 - _e2 * sn * sn, 1.5), D = x / (N1 * _k0);
            double lat = phi1 - N1 * tn / R1 * (D * D / 2 - (5 + 3 * T1 + 10 * C1 - 4 * C1 * C1 - 9 * ep2) * Math.Pow(D, 4) / 24 + (61 + 90 * T1 + 298 * C1 + 45 * T1 * T1 - 252 * ep2 - 3 * C1 * C1) * Math.Pow(D, 6) / 720);
            double lon = (D - (1 + 2 * T1 + C1) * Math.Pow(D, 3) / 6 + (5 - 2 * C1 + 28 * T1 - 3 * C1 * C1 + 8 * ep2 + 24 * T1 * T1) * Math.Pow(D, 5) / 120) / cs;
            return new GSOPoint2d(_lon0 + lon * 180 / Math.PI, lat * 180 / Math.PI);
        }

        private double Meridian(double lat)
        {
            double e2 = _e2, e4 = e2 * e2, e6 = e4 * e2;
            return _a * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * lat - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * lat) + (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * lat) - 35 * e6 / 3072 * Math.Sin(6 * lat));
        }
    }
}
