using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using DalnoLin.Data;
using GarneVex.CommonTools;
using GarneVex.Core;
using Newtonsoft.Json;

namespace GarneVex.BasePlugin.Classes
{
    /// <summary>
    /// Client of the online place-search service: keyword suggestions and place search. The service's address is
    /// <see cref="ServiceUrl"/>, read from 资源文件/Config/PlaceSearch.json (PlaceSearchUrl). A search that does not reach
    /// the service answers its HTTP status, or 503, with no places.
    /// </summary>
    public class StarMapDataSource : ISearchObjDataSource
    {
        /// <summary>Base address of the place-search service.</summary>
        public static string ServiceUrl { get; set; } = JsonHelp.Readjson<PlaceSearchConfig>(System.IO.Path.Combine(ConfigPath.CurrentResourcesDirPath, "Config", "PlaceSearch.json"))?.PlaceSearchUrl;

        /// <summary>Time allowed for one search, in milliseconds.</summary>
        private const int TimeoutMs = 5000;

        /// <summary>Places whose name holds the keyword: GET {ServiceUrl}geo/recommend?keyword=….</summary>
        public MapResponse GetGeoRecommend(string keyword)
        {
            return Get("geo/recommend", keyword, "");
        }

        /// <summary>Places whose name holds the keyword, one page of them when isPage is set: GET {ServiceUrl}poi/search?keyword=….</summary>
        public MapResponse GetPoiSearchResult(string keyword, int page, int limit, bool isPage = true)
        {
            return Get("poi/search", keyword, "&page=" + page + "&limit=" + limit + "&isPage=" + (isPage ? "true" : "false"));
        }

        /// <summary>The service gives places as points (name, longitude, latitude), no district boundaries.</summary>
        public List<PolygonGeometry> GetDisRange(string keyword)
        {
            return new List<PolygonGeometry>();
        }

        private static MapResponse Get(string path, string keyword, string query)
        {
            if (string.IsNullOrWhiteSpace(keyword) || string.IsNullOrEmpty(ServiceUrl))
                return new MapResponse { status = 400 };
            var request = (HttpWebRequest)WebRequest.Create(ServiceUrl.TrimEnd('/') + "/" + path + "?keyword=" + Uri.EscapeDataString(keyword.Trim()) + query);
            request.Method = "GET";
            request.Timeout = TimeoutMs;
            request.ReadWriteTimeout = TimeoutMs;
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return JsonConvert.DeserializeObject<MapResponse>(reader.ReadToEnd()) ?? new MapResponse { status = (int)response.StatusCode };
                }
            }
            catch (WebException ex)
            {
                return new MapResponse { status = ex.Response is HttpWebResponse failed ? (int)failed.StatusCode : 503 };
            }
        }

        private class PlaceSearchConfig
        {
            public string PlaceSearchUrl { get; set; }
        }
    }
}
