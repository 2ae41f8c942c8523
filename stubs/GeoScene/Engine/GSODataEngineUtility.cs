// Stand-in for GeoScene.Engine.GSODataEngineUtility (GeoScene globe engine, not served): projection-string helpers and polygon overlays (union, clip, cut by a line).
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using GeoScene.Data;

namespace GeoScene.Engine
{
    public static class GSODataEngineUtility
    {
        /// <summary>PROJ.4 for common EPSG codes (WGS84, CGCS2000, Web Mercator, UTM, CGCS2000 3-degree Gauss-Kruger); empty for others.</summary>
        public static string ConvertEPSGToProj4(int epsg)
        {
            if (epsg == 4326) return "+proj=longlat +datum=WGS84 +no_defs";
            if (epsg == 4490) return "+proj=longlat +ellps=GRS80 +no_defs";
            if (epsg == 3857) return "+proj=merc +a=6378137 +b=6378137 +lat_ts=0 +lon_0=0 +x_0=0 +y_0=0 +k=1 +units=m +no_defs";
            if (epsg >= 32601 && epsg <= 32660) return "+proj=utm +zone=" + (epsg - 32600) + " +datum=WGS84 +units=m +no_defs";
            if (epsg >= 32701 && epsg <= 32760) return "+proj=utm +zone=" + (epsg - 32700) + " +south +datum=WGS84 +units=m +no_defs";
            if (epsg >= 4513 && epsg <= 4533) { int zone = epsg - 4488; return Tm(zone * 3, zone * 1000000 + 500000); }
            if (epsg >= 4534 && epsg <= 4554) return Tm((epsg - 4534) * 3 + 75, 500000);
            return string.Empty;
        }

        private static string Tm(int lon0, int x0) => "+proj=tmerc +lat_0=0 +lon_0=" + lon0 + " +k=1 +x_0=" + x0 + " +y_0=0 +ellps=GRS80 +units=m +no_defs";

        /// <summary>PROJ.4 from an ESRI .prj file (geographic and transverse Mercator / Mercator ones).</summary>
        public static string ConvertEsriPrjFileToProj4(string prjFile)
        {
            string wkt;
            try { wkt = File.ReadAllText(prjFile); }
            catch (Exception) { return string.Empty; }
            Func<string, string> param = name =>
            {
                Match m = Regex.Match(wkt, "PARAMETER\\[\"" + name + "\",\\s*([-0-9.eE+]+)\\]", RegexOptions.IgnoreCase);
                return m.Success ? double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) : "0";
            };
            Match sph = Regex.Match(wkt, "SPHEROID\\[\"[^\"]*\",\\s*([-0-9.eE+]+),\\s*([-0-9.eE+]+)", RegexOptions.IgnoreCase);
            string ellps = sph.Success ? " +a=" + sph.Groups[1].Value + (double.Parse(sph.Groups[2].Value, CultureInfo.InvariantCulture) == 0 ? " +b=" + sph.Groups[1].Value : " +rf=" + sph.Groups[2].Value) : " +datum=WGS84";
            if (!wkt.StartsWith("PROJCS", StringComparison.OrdinalIgnoreCase))
                return "+proj=longlat" + ellps + " +no_defs";
            string proj = wkt.IndexOf("Mercator", StringComparison.OrdinalIgnoreCase) >= 0 && wkt.IndexOf("Transverse", StringComparison.OrdinalIgnoreCase) < 0 ? "merc" : "tmerc";
            string k = param("Scale_Factor");
            return "+proj=" + proj + " +lat_0=" + param("Latitude_Of_Origin") + " +lon_0=" + param("Central_Meridian") + " +k=" + (k == "0" ? "1" : k) + " +x_0=" + param("False_Easting") + " +y_0=" + param("False_Northing") + ellps + " +units=m +no_defs";
        }

        public static void PolygonUnionPolygon(GSOFeature a, GSOFeature b, out GSOFeatures result, out int status) => GeoOps.Overlay(a, b, (x, y) => x.Union(y), out result, out status);

        public static void GSPolygonClipPolygon(GSOFeature a, GSOFeature b, out GSOFeatures result, out int status) => GeoOps.Overlay(a, b, (x, y) => x.Intersection(y), out result, out status);

        /// <summary>Cuts the polygon of the second feature with the line of the first.</summary>
        public static void GSLineClipPolygon(GSOFeature line, GSOFeature polygon, out GSOFeatures result, out int status) => GeoOps.Overlay(polygon, line, (p, l) => GeoOps.Split(l, p), out result, out status);

        /// <summary>Tracing contours needs the elevation raster, which the stand-in does not read: no file is written and the interval stays as asked.</summary>
        public static void GSGenerateContourFromDem(string demFile, string outFile, out float usedInterval, float interval)
        {
            usedInterval = interval;
        }
    }
}
