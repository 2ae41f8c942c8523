// Stand-in for the GeoScene.Data bounding-box value that GSOGeometry.GeoBBox returns (GeoScene globe engine, not served).
namespace GeoScene.Data
{
    public struct GSOBox3d
    {
        public GSOBox3d(GSORect2d rect, double minZ, double maxZ)
        {
            Rect = rect;
            MinZ = minZ;
            MaxZ = maxZ;
        }

        public GSORect2d Rect { get; }

        public double MinZ { get; }

        public double MaxZ { get; }

        public GSOPoint3d Center => new GSOPoint3d(Rect.Center.X, Rect.Center.Y, (MinZ + MaxZ) / 2);
    }
}
