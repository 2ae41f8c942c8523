using System.Collections.Generic;

namespace DalnoLin.FuncTools.Classes.Search
{
    /// <summary>Answer of the place-search service: an HTTP-like status and the places found.</summary>
    public class MapResponse
    {
        /// <summary>200 when the search succeeded.</summary>
        public int status { get; set; }

        public MapResponseData data { get; set; }
    }

    public class MapResponseData
    {
        public List<SearchPoint> rows { get; set; } = new List<SearchPoint>();
    }
}
