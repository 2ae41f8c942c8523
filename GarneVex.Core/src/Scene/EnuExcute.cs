/*
 * A three-way choice where None, value zero, is the default of an unset field.
 */
namespace GarneVex.Core.Scene
{
    public enum EnuExcute
    {
        None = 0,
        OSGB = 1,
        THDGS = 2
    }
}
