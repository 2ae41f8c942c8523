// Stand-in for GeoScene.Data.GSOIncreaseSizeParticleEffector (GeoScene globe engine, not served): a steady growth of particles over time.
namespace GeoScene.Data
{
    public class GSOIncreaseSizeParticleEffector : GSOParticleEffector
    {
        private GSOPoint2d _increasePerSecond;

        public void SetIncreasePerSecond(float x, float y) => _increasePerSecond = new GSOPoint2d(x, y);
    }
}
