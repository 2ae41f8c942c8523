// Stand-in for OSGeo.OSR.Osr (GDAL is not served): the PROJ search path is kept; spatial references are read from their WKT here.
namespace OSGeo.OSR
{
    public static class Osr
    {
        internal static string ProjSearchPath { get; private set; }

        public static void SetPROJSearchPath(string path)
        {
            ProjSearchPath = path;
        }
    }
}
