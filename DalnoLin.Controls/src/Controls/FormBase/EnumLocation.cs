/*
 * Placement choices: four corners, top or bottom centre, centre, or None.
 */
namespace DalnoLin.Controls.FormBase
{
    public enum EnumLocation
    {
        TopLeft,
        TopRight,
        ButtomLeft,
        ButtomRight,
        None,
        Centre,
        TopCentre,
        ButtomCentre
    }
}
