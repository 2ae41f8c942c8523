using System.Collections.Generic;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureStyle;
using Newtonsoft.Json;

namespace GarneVex.BasePlugin.Classes
{
    /// <summary>A place found by the place-search service, and its numbered marker in the search results layer.</summary>
    public class SearchPoint
    {
        /// <summary>Distance in metres from which a single place is shown.</summary>
        private const double ViewRange = 4000;

        public string id { get; set; }
        public string name { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string county { get; set; }
        public double? lng { get; set; }

        /// <summary>Point geometry of the place: coordinates are longitude, latitude.</summary>
        public SearchPointGeometry geometry { get; set; }

        /// <summary>True for an administrative district, whose boundary is <see cref="PolygonFeature"/>.</summary>
        public bool IsDistrict { get; set; }

        /// <summary>Number of the place in the results, shown on its marker.</summary>
        [JsonIgnore]
        public int Index { get; set; }

        /// <summary>The place's position; (0,0,0) when the service gave no coordinates.</summary>
        [JsonIgnore]
        public GeoPoint Position => geometry?.coordinates != null && geometry.coordinates.Count >= 2
            ? new GeoPoint(geometry.coordinates[0], geometry.coordinates[1], 0)
            : new GeoPoint(0, 0, 0);

        /// <summary>The marker in the search results layer, once added.</summary>
        [JsonIgnore]
        public Feature PointFeature { get; private set; }

        /// <summary>The boundary of a district.</summary>
        [JsonIgnore]
        public Feature PolygonFeature { get; set; }

        [JsonIgnore]
        public bool IsHightLight
        {
            get => PointFeature != null && PointFeature.Highlight;
            set
            {
                if (PointFeature != null)
                    PointFeature.Highlight = value;
            }
        }

        /// <summary>Adds the numbered marker of the place to the search results layer.</summary>
        public void AddFeatureToGlobe()
        {
            PointFeature = new Feature
            {
                Name = name,
                LabelText = Index + " " + name,
                Style = new TxLabelStyle(Properties.Resources.placemark_circle),
                Geometry = new PointGeometry { Position = Position }
            };
            PointManager.SearchPointLayer?.Root.Add(PointFeature);
        }

        /// <summary>Flies to the place from <see cref="ViewRange"/>, looking straight down.</summary>
        public void FlyTo()
        {
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(new Viewpoint(name, Position, 0, -90, ViewRange));
        }

        /// <summary>Centres the view on the place, keeping the distance.</summary>
        public void Click()
        {
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(Position);
        }

        public void DoubleClick()
        {
            FlyTo();
        }
    }

    public class SearchPointGeometry
    {
        public List<double> coordinates { get; set; }
    }
}
