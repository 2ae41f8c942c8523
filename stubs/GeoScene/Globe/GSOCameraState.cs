// Stand-in for GeoScene.Globe.GSOCameraState (GeoScene globe engine, not served): where the camera looks from; keeps what is set.
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class GSOCameraState
    {
        public double Longitude { get; set; }

        public double Latitude { get; set; }

        public double Altitude { get; set; }

        public EnumAltitudeMode AltitudeMode { get; set; }

        public double Distance { get; set; }

        public double Heading { get; set; }

        public double Tilt { get; set; }

        internal GSOCameraState Copy() => (GSOCameraState)MemberwiseClone();
    }
}
