/*
 * Converts in both directions between the enum values for extrusion, label alignment, altitude
 * mode and feature type and the Chinese display labels that stand for them. Each ToDescription
 * overload shares its label set with one parser, so a label it produces reads back as the value it
 * came from. Each parser falls back to a fixed default for any string outside its set. EnumAlign
 * numbers the nine anchor positions row by row.
 */
using System;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;

namespace GarneVex.Features.Class
{
    public static class GlobeEnumExtension
    {
        /// <summary>
        /// Only MeanSeaLevel gets its own label; Foot and any other value fall to the shared
        /// default label, which ToExtrudeType reads back as Foot.
        /// </summary>
        public static string ToDescription(this ExtrusionHeightReference extrudeType)
        {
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
        /// Unmatched text returns Foot, and so does null, because a string switch sends null to the
        /// default branch; a label spelled slightly differently therefore becomes Foot instead of
        /// failing.
        /// </summary>
        public static ExtrusionHeightReference ToExtrudeType(this string value)
        {
            switch (value)
            {
                case "拉伸多少米":
                    return ExtrusionHeightReference.Foot;
                case "拉伸到固定高度":
                    return ExtrusionHeightReference.MeanSeaLevel;
                default:
                    return ExtrusionHeightReference.Foot;
            }
        }

        /// <summary>
        /// This method has no this modifier, so it is called as GlobeEnumExtension.ToDescription(v,
        /// h). The vertical origin picks the row and the horizontal origin the column; for example,
        /// Top with Left gives 左上.
        /// </summary>
        public static string ToDescription(VerticalOrigin v, HorizontalOrigin h)
        {
            if (v == VerticalOrigin.Bottom)
            {
                if (h == HorizontalOrigin.Right)
                    return "右下";
                else if (h == HorizontalOrigin.Left)
                    return "左下";
                else if (h == HorizontalOrigin.Center)
                    return "中下";
            }
            else if (v == VerticalOrigin.Center)
            {
                if (h == HorizontalOrigin.Right)
                    return "右中";
                else if (h == HorizontalOrigin.Left)
                    return "左中";
                else if (h == HorizontalOrigin.Center)
                    return "居中";
            }
            else if (v == VerticalOrigin.Top)
            {
                if (h == HorizontalOrigin.Right)
                    return "右上";
                else if (h == HorizontalOrigin.Left)
                    return "左上";
                else if (h == HorizontalOrigin.Center)
                    return "中上";
            }
            // Any pair outside the nine handled combinations ends up here, so it gets the same
            // centered label as Center with Center.
            return "居中";
        }
        /// <summary>
        /// Reverses the two-argument ToDescription over the same nine labels and returns the tuple
        /// in (vertical, horizontal) order. Unknown or null text gives Center, Center, which
        /// matches that method's fallback.
        /// </summary>
        public static Tuple<VerticalOrigin, HorizontalOrigin> ToAlignType(string description)
        {
            switch (description)
            {
                case "左上":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Top, HorizontalOrigin.Left);
                case "右上":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Top, HorizontalOrigin.Right);
                case "左下":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Bottom, HorizontalOrigin.Left);
                case "右下":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Bottom, HorizontalOrigin.Right);
                case "左中":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Left);
                case "右中":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Right);
                case "居中":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Center);
                case "中上":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Top, HorizontalOrigin.Center);
                case "中下":
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Bottom, HorizontalOrigin.Center);
                default:
                    return new Tuple<VerticalOrigin, HorizontalOrigin>(VerticalOrigin.Center, HorizontalOrigin.Center);
            }
        }

        /// <summary>
        /// None and any unrecognized value share the sea-level label, so ToAltitudeMode maps both
        /// of them back to None.
        /// </summary>
        public static string ToDescription(this HeightReference value)
        {
            switch (value)
            {
                case HeightReference.None:
                    return "海拔高度";
                case HeightReference.RelativeToGround:
                    return "相对地表";
                case HeightReference.ClampToGround:
                    return "紧贴地表";
                case HeightReference.ClampTo3DTile:
                    return "依附模型";
                default:
                    return "海拔高度";
            }
        }

        /// <summary>
        /// Each of the four labels maps to exactly one mode, and everything else, null included,
        /// becomes None.
        /// </summary>
        public static HeightReference ToAltitudeMode(this string description)
        {
            switch (description)
            {
                case "海拔高度":
                    return HeightReference.None;
                case "相对地表":
                    return HeightReference.RelativeToGround;
                case "紧贴地表":
                    return HeightReference.ClampToGround;
                case "依附模型":
                    return HeightReference.ClampTo3DTile;
                default:
                    return HeightReference.None;
            }
        }

        /// <summary>
        /// Seven labels map to feature types, and StretchPolygon and StretchLine each have their
        /// own label.
        /// </summary>
        public static TxFeatureType ToTxFeatureType(this string description)
        {
            switch (description)
            {
                case "点":
                    return TxFeatureType.Point;
                case "线":
                    return TxFeatureType.Line;
                case "动态线":
                    return TxFeatureType.DyLine;
                case "面":
                    return TxFeatureType.Polygon;
                case "体":
                    return TxFeatureType.StretchPolygon;
                case "标签":
                    return TxFeatureType.Label;
                case "立面":
                    return TxFeatureType.StretchLine;
                default:
                    break;
            }
            // Unmatched or null text returns default(TxFeatureType), which is the enum's zero
            // value, whichever member that is.
            return default(TxFeatureType);
        }
    }

    /// <summary>
    /// The nine anchor positions are numbered as row * 3 + column, with rows running top to bottom
    /// and columns left to right; for example, MiddleRight is 1 * 3 + 2 = 5.
    /// </summary>
    public enum EnumAlign
    {
        TopLeft = 0,
        TopCenter = 1,
        TopRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        BottomLeft = 6,
        BottomCenter = 7,
        BottomRight = 8,
    }
}
