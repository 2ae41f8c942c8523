// Stand-in for GeoScene.Data.GSOPointParticleEmitter (GeoScene globe engine, not served): an emitter spreading particles from a point.
namespace GeoScene.Data
{
    public class GSOPointParticleEmitter : GSOParticleEmitter
    {
    }
}
