/*
 * Values are explicit and out of order: SolidColor is 0, None is 1.
 */
namespace DalnoLin.Feature.UserControl
{
    public enum EnumLabelBackgroundFillMode
    {
        None = 1,
        SolidColor = 0,
        GradientColor = 2,
        UseImg = 3,
    }
}
