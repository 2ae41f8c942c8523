// Stand-in for the online historical imagery service (its server is not reachable here): lists the years of imagery that the local file folder holds for a city (<fileDir>/history/<city>/<year>/{z}/{x}/{y}.webp, served as files), in the form the program's historical imagery tool reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace LocalServices
{
    /// <summary>
    /// GET /plus/v1/time-series/history/years/city/{city}: {"{city}":[{"year":"2019","format":"webp","scheme":"xyz",
    /// "tiles":["http://…/history/{city}/2019/{z}/{x}/{y}.webp"],"bounds":[west,south,east,north]}]}, one item for each
    /// year folder of the city that holds tiles, in year order; the bounds (degrees) are those of the tiles at the
    /// folder's lowest zoom level. A city without a folder gives an empty list.
    /// </summary>
    public class HistoryYears
    {
        private const string Prefix = "/plus/v1/time-series/history/years/city/";

        private readonly string historyDir;

        /// <param name="fileDir">The service's file folder; the imagery is in its "history" folder.</param>
        public HistoryYears(string fileDir)
        {
            historyDir = Path.Combine(fileDir, "history");
        }

        public bool Handles(HttpListenerRequest request)
        {
            return request.HttpMethod == "GET" && request.Url.AbsolutePath.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase);
        }

        public void Answer(HttpListenerContext context)
        {
            string city = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Substring(Prefix.Length)).Trim('/');
            var years = new List<object>();
            string cityDir = Path.Combine(historyDir, city);
            if (city.Length > 0 && city.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && Directory.Exists(cityDir))
            {
                foreach (string yearDir in Directory.GetDirectories(cityDir).OrderBy(d => d, StringComparer.Ordinal))
                {
                    double[] bounds = Bounds(yearDir);
                    if (bounds == null)
                    {
                        continue;
                    }
                    string year = Path.GetFileName(yearDir);
                    string tiles = "http://" + context.Request.Url.Authority + "/history/" + Uri.EscapeDataString(city) + "/" + Uri.EscapeDataString(year) + "/{z}/{x}/{y}.webp";
                    years.Add(new { year, format = "webp", scheme = "xyz", tiles = new[] { tiles }, bounds });
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new Dictionary<string, object> { [city] = years }));
            context.Response.StatusCode = 200;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }

        /// <summary>West, south, east and north of the tiles ({z}/{x}/{y}.webp, web mercator) at the lowest zoom level of the folder; null when it holds none.</summary>
        private static double[] Bounds(string yearDir)
        {
            foreach (int z in Directory.GetDirectories(yearDir).Select(d => int.TryParse(Path.GetFileName(d), out int level) ? level : -1).Where(l => l >= 0).OrderBy(l => l))
            {
                var tiles = new List<(int x, int y)>();
                foreach (string file in Directory.GetFiles(Path.Combine(yearDir, z.ToString()), "*.webp", SearchOption.AllDirectories))
                {
                    if (int.TryParse(Path.GetFileName(Path.GetDirectoryName(file)), out int x) && int.TryParse(Path.GetFileNameWithoutExtension(file), out int y))
                    {
                        tiles.Add((x, y));
                    }
                }
                if (tiles.Count > 0)
                {
                    double n = Math.Pow(2, z);
                    return new[] { Longitude(tiles.Min(t => t.x), n), Latitude(tiles.Max(t => t.y) + 1, n), Longitude(tiles.Max(t => t.x) + 1, n), Latitude(tiles.Min(t => t.y), n) };
                }
            }
            return null;
        }

        private static double Longitude(int x, double n)
        {
            return x / n * 360 - 180;
        }

        private static double Latitude(int y, double n)
        {
            return Math.Atan(Math.Sinh(Math.PI * (1 - 2 * y / n))) * 180 / Math.PI;
        }
    }
}
