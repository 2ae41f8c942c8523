// Stand-in for OSGeo.OSR.SpatialReference (GDAL is not served): a spatial reference from its WKT, parsed by ProjNET, with the PROJ.4 form of the common projections.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ProjNet.CoordinateSystems;
using ProjNet.IO.CoordinateSystems;

namespace OSGeo.OSR
{
    public class SpatialReference
    {
        private readonly string _wkt;

        public SpatialReference(string wkt)
        {
            _wkt = wkt ?? string.Empty;
        }

        public int ExportToWkt(out string argout, string[] options)
        {
            argout = _wkt;
            return 0;
        }

        public int IsGeographic()
        {
            string head = _wkt.TrimStart();
            return head.StartsWith("GEOGCS", StringComparison.OrdinalIgnoreCase) || head.StartsWith("GEOGCRS", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
        }

        /// <summary>The PROJ.4 string; throws for a projection it does not know, as GDAL fails then.</summary>
        public int ExportToProj4(out string argout)
        {
            var info = CoordinateSystemWktReader.Parse(_wkt);
            var text = new StringBuilder();
            GeographicCoordinateSystem geographic;
            if (info is ProjectedCoordinateSystem projected)
            {
                geographic = projected.GeographicCoordinateSystem;
                AppendProjection(text, projected);
            }
            else if (info is GeographicCoordinateSystem gcs)
            {
                geographic = gcs;
                text.Append("+proj=longlat");
            }
            else
            {
                throw new ApplicationException("No PROJ.4 form for this spatial reference.");
            }
            Ellipsoid ellipsoid = geographic.HorizontalDatum.Ellipsoid;
            Append(text, "a", ellipsoid.SemiMajorAxis * ellipsoid.AxisUnit.MetersPerUnit);
            if (ellipsoid.InverseFlattening > 0)
            {
                Append(text, "rf", ellipsoid.InverseFlattening);
            }
            else
            {
                Append(text, "b", ellipsoid.SemiMajorAxis * ellipsoid.AxisUnit.MetersPerUnit);
            }
            Wgs84ConversionInfo toWgs84 = geographic.HorizontalDatum.Wgs84Parameters;
            if (toWgs84 != null && toWgs84.HasZeroValuesOnly == false)
            {
                text.Append(" +towgs84=").Append(string.Join(",", new[] { toWgs84.Dx, toWgs84.Dy, toWgs84.Dz, toWgs84.Ex, toWgs84.Ey, toWgs84.Ez, toWgs84.Ppm }.Select(Number)));
            }
            if (geographic.PrimeMeridian != null && geographic.PrimeMeridian.Longitude != 0)
            {
                Append(text, "pm", geographic.PrimeMeridian.Longitude);
            }
            if (info is ProjectedCoordinateSystem p && p.LinearUnit != null)
            {
                if (Math.Abs(p.LinearUnit.MetersPerUnit - 1) < 1e-12)
                {
                    text.Append(" +units=m");
                }
                else
                {
                    Append(text, "to_meter", p.LinearUnit.MetersPerUnit);
                }
            }
            text.Append(" +no_defs");
            argout = text.ToString();
            return 0;
        }

        private static void AppendProjection(StringBuilder text, ProjectedCoordinateSystem projected)
        {
            IProjection projection = projected.Projection;
            var values = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < projection.NumParameters; i++)
            {
                ProjectionParameter parameter = projection.GetParameter(i);
                values[parameter.Name.Replace(" ", "_")] = parameter.Value;
            }
            double Get(double fallback, params string[] names)
            {
                foreach (string name in names)
                {
                    if (values.TryGetValue(name, out double value))
                    {
                        return value;
                    }
                }
                return fallback;
            }
            string kind = new string(projection.ClassName.Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
            double lon0 = Get(0, "central_meridian", "longitude_of_center", "longitude_of_origin");
            double lat0 = Get(0, "latitude_of_origin", "latitude_of_center");
            double x0 = Get(0, "false_easting");
            double y0 = Get(0, "false_northing");
            double k = Get(1, "scale_factor");
            if (kind == "transversemercator" || kind == "gausskruger")
            {
                text.Append("+proj=tmerc");
                Append(text, "lat_0", lat0);
                Append(text, "lon_0", lon0);
                Append(text, "k", k);
            }
            else if (kind.StartsWith("mercator"))
            {
                text.Append("+proj=merc");
                Append(text, "lon_0", lon0);
                if (values.ContainsKey("standard_parallel_1"))
                {
                    Append(text, "lat_ts", Get(0, "standard_parallel_1"));
                }
                else
                {
                    Append(text, "k", k);
                }
            }
            else if (kind.StartsWith("lambertconformalconic"))
            {
                text.Append("+proj=lcc");
                double lat1 = Get(lat0, "standard_parallel_1");
                Append(text, "lat_1", lat1);
                Append(text, "lat_2", Get(lat1, "standard_parallel_2"));
                Append(text, "lat_0", lat0);
                Append(text, "lon_0", lon0);
                Append(text, "k_0", k);
            }
            else if (kind.StartsWith("albers"))
            {
                text.Append("+proj=aea");
                Append(text, "lat_1", Get(0, "standard_parallel_1"));
                Append(text, "lat_2", Get(0, "standard_parallel_2"));
                Append(text, "lat_0", lat0);
                Append(text, "lon_0", lon0);
            }
            else
            {
                throw new ApplicationException("No PROJ.4 form for the projection " + projection.ClassName + ".");
            }
            Append(text, "x_0", x0);
            Append(text, "y_0", y0);
        }

        private static void Append(StringBuilder text, string key, double value)
        {
            text.Append(" +").Append(key).Append('=').Append(Number(value));
        }

        private static string Number(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
