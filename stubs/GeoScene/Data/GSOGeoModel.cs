// Stand-in for GeoScene.Data.GSOGeoModel (GeoScene globe engine, not served): a 3D model placed on the globe; the model file is not read, so it has no meshes or materials.
using System.Collections.Generic;
using System.Threading;

namespace GeoScene.Data
{
    public class GSOGeoModel : GSOGeoEntity
    {
        private static int _lastId;
        private readonly List<GSOMaterial> _materials = new List<GSOMaterial>();

        public GSOGeoModel() : base(EnumGeometryType.Model)
        {
            ID = Interlocked.Increment(ref _lastId);
        }

        protected GSOGeoModel(EnumGeometryType type) : base(type)
        {
            ID = Interlocked.Increment(ref _lastId);
        }

        public int ID { get; }

        public string FilePath { get; set; }

        public bool IsAsynLoaded { get; set; }

        public EnumEntityAlign Align { get; set; }

        /// <summary>The model's own origin in its file's coordinates.</summary>
        public GSOPoint3d OriginPoint { get; set; }

        /// <summary>Where the model's origin lies in its own projected coordinates: the origin that was set (no file is read).</summary>
        public GSOPoint3d ProCoordPos => OriginPoint;

        public double RotateX { get { return Rotation.X; } set { Rotation = new GSOPoint3d(value, Rotation.Y, Rotation.Z); } }

        public double RotateY { get { return Rotation.Y; } set { Rotation = new GSOPoint3d(Rotation.X, value, Rotation.Z); } }

        public double RotateZ { get { return Rotation.Z; } set { Rotation = new GSOPoint3d(Rotation.X, Rotation.Y, value); } }

        public double ScaleX => ScaleXYZ.X;

        public List<GSOSimpleMesh> SimpleMeshes { get; } = new List<GSOSimpleMesh>();

        /// <summary>Reading the model file is the engine's work; the stand-in reads nothing.</summary>
        public void Load()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>Turns the model further by the given angles (degrees).</summary>
        public void Rotate(double x, double y, double z) => Rotation = new GSOPoint3d(Rotation.X + x, Rotation.Y + y, Rotation.Z + z);

        /// <summary>Multiplies the model's scale.</summary>
        public void Scale(double x, double y, double z) => ScaleXYZ = new GSOPoint3d(ScaleXYZ.X * x, ScaleXYZ.Y * y, ScaleXYZ.Z * z);

        public int getMaterialCount() => _materials.Count;

        public GSOMaterial getMaterial(int index) => _materials[index];
    }
}
