/*
 * Coordinate display formats: decimal degrees, degrees-minutes, and degrees-minutes-seconds.
 */
namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public enum GeographicCoordinateFormat
    {
        DecimalDegrees = 0,
        DegreesMinutes = 1,
        DegreesMinutesSeconds = 2
    }
}
