// Stand-in for GeoScene.Engine.GSOFieldAttr (GeoScene globe engine, not served): the definition of a dataset's attribute field.
using GeoScene.Data;

namespace GeoScene.Engine
{
    public class GSOFieldAttr
    {
        public string Name { get; set; }

        public EnumFieldType Type { get; set; }

        public bool AllowNull { get; set; }
    }
}
