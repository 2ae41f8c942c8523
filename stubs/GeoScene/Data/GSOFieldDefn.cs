// Stand-in for GeoScene.Data.GSOFieldDefn (GeoScene globe engine, not served): the definition of one attribute field of a feature.
namespace GeoScene.Data
{
    public class GSOFieldDefn
    {
        public GSOFieldDefn(string name, EnumFieldType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }

        internal EnumFieldType Type { get; }
    }
}
