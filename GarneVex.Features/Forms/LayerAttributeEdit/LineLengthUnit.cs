/*
 * Line length units, each with an explicit integer value from 0 to 5.
 */
namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public enum LineLengthUnit
    {
        Millimeter = 0,
        Centimeter = 1,
        Meter = 2,
        Kilometer = 3,
        GongLi = 4,
        NauticalMile = 5
    }
}
