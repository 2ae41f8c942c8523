// Stand-in for GeoScene.Engine.GSOPointCloudShading (GeoScene globe engine, not served): how a point cloud's points are sized.
namespace GeoScene.Engine
{
    public class GSOPointCloudShading
    {
        public bool Attenuation { get; set; }

        public double GeometricErrorScale { get; set; }

        public double MaximumAttenuation { get; set; }
    }
}
