// Stand-in for GeoScene.Data.GSORingParticleEmitter (GeoScene globe engine, not served): an emitter spreading particles from a ring.
namespace GeoScene.Data
{
    public class GSORingParticleEmitter : GSOParticleEmitter
    {
        public float AccFix { get; set; }

        public float InnerRadius { get; set; }

        public float OuterRadius { get; set; }

        public int MaxCount { get; set; }
    }
}
