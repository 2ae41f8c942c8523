using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace GarneVex.BasePlugin.Classes
{
    /// <summary>
    /// Client of the online place-search service (keyword suggestions). The service is outside this program;
    /// its address is <see cref="ServiceUrl"/>, which by default points at this machine (127.0.0.1), where no
    /// service answers unless one is run: a search then fails and callers show "nothing found".
    /// </summary>
    public class StarMapDataSource
    {
        /// <summary>Base address of the place-search service.</summary>
        public static string ServiceUrl { get; set; } = "http://127.0.0.1:8765/starmap/";

        /// <summary>Time allowed for one search, in milliseconds.</summary>
        private const int TimeoutMs = 5000;

        /// <summary>Places whose name matches the keyword: GET {ServiceUrl}geo/recommend?keyword=…, read as a <see cref="MapResponse"/>.</summary>
        public MapResponse GetGeoRecommend(string keyword)
        {
            if (string.IsNullOrWhiteSpace(keyword))
                return new MapResponse { status = 400 };
            var request = (HttpWebRequest)WebRequest.Create(ServiceUrl.TrimEnd('/') + "/geo/recommend?keyword=" + Uri.EscapeDataString(keyword.Trim()));
            request.Method = "GET";
            request.Timeout = TimeoutMs;
            request.ReadWriteTimeout = TimeoutMs;
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                var body = reader.ReadToEnd();
                var result = JsonConvert.DeserializeObject<MapResponse>(body) ?? new MapResponse();
                if (result.status == 0)
                    result.status = (int)response.StatusCode;
                return result;
            }
        }
    }
}
