/*
 * Elevation units: centimetre as 0 and metre as 1.
 */
namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public enum GeometryElevationUnit
    {
        Centimeter = 0,
        Meter = 1
    }
}
