using System.Collections.Generic;

namespace GarneVex.BasePlugin.Classes
{
    /// <summary>Answer of the place-search service: an HTTP-like status and the matching places.</summary>
    public class MapResponse
    {
        /// <summary>200 when the search succeeded.</summary>
        public int status { get; set; }

        public MapResponseData data { get; set; }
    }

    /// <summary>The places found, and the longitude of the best match when the service gives one.</summary>
    public class MapResponseData
    {
        public List<SearchPoint> rows { get; set; } = new List<SearchPoint>();

        public double? lng { get; set; }
    }
}
