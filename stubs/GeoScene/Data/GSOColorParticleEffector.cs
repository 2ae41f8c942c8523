// Stand-in for GeoScene.Data.GSOColorParticleEffector (GeoScene globe engine, not served): a colour change of particles over time.
namespace GeoScene.Data
{
    public class GSOColorParticleEffector : GSOParticleEffector
    {
        public EnumEffectorTimeType StartTimeType { get; set; }

        public EnumEffectorTimeType EndTimeType { get; set; }

        // The change of the red, green, blue and alpha channels.
        private float[] _colorChange = new float[4];

        public void SetColorChanged(float r, float g, float b, float a) => _colorChange = new[] { r, g, b, a };
    }
}
