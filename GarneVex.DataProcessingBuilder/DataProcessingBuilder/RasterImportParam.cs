/*
 * Carries the settings for one raster import: the import type, a level range that defaults to 1
 * through 18, two threshold values, a value filter that is off by default with a colour defaulting
 * to white, the coordinate information, and flags plus a numeric value for the image's own
 * coordinates, polygon clipping and terrain filtering.
 */
using System.Drawing;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.DataProcessingBuilder
{
    public class RasterImportParam
    {

        public Enum_ImportType ImportType { get; set; }

        public int MinLevel { get; set; } = 1;

        public int MaxLevel { get; set; } = 18;

        public int ThresholdValue { get; set; }

        public int ThresholdNoValue { get; set; }

        public bool IsUseValueFilter { get; set; } = false;

        public Color RGBValue { get; set; } = Color.White;

        public CoordinateInfo CoordInfo { get; set; }

        /// <summary>
        /// 是否使用图片自带坐标
        /// </summary>
        public bool IsUseCoordInfo { get; set; } = false;

        /// <summary>
        /// 是否使用矢量裁剪
        /// </summary>
        public bool IsUesPolygonFliter { get; set; } = false;

        /// <summary>
        /// 是否对金字塔进行地形过滤
        /// </summary>
        public double TerrainFliterValue { get; set; } = 0.0;
    }
}
