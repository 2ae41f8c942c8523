// Stand-in for GeoScene.Data.GSOGeoWater (GeoScene globe engine, not served): a water surface polygon that keeps its water settings.
using System.Drawing;

namespace GeoScene.Data
{
    public class GSOGeoWater : GSOGeoPolygon3D
    {
        public GSOGeoWater() : base(EnumGeometryType.Water)
        {
        }

        internal GSOGeoWater(GSOGeoPolygon3D polygon) : this()
        {
            for (int i = 0; i < polygon.PartCount; i++)
                AddPart(polygon[i].Copy());
            Name = polygon.Name;
            AltitudeMode = polygon.AltitudeMode;
        }

        public double FlowDirection { get; set; }

        public double FlowRate { get; set; }

        public double WaveWidth { get; set; }

        public Color WaterColor { get; set; }

        public Color ReflectColor { get; set; }

        public bool Reflection { get; set; }

        public bool UseWaveLOD { get; set; }

        public string RefractImage { get; set; }
    }
}
