/*
 * Altitude modes: the first four take the values 0 to 3, and AltModeNoDefine is set apart at 100.
 */
namespace GarneVex.Core.Classes
{
    public enum EnumAltitudeMode
    {
        ClampToGround,
        RelativeToGround,
        Absolute,
        ClampToModel,
        AltModeNoDefine = 100
    }

}
