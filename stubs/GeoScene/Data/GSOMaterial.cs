// Stand-in for GeoScene.Data.GSOMaterial (GeoScene globe engine, not served): a model material's texture settings.
namespace GeoScene.Data
{
    public class GSOMaterial
    {
        public string TexturePath { get; set; }

        public float TexRotation { get; set; }
    }
}
