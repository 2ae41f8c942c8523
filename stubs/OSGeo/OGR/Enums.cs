// Stand-in for the OSGeo.OGR geometry and field type enumerations (GDAL is not served), with GDAL's values.
namespace OSGeo.OGR
{
    public enum wkbGeometryType
    {
        wkbUnknown = 0,
        wkbPoint = 1,
        wkbLineString = 2,
        wkbPolygon = 3,
        wkbMultiPoint = 4,
        wkbMultiLineString = 5,
        wkbMultiPolygon = 6,
        wkbNone = 100,
        wkbLinearRing = 101,
        wkbPoint25D = -2147483647,
        wkbLineString25D = -2147483646,
        wkbPolygon25D = -2147483645,
        wkbMultiPoint25D = -2147483644,
        wkbMultiLineString25D = -2147483643,
        wkbMultiPolygon25D = -2147483642
    }

    public enum FieldType
    {
        OFTInteger = 0,
        OFTReal = 2,
        OFTString = 4,
        OFTBinary = 8,
        OFTDate = 9,
        OFTTime = 10,
        OFTDateTime = 11,
        OFTInteger64 = 12
    }
}
