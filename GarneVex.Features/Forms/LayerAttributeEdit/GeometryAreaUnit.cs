/*
 * Area units for geometry attributes, with explicit values 0 to 3.
 */
namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public enum GeometryAreaUnit
    {
        SquareMeter = 0,
        SquareKilometer = 1,
        Hectare = 2,
        Mu = 3
    }
}
