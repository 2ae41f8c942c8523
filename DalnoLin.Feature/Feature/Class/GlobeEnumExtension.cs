/*
 * Converts GeoScene enum values for alignment, altitude mode, line type, trail line type, texture
 * size type and extrude type to and from the Chinese labels shown in the UI, using paired
 * extension methods. Each ToDescription and its matching To... parser share the same literal
 * strings, so a label produced by one parses back to the same member for every listed case.
 * Changing a label in one direction requires the same change in the other. Both directions fall
 * back to a fixed default for anything unlisted instead of throwing.
 */
using GeoScene.Data;

namespace DalnoLin.Feature.Class
{
    public static class GlobeEnumExtension
    {
        #region 贴地、空间、纠正方式

        /// <summary>
        /// EnumAlign枚举 转为字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToDescription(this EnumAlign value)
        {
            // Values outside the nine listed cases, such as a number cast to the enum, reach the
            // default and get "居中", the alCENTER label, so they parse back as alCENTER.
            switch (value)
            {
                case EnumAlign.alLEFTTOP:
                    return "左上";
                case EnumAlign.alRIGHTTOP:
                    return "右上";
                case EnumAlign.alLEFTBOTTOM:
                    return "左下";
                case EnumAlign.alRIGHTBOTTOM:
                    return "右下";
                case EnumAlign.alLEFTCENTER:
                    return "左中";
                case EnumAlign.alRIGHTCENTER:
                    return "右中";
                case EnumAlign.alCENTER:
                    return "居中";
                case EnumAlign.alCENTERTOP:
                    return "中上";
                case EnumAlign.alCENTERBOTTOM:
                    return "中下";
                default:
                    return "居中";
            }
        }

        /// <summary>
        /// 字符串 转为EnumAlign枚举
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public static EnumAlign ToAlignType(this string description)
        {
            // Matching uses exact ordinal string comparison, so a label with extra spaces,
            // different characters or a null reference reaches the default and yields alCENTER,
            // the same fallback as the forward direction.
            switch (description)
            {
                case "左上":
                    return EnumAlign.alLEFTTOP;
                case "右上":
                    return EnumAlign.alRIGHTTOP;
                case "左下":
                    return EnumAlign.alLEFTBOTTOM;
                case "右下":
                    return EnumAlign.alRIGHTBOTTOM;
                case "左中":
                    return EnumAlign.alLEFTCENTER;
                case "右中":
                    return EnumAlign.alRIGHTCENTER;
                case "居中":
                    return EnumAlign.alCENTER;
                case "中上":
                    return EnumAlign.alCENTERTOP;
                case "中下":
                    return EnumAlign.alCENTERBOTTOM;
                default:
                    return EnumAlign.alCENTER;
            }
        }


        /// <summary>
        /// EnumAltitudeMode枚举转为字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToDescription(this EnumAltitudeMode value)
        {
            // Unlisted values get the almabsolute label, so a round trip turns them into
            // almabsolute.
            switch (value)
            {
                case EnumAltitudeMode.almabsolute:
                    return "海拔高度";
                case EnumAltitudeMode.almrelativetoSeaFloor:
                    return "相对地表";
                case EnumAltitudeMode.almclampToSeaFloor:
                    return "紧贴地表";
                case EnumAltitudeMode.almClampToModel:
                    return "依附模型";
                default:
                    return "海拔高度";
            }
        }

        /// <summary>
        /// 字符串转为EnumAltitudeMode枚举
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public static EnumAltitudeMode ToAltitudeMode(this string description)
        {
            // Exact label match only; unknown or null text gives almabsolute, matching the forward
            // default.
            switch (description)
            {
                case "海拔高度":
                    return EnumAltitudeMode.almabsolute;
                case "相对地表":
                    return EnumAltitudeMode.almrelativetoSeaFloor;
                case "紧贴地表":
                    return EnumAltitudeMode.almclampToSeaFloor;
                case "依附模型":
                    return EnumAltitudeMode.almClampToModel;
                default:
                    return EnumAltitudeMode.almabsolute;
            }
        }

        #endregion


        #region 线型

        /// <summary>
        /// 将EnumLineType枚据转换为描述
        /// </summary>
        /// <param name="value">枚举值</param>
        /// <returns>枚据转换</returns>
        public static string ToDescription(this EnumLineType value)
        {
            // Customize is the only case without a fixed dash pattern, and it gets its own label;
            // any unlisted value reads as the solid label.
            switch (value)
            {
                case EnumLineType.solid:
                    return "实线";
                case EnumLineType.dash:
                    return "虚线";
                case EnumLineType.dot:
                    return "点线";
                case EnumLineType.dashdot:
                    return "点划线";
                case EnumLineType.dashdotdot:
                    return "双点划线";
                case EnumLineType.Customize:
                    return "自定义";
                default:
                    return "实线";
            }
        }

        /// <summary>
        /// Inverse of ToDescription(EnumLineType): for example "点划线" returns dashdot, and any
        /// unlisted or null text returns solid.
        /// </summary>
        public static EnumLineType ToLineType(this string description)
        {
            switch (description)
            {
                case "实线":
                    return EnumLineType.solid;
                case "虚线":
                    return EnumLineType.dash;
                case "点线":
                    return EnumLineType.dot;
                case "点划线":
                    return EnumLineType.dashdot;
                case "双点划线":
                    return EnumLineType.dashdotdot;
                case "自定义":
                    return EnumLineType.Customize;
                default:
                    return EnumLineType.solid;
            }
        }

        #endregion

        #region 拖尾线线型

        /// <summary>
        /// Accepts the same labels as ToLineType but returns EnumTracktionLineType; there is no
        /// Customize case here, so "自定义" reaches the default and yields solid.
        /// </summary>
        public static EnumTracktionLineType ToTracktionLineType(this string description)
        {
            switch (description)
            {
                case "实线":
                    return EnumTracktionLineType.solid;
                case "虚线":
                    return EnumTracktionLineType.dash;
                case "点线":
                    return EnumTracktionLineType.dot;
                case "点划线":
                    return EnumTracktionLineType.dashdot;
                case "双点划线":
                    return EnumTracktionLineType.dashdotdot;
                default:
                    return EnumTracktionLineType.solid;
            }
        }

        #endregion

        #region 动画纹理类型

        /// <summary>
        /// 将EnumTexSizeType枚据转换为描述
        /// </summary>
        /// <param name="texSizeType">枚举值</param>
        /// <returns>枚据转换</returns>
        public static string ToDescription(this EnumTexSizeType texSizeType)
        {
            // The label names the numeric input each mode takes: auto is shown as a repeat count
            // and manual as a texture length in metres; unlisted values get manual's label.
            switch (texSizeType)
            {
                case EnumTexSizeType.auto:
                    return "重复次数(次)";
                case EnumTexSizeType.manual:
                    return "纹理长度(米)";
                default:
                    return "纹理长度(米)";
            }
        }

        /// <summary>
        /// Exact label match; unknown or null text yields manual, so both directions share manual
        /// as the fallback.
        /// </summary>
        public static EnumTexSizeType ToTexSizeType(this string value)
        {
            switch (value)
            {
                case "纹理长度(米)":
                    return EnumTexSizeType.manual;
                case "重复次数(次)":
                    return EnumTexSizeType.auto;
                default:
                    return EnumTexSizeType.manual;
            }
        }

        #endregion

        #region 线面拉升方式

        /// <summary>
        /// 将EnumExtrudeType枚据转换为描述
        /// </summary>
        /// <param name="extrudeType">枚举值</param>
        /// <returns>枚据转换</returns>
        public static string ToDescription(this EnumExtrudeType extrudeType)
        {
            // NONE is described by a single space rather than a word, and unlisted values read as
            // the LengthHeight label.
            switch (extrudeType)
            {
                case EnumExtrudeType.NONE:
                    return " ";
                case EnumExtrudeType.LengthHeight:
                    return "拉伸多少米";
                case EnumExtrudeType.FixedHeight:
                    return "拉伸到固定高度";
                case EnumExtrudeType.ToGround:
                    return "拉伸到地表";
                default:
                    return "拉伸多少米";
            }
        }

        public static EnumExtrudeType ToExtrudeType(this string value)
        {
            // Only a string of exactly one space maps to NONE; any other unmatched text, including
            // other whitespace, yields LengthHeight.
            switch (value)
            {
                case " ":
                    return EnumExtrudeType.NONE;
                case "拉伸多少米":
                    return EnumExtrudeType.LengthHeight;
                case "拉伸到固定高度":
                    return EnumExtrudeType.FixedHeight;
                case "拉伸到地表":
                    return EnumExtrudeType.ToGround;
                default:
                    return EnumExtrudeType.LengthHeight;
            }
        }
        #endregion
    }
}
