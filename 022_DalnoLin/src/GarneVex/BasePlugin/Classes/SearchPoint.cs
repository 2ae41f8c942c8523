using System.Collections.Generic;

namespace GarneVex.BasePlugin.Classes
{
    /// <summary>A place found by the place-search service.</summary>
    public class SearchPoint
    {
        public string name { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string county { get; set; }
        public double? lng { get; set; }

        /// <summary>Point geometry of the place: coordinates are longitude, latitude.</summary>
        public SearchPointGeometry geometry { get; set; }
    }

    public class SearchPointGeometry
    {
        public List<double> coordinates { get; set; }
    }
}
