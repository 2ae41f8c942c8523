/*
 * Converts between enum values used by the scene and the Chinese display strings shown for them:
 * extrusion height references, label vertical and horizontal origins, height references and
 * feature types. Each pair of methods is a lookup table. Passing a value's description back to the
 * matching method returns the same value, and unrecognized input falls to a fixed default instead
 * of throwing. The Oppositely pair uses mirrored wording, in which an anchor's description names
 * the opposite point. ToDescription and ToAlignType name the anchor point itself.
 */
using System;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;

namespace GarneVex.Core.Classes
{
    /// <summary>
    /// 控件中专有的枚举的特有方法
    /// </summary>
    public static class GlobeEnumExtension
    {

        /// <summary>
        /// 获取拉伸类型描述
        /// </summary>
        /// <param name="extrudeType"></param>
        /// <returns></returns>
        public static string ToDescription(this ExtrusionHeightReference extrudeType)
        {
            // MeanSeaLevel is the only value with its own text. Foot and every other value share
            // the extrude-by-meters text, which ToExtrudeType maps back to Foot.
            switch (extrudeType)
            {
                case ExtrusionHeightReference.MeanSeaLevel:
                    return "拉伸到固定高度";
                case ExtrusionHeightReference.Foot:
                default:
                    return "拉伸多少米";
            }
        }

        /// <summary>
        /// 转换拉伸类型描述
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ExtrusionHeightReference ToExtrudeType(this string value)
        {
            // The default label sits with the Foot case, so null, empty and any unmatched string
            // all give Foot. Only the exact fixed-height text gives MeanSeaLevel.
            switch (value)
            {
                default:
                case "拉伸多少米":  
                    return ExtrusionHeightReference.Foot;
                case "拉伸到固定高度":
                    return ExtrusionHeightReference.MeanSeaLevel;
            }
        }



        /// <summary>
        /// 根据控件单独 垂直、水品对齐属性值不一致（反义），获取反义的描述
        /// </summary>
        /// <param name="v"></param>
        /// <param name="h"></param>
        /// <returns></returns>
        public static string ToDescriptionOppositely(VerticalOrigin? v, HorizontalOrigin? h)
        {
            // Each description names the point opposite the anchor on both axes. Top with Left
            // gives the bottom-right text and Bottom with Right gives top-left, while a Center
            // axis stays as middle.
            if (v == VerticalOrigin.Top && h == HorizontalOrigin.Left)
                return "右下";
            if (v == VerticalOrigin.Top && h == HorizontalOrigin.Right)
                return "左下";
            if (v == VerticalOrigin.Top && h == HorizontalOrigin.Center)
                return "中下";

            if (v == VerticalOrigin.Center && h == HorizontalOrigin.Left)
                return "右中";
            if (v == VerticalOrigin.Center && h == HorizontalOrigin.Right)
                return "左中";
            if (v == VerticalOrigin.Center && h == HorizontalOrigin.Center)
                return "居中";

            if (v == VerticalOrigin.Bottom && h == HorizontalOrigin.Left)
                return "右上";
            if (v == VerticalOrigin.Bottom && h == HorizontalOrigin.Right)
                return "左上";
            if (v == VerticalOrigin.Bottom && h == HorizontalOrigin.Center)
                return "中上";

            // There is no HasValue check here, so a null argument fails every comparison above and
            // reaches this line, getting the centered text.
            return "居中";
        }


        /// <summary>
        /// 反义：根据对齐类型描述获取Vertical、Horizontal对齐属性值
        /// </summary>
        /// <param name="description">对齐类型描述</param>
        /// <returns></returns>
        public static Tuple<VerticalOrigin, HorizontalOrigin> ToAlignTypeOppositely(string description)
        {
             // Inverse of ToDescriptionOppositely for all nine strings. For example, the
             // bottom-right text returns (Top, Left), the pair it was made from.
             switch (description)
            {
                case "左上":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Bottom, HorizontalOrigin.Right);
                case "右上":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Bottom, HorizontalOrigin.Left);
                case "左下":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Top, HorizontalOrigin.Right);
                case "右下":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Top, HorizontalOrigin.Left);
                case "左中":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Right);
                case "右中":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Left);
                case "居中":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Center);
                case "中上":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Bottom, HorizontalOrigin.Center);
                case "中下":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Top, HorizontalOrigin.Center);
            }

            // Null or unknown descriptions give (Center, Center).
            return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Center);
        }



        /// <summary>
        /// 根据标签对齐方式获取 显示描述信息
        /// </summary>
        /// <param name="v">标签垂直对齐方式</param>
        /// <param name="h">标签水平对齐方式</param>
        /// <returns></returns>
        public static string ToDescription(VerticalOrigin? v, HorizontalOrigin? h)
        {
            // A missing axis yields null here instead of a default string, so an unset alignment
            // produces no text.
            if (!v.HasValue || !h.HasValue)   //如果 空值：直接 返回 null
                return null;

            // Descriptions here name the anchor point directly: Top with Left gives top-left, and
            // Bottom with Center gives middle-bottom.
            if (v == VerticalOrigin.Top && h == HorizontalOrigin.Left)
                return "左上";
            if (v == VerticalOrigin.Top && h == HorizontalOrigin.Right)
                return "右上";
            if (v == VerticalOrigin.Top && h == HorizontalOrigin.Center)
                return "中上";

            if (v == VerticalOrigin.Center && h == HorizontalOrigin.Left)
                return "左中";
            if (v == VerticalOrigin.Center && h == HorizontalOrigin.Right)
                return "右中";
            if (v == VerticalOrigin.Center && h == HorizontalOrigin.Center)
                return "居中";

            if (v == VerticalOrigin.Bottom && h == HorizontalOrigin.Left)
                return "左下";
            if (v == VerticalOrigin.Bottom && h == HorizontalOrigin.Right)
                return "右下";
            if (v == VerticalOrigin.Bottom && h == HorizontalOrigin.Center)
                return "中下";

            // Reached only when v or h holds a value other than the three members checked above on
            // each axis. Such input gets the middle-bottom text, while ToAlignType falls back to
            // (Center, Center).
            return "中下";
        }



        /// <summary>
        /// 根据 标签对齐方式获取 垂直、水平对齐类型
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public static Tuple<VerticalOrigin, HorizontalOrigin> ToAlignType(string description)
        {
            // Inverse of ToDescription for the nine strings, using exact string matches. For
            // example, the top-left text gives (Top, Left).
            switch (description)
            {
                case "右下":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Bottom, HorizontalOrigin.Right);
                case "左下":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Bottom, HorizontalOrigin.Left);
                case "右上":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Top, HorizontalOrigin.Right);
                case "左上":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Top, HorizontalOrigin.Left);
                case "右中":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Right);
                case "左中":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Left);
                case "居中":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Center);
                case "中下":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Bottom, HorizontalOrigin.Center);
                case "中上":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Top, HorizontalOrigin.Center);
            }

            // Null or unmatched text gives (Center, Center).
            return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Center);
        }


        /// <summary>
        /// 结合 可空的  地表类型 端点数 获取地表类型描述。
        /// </summary>
        /// <param name="value">地表类型</param>
        /// <returns></returns>
        public static string ToDescription(this HeightReference? value)
        {
            // Null maps to null instead of a default text; any value defers to the non-nullable
            // overload below.
            if (value == null)
                return null;
            return value.Value.ToDescription();
        }

        /// <summary>
        /// 获取地表类型描述。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToDescription(this HeightReference value)
        {
            // None and any unlisted value both give the sea-level altitude text. None therefore
            // round-trips through ToAltitudeMode, while unlisted values come back as None.
            switch (value)
            {
                case HeightReference.None:
                    return "海拔高度";
                case HeightReference.RelativeToGround:
                    return "相对地表";
                case HeightReference.ClampToGround:
                    return "紧贴地表";
                case HeightReference.RelativeTo3DTile:
                    return "依附模型";
                default:
                    return "海拔高度";
            }
        }

        /// <summary>
        /// 转换地表类型描述。
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public static HeightReference ToAltitudeMode(this string description)
        {
            // Only exact matches are recognized; null, empty or other strings give
            // HeightReference.None.
            switch (description)
            {
                case "海拔高度":
                    return HeightReference.None;
                case "相对地表":
                    return HeightReference.RelativeToGround;
                case "紧贴地表":
                    return HeightReference.ClampToGround;
                case "依附模型":
                    return HeightReference.RelativeTo3DTile;
                default:
                    return HeightReference.None;
            }
        }


        /// <summary>
        /// 字段类型：标签 转字段类型枚举
        /// </summary>
        /// <returns></returns>
        public static TxFeatureType ToTxFeatureType(this string description)
        {
            // Each of the seven recognized texts maps to one member: the facade text gives
            // StretchLine and the solid text gives StretchPolygon. Anything else, including null,
            // gives TxFeatureType.None.
            switch (description)
            {
                case "标签":
                    return TxFeatureType.Label;
                case "立面":
                    return TxFeatureType.StretchLine;
                case "点":
                    return TxFeatureType.Point;
                case "体":
                    return TxFeatureType.StretchPolygon;
                case "线":
                    return TxFeatureType.Line;
                case "动态线":
                    return TxFeatureType.DyLine;
                case "面":
                    return TxFeatureType.Polygon;
                default:
                    return TxFeatureType.None;
            }
        }
    }
}
