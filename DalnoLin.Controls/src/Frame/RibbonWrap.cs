/*
 * Translates item size styles both ways between the project's RibbonStyles enum and DevExpress
 * RibbonItemStyles, matching the five members by name. Any value outside those five cases maps to
 * Default. A round trip through both methods therefore keeps the five named styles and turns
 * everything else into Default.
 */
using DevExpress.XtraBars.Ribbon;
using DalnoLin.Core;


namespace DalnoLin.Frame
{
    public class RibbonWrap
    {

        /// <summary>
        /// 转换为Ribbon的风格样式
        /// </summary>
        /// <param name="ribbonStyles"></param>
        /// <returns></returns>
        public static RibbonItemStyles ConvertToRibbonItemStyles(RibbonStyles ribbonStyles)
        {
            switch (ribbonStyles)
            {
                case RibbonStyles.All:
                    return RibbonItemStyles.All;
                case RibbonStyles.Default:
                    return RibbonItemStyles.Default;
                case RibbonStyles.Large:
                    return RibbonItemStyles.Large;
                case RibbonStyles.SmallWithText:
                    return RibbonItemStyles.SmallWithText;
                case RibbonStyles.SmallWithoutText:
                    return RibbonItemStyles.SmallWithoutText;
            }
            // Reached for any RibbonStyles value not listed above. For example, a value cast from
            // an unlisted integer becomes RibbonItemStyles.Default.
            return RibbonItemStyles.Default;
        }

        /// <summary>
        /// Wisdom Ribbon的风格
        /// </summary>
        /// <param name="ribbonItemStyles"></param>
        /// <returns></returns>
        public static RibbonStyles ConvertToRibbonStyles(RibbonItemStyles ribbonItemStyles)
        {
            switch (ribbonItemStyles)
            {
                case RibbonItemStyles.All:
                    return RibbonStyles.All;
                case RibbonItemStyles.Default:
                    return RibbonStyles.Default;
                case RibbonItemStyles.Large:
                    return RibbonStyles.Large;
                case RibbonItemStyles.SmallWithText:
                    return RibbonStyles.SmallWithText;
                case RibbonItemStyles.SmallWithoutText:
                    return RibbonStyles.SmallWithoutText;
            }
            // Same fallback in the other direction: a RibbonItemStyles value that matches none of
            // the five cases becomes RibbonStyles.Default.
            return RibbonStyles.Default;
        }
    }
}
