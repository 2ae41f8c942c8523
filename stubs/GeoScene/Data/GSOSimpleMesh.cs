// Stand-in for GeoScene.Data.GSOSimpleMesh (GeoScene globe engine, not served): one mesh of a model; keeps the texture-coordinate settings asked for.
namespace GeoScene.Data
{
    public class GSOSimpleMesh
    {
        private GSOPoint3d _texCoordParams;

        /// <summary>Texture coordinates are computed by the renderer; the stand-in keeps the parameters.</summary>
        public void ComputeTexCoord(float uSize, float vSize, float rotation) => _texCoordParams = new GSOPoint3d(uSize, vSize, rotation);
    }
}
