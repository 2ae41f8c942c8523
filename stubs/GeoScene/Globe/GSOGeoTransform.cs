// Stand-in for GeoScene.Globe.GSOGeoTransform (GeoScene globe engine, not served): coordinate conversions (geodetic, geocentric, projected) and 4- and 7-parameter datum transforms.
using System;
using GeoScene.Data;

namespace GeoScene.Globe
{
    public static class GSOGeoTransform
    {
        public static void GeodeticToProjected(GSOPoint3d lonLatH, string proj4, out GSOPoint3d xyz)
        {
            GSOPoint2d p = new Proj4(proj4).Forward(new GSOPoint2d(lonLatH.X, lonLatH.Y));
            xyz = new GSOPoint3d(p.X, p.Y, lonLatH.Z);
        }

        public static void ProjectedToGeodetic(GSOPoint3d xyz, string proj4, out GSOPoint3d lonLatH)
        {
            GSOPoint2d p = new Proj4(proj4).Inverse(new GSOPoint2d(xyz.X, xyz.Y));
            lonLatH = new GSOPoint3d(p.X, p.Y, xyz.Z);
        }

        /// <summary>Lon/lat/height to earth-centred X, Y, Z on the ellipsoid of the PROJ.4 string.</summary>
        public static void GeodeticToGeocentic(GSOPoint3d lonLatH, string proj4, out GSOPoint3d xyz)
        {
            Proj4 p = new Proj4(proj4);
            double lat = lonLatH.Y * Math.PI / 180, lon = lonLatH.X * Math.PI / 180;
            double N = p.A / Math.Sqrt(1 - p.E2 * Math.Sin(lat) * Math.Sin(lat));
            xyz = new GSOPoint3d((N + lonLatH.Z) * Math.Cos(lat) * Math.Cos(lon), (N + lonLatH.Z) * Math.Cos(lat) * Math.Sin(lon), (N * (1 - p.E2) + lonLatH.Z) * Math.Sin(lat));
        }

        public static void GeocenticToGeodetic(GSOPoint3d xyz, string proj4, out GSOPoint3d lonLatH)
        {
            Proj4 p = new Proj4(proj4);
            double r = Math.Sqrt(xyz.X * xyz.X + xyz.Y * xyz.Y), lat = Math.Atan2(xyz.Z, r * (1 - p.E2)), h = 0;
            for (int i = 0; i < 10; i++)
            {
                double N = p.A / Math.Sqrt(1 - p.E2 * Math.Sin(lat) * Math.Sin(lat));
                h = r / Math.Cos(lat) - N;
                lat = Math.Atan2(xyz.Z, r * (1 - p.E2 * N / (N + h)));
            }
            lonLatH = new GSOPoint3d(Math.Atan2(xyz.Y, xyz.X) * 180 / Math.PI, lat * 180 / Math.PI, h);
        }

        /// <summary>x' = dx + scale(x cos r - y sin r), y' = dy + scale(x sin r + y cos r); r in radians.</summary>
        public static void TransformBy4Parameters(GSOPoint2d source, out GSOPoint2d result, double dx, double dy, double rotation, double scale)
        {
            double c = Math.Cos(rotation), s = Math.Sin(rotation);
            result = new GSOPoint2d(dx + scale * (source.X * c - source.Y * s), dy + scale * (source.X * s + source.Y * c));
        }

        /// <summary>Least-squares 4-parameter fit from source to destination points.</summary>
        public static void Calculate4Parameters(GSOPoint2d[] source, GSOPoint2d[] dest, out double rotation, out double scale, out double dx, out double dy)
        {
            int n = Math.Min(source?.Length ?? 0, dest?.Length ?? 0);
            rotation = 0;
            scale = 1;
            dx = dy = 0;
            if (n == 0)
                return;
            double sx = 0, sy = 0, tx = 0, ty = 0;
            for (int i = 0; i < n; i++) { sx += source[i].X; sy += source[i].Y; tx += dest[i].X; ty += dest[i].Y; }
            sx /= n; sy /= n; tx /= n; ty /= n;
            double num1 = 0, num2 = 0, den = 0;
            for (int i = 0; i < n; i++)
            {
                double x = source[i].X - sx, y = source[i].Y - sy, u = dest[i].X - tx, v = dest[i].Y - ty;
                num1 += x * u + y * v;
                num2 += x * v - y * u;
                den += x * x + y * y;
            }
            if (den > 0)
            {
                double a = num1 / den, b = num2 / den;
                scale = Math.Sqrt(a * a + b * b);
                rotation = Math.Atan2(b, a);
            }
            double c = Math.Cos(rotation), s = Math.Sin(rotation);
            dx = tx - scale * (sx * c - sy * s);
            dy = ty - scale * (sx * s + sy * c);
        }

        /// <summary>Bursa-Wolf transform: delta shift, small rotations (radians) about X, Y, Z, and scale as a ratio above 1.</summary>
        public static void TransformBy7Parameters(GSOPoint3d source, out GSOPoint3d result, GSOPoint3d delta, GSOPoint3d rotate, double scale)
        {
            double k = 1 + scale, x = source.X, y = source.Y, z = source.Z;
            result = new GSOPoint3d(delta.X + k * (x - rotate.Z * y + rotate.Y * z), delta.Y + k * (rotate.Z * x + y - rotate.X * z), delta.Z + k * (-rotate.Y * x + rotate.X * y + z));
        }

        /// <summary>Least-squares 7-parameter fit (linearised Bursa-Wolf) from source to destination points.</summary>
        public static void Calculate7Parameters(GSOPoint3d[] source, GSOPoint3d[] dest, out GSOPoint3d delta, out GSOPoint3d rotate, out double scale)
        {
            int n = Math.Min(source?.Length ?? 0, dest?.Length ?? 0);
            double[,] m = new double[7, 8];
            for (int i = 0; i < n; i++)
            {
                double x = source[i].X, y = source[i].Y, z = source[i].Z;
                double[][] rows =
                {
                    new[] { 1, 0, 0, 0, z, -y, x, dest[i].X - x },
                    new[] { 0, 1, 0, -z, 0, x, y, dest[i].Y - y },
                    new[] { 0, 0, 1, y, -x, 0, z, dest[i].Z - z }
                };
                foreach (double[] r in rows)
                    for (int a = 0; a < 7; a++)
                        for (int b = 0; b < 8; b++)
                            m[a, b] += r[a] * r[b];
            }
            double[] u = Solve(m);
            delta = new GSOPoint3d(u[0], u[1], u[2]);
            rotate = new GSOPoint3d(u[3], u[4], u[5]);
            scale = u[6];
        }

        private static double[] Solve(double[,] m)
        {
            int n = 7;
            for (int c = 0; c < n; c++)
            {
                int pivot = c;
                for (int r = c + 1; r < n; r++)
                    if (Math.Abs(m[r, c]) > Math.Abs(m[pivot, c]))
                        pivot = r;
                for (int k = 0; k <= n; k++) { double t = m[c, k]; m[c, k] = m[pivot, k]; m[pivot, k] = t; }
                if (Math.Abs(m[c, c]) < 1e-300)
                    continue;
                for (int r = 0; r < n; r++)
                {
                    if (r == c)
                        continue;
                    double f = m[r, c] / m[c, c];
                    for (int k = c; k <= n; k++)
                        m[r, k] -= f * m[c, k];
                }
            }
            double[] u = new double[n];
            for (int i = 0; i < n; i++)
                u[i] = Math.Abs(m[i, i]) < 1e-300 ? 0 : m[i, n] / m[i, i];
            return u;
        }
    }
}
