// Stand-in for GeoScene.Data.GSOMath (GeoScene globe engine, not served): distance and point-in-polygon arithmetic.
using System;

namespace GeoScene.Data
{
    public static class GSOMath
    {
        /// <summary>Distance in metres between two lon/lat points on the WGS84 ellipsoid (Vincenty's inverse formula).</summary>
        public static double ComputeVincentyDist(double lon1, double lat1, double lon2, double lat2)
        {
            const double a = 6378137.0, f = 1 / 298.257223563, b = a * (1 - f);
            double L = (lon2 - lon1) * Math.PI / 180;
            double U1 = Math.Atan((1 - f) * Math.Tan(lat1 * Math.PI / 180)), U2 = Math.Atan((1 - f) * Math.Tan(lat2 * Math.PI / 180));
            double sinU1 = Math.Sin(U1), cosU1 = Math.Cos(U1), sinU2 = Math.Sin(U2), cosU2 = Math.Cos(U2);
            double lambda = L, lambdaP, sinSigma, cosSigma, sigma, cosSqAlpha, cos2SigmaM;
            int iter = 100;
            do
            {
                double sinLambda = Math.Sin(lambda), cosLambda = Math.Cos(lambda);
                sinSigma = Math.Sqrt((cosU2 * sinLambda) * (cosU2 * sinLambda) + (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda));
                if (sinSigma == 0)
                    return 0;
                cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                sigma = Math.Atan2(sinSigma, cosSigma);
                double sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
                cosSqAlpha = 1 - sinAlpha * sinAlpha;
                cos2SigmaM = cosSqAlpha == 0 ? 0 : cosSigma - 2 * sinU1 * sinU2 / cosSqAlpha;
                double C = f / 16 * cosSqAlpha * (4 + f * (4 - 3 * cosSqAlpha));
                lambdaP = lambda;
                lambda = L + (1 - C) * f * sinAlpha * (sigma + C * sinSigma * (cos2SigmaM + C * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
            } while (Math.Abs(lambda - lambdaP) > 1e-12 && --iter > 0);
            double uSq = cosSqAlpha * (a * a - b * b) / (b * b);
            double A = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
            double B = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
            double deltaSigma = B * sinSigma * (cos2SigmaM + B / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM) - B / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
            return b * A * (sigma - deltaSigma);
        }

        /// <summary>Whether a point lies inside a polygon's first ring (by X and Y; with useZ also between the ring's lowest and highest Z).</summary>
        public static bool IsPointWithinPolygon(GSOPoint3d point, GSOGeoPolygon3D polygon, bool useZ)
        {
            if (polygon == null || polygon.PartCount == 0)
                return false;
            GSOPoint3ds ring = polygon[0];
            bool inside = false;
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
            {
                GSOPoint3d a = ring[i], b = ring[j];
                if ((a.Y > point.Y) != (b.Y > point.Y) && point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            if (inside && useZ)
            {
                GSOBox3d box = polygon.GeoBBox;
                inside = point.Z >= box.MinZ && point.Z <= box.MaxZ;
            }
            return inside;
        }
    }
}
