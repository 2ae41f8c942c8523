// Stand-in for GeoScene.Engine.GSODataSourceCnn (GeoScene globe engine, not served): how to reach a data source.
namespace GeoScene.Engine
{
    public class GSODataSourceCnn
    {
        public EnumDataSourceType Type { get; set; }

        public string Database { get; set; }

        public string Password { get; set; }
    }
}
