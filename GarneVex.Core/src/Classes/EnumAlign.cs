/*
 * Names nine alignment positions, one for each cell of a grid of top, middle and bottom rows by
 * left, center and right columns.
 */
namespace GarneVex.Core.Classes
{
    #region EnumAlign
    public enum EnumAlign
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
    #endregion
}
