using System.Collections.Generic;
using System.IO;
using DalnoLin.Core;
using GeoScene.Data;
using Newtonsoft.Json;

namespace DalnoLin.FuncTools.Classes.Search
{
    /// <summary>A place found by the place-search service, and its numbered marker in the search results layer.</summary>
    public class SearchPoint
    {
        /// <summary>Camera distance in metres from which a single place is shown.</summary>
        private const double ViewDistance = 4000;

        public string id { get; set; }
        public string name { get; set; }

        /// <summary>Point geometry of the place: coordinates are longitude, latitude.</summary>
        public SearchPointGeometry geometry { get; set; }

        /// <summary>True for an administrative district, whose boundary is <see cref="PolygonFeature"/>.</summary>
        public bool IsDistrict { get; set; }

        /// <summary>Number of the place in the results, shown on its marker.</summary>
        [JsonIgnore]
        public int Index { get; set; }

        /// <summary>The place's position; empty when the service gave no coordinates.</summary>
        [JsonIgnore]
        public GSOPoint3d Position => geometry?.coordinates != null && geometry.coordinates.Count >= 2
            ? new GSOPoint3d(geometry.coordinates[0], geometry.coordinates[1], 0)
            : GSOPoint3d.Empty;

        /// <summary>The marker in the search results layer, once added.</summary>
        [JsonIgnore]
        public GSOFeature PointFeature { get; private set; }

        /// <summary>The boundary of a district.</summary>
        [JsonIgnore]
        public GSOFeature PolygonFeature { get; set; }

        [JsonIgnore]
        public bool IsHightLight
        {
            get => PointFeature != null && PointFeature.HighLight;
            set
            {
                if (PointFeature != null)
                    PointFeature.HighLight = value;
            }
        }

        /// <summary>Adds the numbered marker of the place to the search results layer.</summary>
        public void AddFeatureToGlobe()
        {
            var marker = new GSOGeoMarker(Position.X, Position.Y, Position.Z, Index + " " + name);
            var markerStyle = new GSOMarkerStyle3D();
            markerStyle.Align = EnumAlign.BottomCenter;
            markerStyle.IconPath = Path.Combine(ConfigPath.CurrentResourceImageDirPath, "placemark_circle.png");
            marker.Style = markerStyle;
            marker.AltitudeMode = EnumAltitudeMode.ClampToGround;
            PointFeature = new GSOFeature();
            PointFeature.Name = name;
            PointFeature.Geometry = marker;
            PointManager.SearchPointLayer?.AddFeature(PointFeature);
        }

        /// <summary>Moves the camera over the place, keeping its distance.</summary>
        public void Translation()
        {
            Translation(GarneVex.Instance.MainForm.GlobeControl.Globe.CameraState.Distance);
        }

        /// <summary>Moves the camera over the place, looking straight down from the given distance in metres.</summary>
        public void Translation(double distance)
        {
            GarneVex.Instance.MainForm.GlobeControl.Globe.FlyToPosition(Position, EnumAltitudeMode.ClampToGround, 0, 0, distance);
        }

        public void Click()
        {
            Translation();
        }

        public void DoubleClick()
        {
            Translation(ViewDistance);
        }
    }

    public class SearchPointGeometry
    {
        public List<double> coordinates { get; set; }
    }
}
