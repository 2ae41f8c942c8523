/*
 * Translates between the project's RibbonStyles enum and the DevExpress RibbonItemStyles enum in
 * both directions, matching the five named values case by case.
 */
using DevExpress.XtraBars.Ribbon;
using GarneVex.Core;

namespace GarneVex.Frame
{
    public class RibbonWrap
    {
        /// <summary>
        /// Any RibbonStyles value outside the five cases falls back to RibbonItemStyles.Default.
        /// </summary>
        public static RibbonItemStyles ConvertToRibbonItemStyles(RibbonStyles ribbonStyles)
        {
            switch (ribbonStyles)
            {
                case RibbonStyles.Default:
                    return RibbonItemStyles.Default;
                case RibbonStyles.SmallWithText:
                    return RibbonItemStyles.SmallWithText;
                case RibbonStyles.SmallWithoutText:
                    return RibbonItemStyles.SmallWithoutText;
                case RibbonStyles.Large:
                    return RibbonItemStyles.Large;
                case RibbonStyles.All:
                    return RibbonItemStyles.All;
                default:
                    return RibbonItemStyles.Default;
            }
        }

        /// <summary>
        /// Any RibbonItemStyles value that equals none of the five cases, such as a combination
        /// that matches no case, becomes RibbonStyles.Default. A round trip through both methods
        /// therefore keeps only the five named values.
        /// </summary>
        public static RibbonStyles ConvertToRibbonStyles(RibbonItemStyles ribbonItemStyles)
        {
            switch (ribbonItemStyles)
            {
                case RibbonItemStyles.Default:
                    return RibbonStyles.Default;
                case RibbonItemStyles.SmallWithText:
                    return RibbonStyles.SmallWithText;
                case RibbonItemStyles.SmallWithoutText:
                    return RibbonStyles.SmallWithoutText;
                case RibbonItemStyles.Large:
                    return RibbonStyles.Large;
                case RibbonItemStyles.All:
                    return RibbonStyles.All;
                default:
                    return RibbonStyles.Default;
            }
        }
    }
}
