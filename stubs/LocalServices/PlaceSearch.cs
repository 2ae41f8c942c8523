// Stand-in for the maker's online place-search service (its server is not reachable here): searches the names of a local place list (places.csv beside the service: name, longitude, latitude) and answers in the form the programs' place-search data sources read.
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
    /// GET /starmap/geo/recommend?keyword=…: the places whose name holds the keyword (the first ten), as suggestions.
    /// GET /starmap/poi/search?keyword=…&amp;page=1&amp;limit=10&amp;isPage=true: the same search, one page of it when isPage
    /// is true. Both answer {"status":200,"data":{"rows":[{"id","name","geometry":{"type":"Point","coordinates":[lng,lat]}}]}};
    /// a keyword that matches no place gives no rows, an empty keyword status 400.
    /// </summary>
    public class PlaceSearch
    {
        private const int SuggestionCount = 10;

        private readonly string placesFile;
        private readonly Dictionary<string, Func<Dictionary<string, string>, object>> routes;

        /// <param name="placesFile">CSV file with a header line and one place a line: name, longitude, latitude.</param>
        public PlaceSearch(string placesFile)
        {
            this.placesFile = placesFile;
            routes = new Dictionary<string, Func<Dictionary<string, string>, object>>(StringComparer.OrdinalIgnoreCase)
            {
                ["/starmap/geo/recommend"] = Recommend,
                ["/starmap/poi/search"] = Search,
            };
        }

        public bool Handles(HttpListenerRequest request)
        {
            return request.HttpMethod == "GET" && routes.ContainsKey(request.Url.AbsolutePath);
        }

        public void Answer(HttpListenerContext context, Dictionary<string, string> fields)
        {
            object body = string.IsNullOrWhiteSpace(Field(fields, "keyword"))
                ? new { status = 400, message = "keyword is empty" }
                : routes[context.Request.Url.AbsolutePath](fields);
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            context.Response.StatusCode = 200;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }

        private object Recommend(Dictionary<string, string> fields)
        {
            List<object> rows = Find(fields);
            return Answer(rows.Take(SuggestionCount).ToList());
        }

        private object Search(Dictionary<string, string> fields)
        {
            List<object> rows = Find(fields);
            if (Field(fields, "isPage").Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                int limit = Math.Max(1, Number(fields, "limit", 10));
                int page = Math.Max(1, Number(fields, "page", 1));
                return Answer(rows.Skip((page - 1) * limit).Take(limit).ToList());
            }
            return Answer(rows);
        }

        private static object Answer(List<object> rows)
        {
            return new { status = 200, data = new { rows } };
        }

        /// <summary>The places of the list whose name holds the keyword (ignoring case), in list order.</summary>
        private List<object> Find(Dictionary<string, string> fields)
        {
            string keyword = Field(fields, "keyword").Trim();
            var rows = new List<object>();
            string[] lines = File.ReadAllLines(placesFile, Encoding.UTF8);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split(',');
                if (cells.Length < 3 || cells[0].IndexOf(keyword, StringComparison.OrdinalIgnoreCase) < 0)
                {
                    continue;
                }
                double lng = double.Parse(cells[1], System.Globalization.CultureInfo.InvariantCulture);
                double lat = double.Parse(cells[2], System.Globalization.CultureInfo.InvariantCulture);
                rows.Add(new { id = i.ToString(), name = cells[0].Trim(), geometry = new { type = "Point", coordinates = new[] { lng, lat } } });
            }
            return rows;
        }

        private static string Field(Dictionary<string, string> fields, string name)
        {
            return fields.TryGetValue(name, out string value) && value != null ? value : string.Empty;
        }

        private static int Number(Dictionary<string, string> fields, string name, int fallback)
        {
            return int.TryParse(Field(fields, name), out int value) ? value : fallback;
        }
    }
}
