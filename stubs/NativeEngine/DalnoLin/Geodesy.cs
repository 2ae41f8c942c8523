// Stand-in for the native engine's geodesic helpers: distances and coordinate conversions on the
// WGS84 ellipsoid, computed here with the standard formulas.
using System;

/// <summary>
/// WGS84 helpers in degrees and metres. Both Vincenty routines iterate at most 100 times until the
/// change is below 1e-12, and keep whatever they reached if that never happens. The inverse routine
/// gives 0 as soon as a step finds the points coincident. Bearing works on a sphere, and
/// GeocentricToGeodetic finds latitude in one Bowring step without iterating.
/// </summary>
internal static class Geodesy
{
    internal const double SemiMajorAxis = 6378137.0;
    internal const double Flattening = 1.0 / 298.257223563;
    internal static readonly double SemiMinorAxis = SemiMajorAxis * (1.0 - Flattening);
    internal static readonly double FirstEccentricitySquared = Flattening * (2.0 - Flattening);

    /// <summary>Vincenty's inverse formula: the ellipsoidal distance in metres between two points given in degrees.</summary>
    internal static double VincentyDistance(double lon1, double lat1, double lon2, double lat2)
    {
        double a = SemiMajorAxis, b = SemiMinorAxis, f = Flattening;
        double L = ToRadians(lon2 - lon1);
        double U1 = Math.Atan((1 - f) * Math.Tan(ToRadians(lat1)));
        double U2 = Math.Atan((1 - f) * Math.Tan(ToRadians(lat2)));
        double sinU1 = Math.Sin(U1), cosU1 = Math.Cos(U1);
        double sinU2 = Math.Sin(U2), cosU2 = Math.Cos(U2);
        double lambda = L, lambdaP;
        double sinSigma, cosSigma, sigma, cosSqAlpha, cos2SigmaM;
        int iterations = 100;
        do
        {
            double sinLambda = Math.Sin(lambda), cosLambda = Math.Cos(lambda);
            sinSigma = Math.Sqrt((cosU2 * sinLambda) * (cosU2 * sinLambda) +
                                 (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda));
            if (sinSigma == 0)
            {
                return 0.0;
            }
            cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
            sigma = Math.Atan2(sinSigma, cosSigma);
            double sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
            cosSqAlpha = 1 - sinAlpha * sinAlpha;
            cos2SigmaM = cosSqAlpha != 0 ? cosSigma - 2 * sinU1 * sinU2 / cosSqAlpha : 0;
            double C = f / 16 * cosSqAlpha * (4 + f * (4 - 3 * cosSqAlpha));
            lambdaP = lambda;
            lambda = L + (1 - C) * f * sinAlpha *
                     (sigma + C * sinSigma * (cos2SigmaM + C * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
        }
        while (Math.Abs(lambda - lambdaP) > 1e-12 && --iterations > 0);
        double uSq = cosSqAlpha * (a * a - b * b) / (b * b);
        double A = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
        double B = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
        double deltaSigma = B * sinSigma * (cos2SigmaM + B / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM) -
                            B / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
        return b * A * (sigma - deltaSigma);
    }

    /// <summary>Longitude and latitude in degrees and height in metres to Earth-centred X, Y, Z in metres.</summary>
    internal static void GeodeticToGeocentric(double lon, double lat, double height, out double x, out double y, out double z)
    {
        double phi = ToRadians(lat), lambda = ToRadians(lon);
        double sinPhi = Math.Sin(phi);
        double n = SemiMajorAxis / Math.Sqrt(1 - FirstEccentricitySquared * sinPhi * sinPhi);
        x = (n + height) * Math.Cos(phi) * Math.Cos(lambda);
        y = (n + height) * Math.Cos(phi) * Math.Sin(lambda);
        z = (n * (1 - FirstEccentricitySquared) + height) * sinPhi;
    }

    /// <summary>Earth-centred X, Y, Z in metres to longitude and latitude in degrees and height in metres (Bowring's method).</summary>
    internal static void GeocentricToGeodetic(double x, double y, double z, out double lon, out double lat, out double height)
    {
        double a = SemiMajorAxis, b = SemiMinorAxis, e2 = FirstEccentricitySquared;
        double ep2 = (a * a - b * b) / (b * b);
        double p = Math.Sqrt(x * x + y * y);
        double theta = Math.Atan2(z * a, p * b);
        double sinT = Math.Sin(theta), cosT = Math.Cos(theta);
        double phi = Math.Atan2(z + ep2 * b * sinT * sinT * sinT, p - e2 * a * cosT * cosT * cosT);
        double lambda = Math.Atan2(y, x);
        double sinPhi = Math.Sin(phi);
        double n = a / Math.Sqrt(1 - e2 * sinPhi * sinPhi);
        // Near the poles cos(phi) is about zero, so height falls back to the distance along the
        // axis beyond the semi-minor axis; for example, z = 6356852.3 on the axis gives about 100
        // m.
        height = Math.Abs(Math.Cos(phi)) > 1e-12 ? p / Math.Cos(phi) - n : Math.Abs(z) - b;
        lon = ToDegrees(lambda);
        lat = ToDegrees(phi);
    }

    /// <summary>Initial bearing (degrees clockwise from north) from the first point to the second, on the sphere.</summary>
    internal static double Bearing(double lon1, double lat1, double lon2, double lat2)
    {
        double p1 = ToRadians(lat1), p2 = ToRadians(lat2), dl = ToRadians(lon2 - lon1);
        double y = Math.Sin(dl) * Math.Cos(p2);
        double x = Math.Cos(p1) * Math.Sin(p2) - Math.Sin(p1) * Math.Cos(p2) * Math.Cos(dl);
        // Atan2 gives -180 to 180, and adding 360 before the remainder maps, for example, -90 to
        // 270 while 45 stays 45.
        return (ToDegrees(Math.Atan2(y, x)) + 360.0) % 360.0;
    }

    /// <summary>Vincenty's direct formula: the point reached from a start (degrees) along an azimuth (degrees) after a distance in metres.</summary>
    internal static void Direct(double lon1, double lat1, double azimuth, double distance, out double lon2, out double lat2)
    {
        double a = SemiMajorAxis, b = SemiMinorAxis, f = Flattening;
        double alpha1 = ToRadians(azimuth);
        double sinAlpha1 = Math.Sin(alpha1), cosAlpha1 = Math.Cos(alpha1);
        double tanU1 = (1 - f) * Math.Tan(ToRadians(lat1));
        double cosU1 = 1 / Math.Sqrt(1 + tanU1 * tanU1), sinU1 = tanU1 * cosU1;
        double sigma1 = Math.Atan2(tanU1, cosAlpha1);
        double sinAlpha = cosU1 * sinAlpha1;
        double cosSqAlpha = 1 - sinAlpha * sinAlpha;
        double uSq = cosSqAlpha * (a * a - b * b) / (b * b);
        double A = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
        double B = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
        double sigma = distance / (b * A), sigmaP;
        double cos2SigmaM, sinSigma, cosSigma;
        int iterations = 100;
        do
        {
            cos2SigmaM = Math.Cos(2 * sigma1 + sigma);
            sinSigma = Math.Sin(sigma);
            cosSigma = Math.Cos(sigma);
            double deltaSigma = B * sinSigma * (cos2SigmaM + B / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM) -
                                B / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
            sigmaP = sigma;
            sigma = distance / (b * A) + deltaSigma;
        }
        while (Math.Abs(sigma - sigmaP) > 1e-12 && --iterations > 0);
        double tmp = sinU1 * sinSigma - cosU1 * cosSigma * cosAlpha1;
        double phi2 = Math.Atan2(sinU1 * cosSigma + cosU1 * sinSigma * cosAlpha1, (1 - f) * Math.Sqrt(sinAlpha * sinAlpha + tmp * tmp));
        double lambda = Math.Atan2(sinSigma * sinAlpha1, cosU1 * cosSigma - sinU1 * sinSigma * cosAlpha1);
        double C = f / 16 * cosSqAlpha * (4 + f * (4 - 3 * cosSqAlpha));
        double L = lambda - (1 - C) * f * sinAlpha * (sigma + C * sinSigma * (cos2SigmaM + C * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
        lon2 = lon1 + ToDegrees(L);
        lat2 = ToDegrees(phi2);
    }

    internal static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
    internal static double ToDegrees(double radians) => radians * 180.0 / Math.PI;
}
