// Stand-in for GeoScene.Data.GSOScaleParticleEffector (GeoScene globe engine, not served): a size scaling of particles over time.
namespace GeoScene.Data
{
    public class GSOScaleParticleEffector : GSOParticleEffector
    {
        private GSOPoint2d _scale;

        public void SetScale(float x, float y) => _scale = new GSOPoint2d(x, y);
    }
}
