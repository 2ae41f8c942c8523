// Stand-in for the OpenFileGDB driver of GDAL/OGR (GDAL is not served): the field types of a .gdbtable file, numbered as the files store them.
namespace OSGeo.FileGdb
{
    internal enum GdbFieldType : byte
    {
        Int16 = 0,
        Int32 = 1,
        Float32 = 2,
        Float64 = 3,
        String = 4,
        DateTime = 5,
        ObjectId = 6,
        Geometry = 7,
        Binary = 8,
        Raster = 9,
        Guid = 10,
        GlobalId = 11,
        Xml = 12,
        Int64 = 13,
        DateOnly = 14,
        TimeOnly = 15,
        DateTimeWithOffset = 16
    }

    internal class GdbField
    {
        public string Name;
        public string Alias;
        public GdbFieldType Type;
        public bool Nullable;

        /// <summary>The field's place among all the table's fields (object id and shape included).</summary>
        public int Index;
    }

    internal sealed class GdbGeometryField : GdbField
    {
        public string Wkt;
        public bool HasZ;
        public bool HasM;
        public double XOrigin, YOrigin, XYScale;
        public double ZOrigin, ZScale = 1;
    }

    internal sealed class GdbRow
    {
        public long ObjectId;
        public object[] Values;
    }
}
