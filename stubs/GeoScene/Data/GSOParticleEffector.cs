// Stand-in for GeoScene.Data.GSOParticleEffector (GeoScene globe engine, not served): the base of the changes applied to particles over time.
namespace GeoScene.Data
{
    public class GSOParticleEffector
    {
        public float StartTime { get; set; }

        public float EndTime { get; set; }
    }
}
