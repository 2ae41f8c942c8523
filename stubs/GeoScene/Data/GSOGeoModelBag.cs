// Stand-in for GeoScene.Data.GSOGeoModelBag (GeoScene globe engine, not served): a packed model file; nothing is read or written.
namespace GeoScene.Data
{
    public class GSOGeoModelBag : GSOGeometry
    {
        public GSOGeoModelBag() : base(EnumGeometryType.Model)
        {
        }

        public string FilePath { get; set; }

        /// <summary>Reading the packed file's coordinate information is the engine's work; nothing is read.</summary>
        public void LoadGCMCoordInfo()
        {
        }

        /// <summary>Packing models into a file is the engine's work; no file is written.</summary>
        public static void MergeToGCMB(GSOGeoModel[] models, string filePath, string name)
        {
        }
    }
}
