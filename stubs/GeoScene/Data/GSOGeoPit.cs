// Stand-in for GeoScene.Data.GSOGeoPit (GeoScene globe engine, not served): an excavation pit cut along a polygon; keeps its settings.
namespace GeoScene.Data
{
    public class GSOGeoPit : GSOGeoPolygon3D
    {
        public GSOGeoPolygon3D PitPolygon { get; set; }

        public bool BodyVisible { get; set; }

        public bool BottomVisible { get; set; }

        public bool ExcavationOnTerrain { get; set; }

        public double BottomDiffWidth { get; set; }

        public double PitDepth { get; set; }

        public bool PitDepthUsing { get; set; }

        /// <summary>Height of the pit bottom: the lowest point of the pit polygon less the depth.</summary>
        public double PitBottomAlt
        {
            get
            {
                GSOGeoPolygon3D polygon = PitPolygon ?? this;
                return polygon.GeoBBox.MinZ - PitDepth;
            }
        }
    }
}
