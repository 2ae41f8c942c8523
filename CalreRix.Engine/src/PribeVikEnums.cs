/*
 * Enumerations for choosing the raster import type and labelling geo-reference kinds, with
 * negative values for FormatError and NoData.
 */
namespace CalreRix.Engine
{
    public enum Enum_ImportType
    {
        IT_Image,
        IT_Terrain
    }

    public enum EnumGeoReferenceType
    {
        FormatError = -10,
        Flat = 0,
        LatLon = 1,
        Project = 2,
        NoData = -1,
        Web_Mercator = 3
    }
}
