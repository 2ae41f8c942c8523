/*
 * Holds conversion options and has no behavior of its own: field names for bottom and extrude
 * heights, fixed heights that each come with a flag (flags default to false, heights to 0), a fill
 * color, texture paths that default to empty strings, and field names to keep.
 */
using System.Drawing;

namespace GarneVex.DataProcessingBuilder
{
    public class ShpTo3DtilesParam
    {
        public string BottomHeightField { get; set; }
        public string ExtrudeHeightField { get; set; }
        public Color FillColor { get; set; }
        /// <summary>
        /// 如果为真，则是封闭的体块，否则是ánbiǎn 
        /// </summary>
        public bool IsCloseBottom { get; set; }
        public bool SetBottomHeight { get; set; } = false;
        public double BottomHeight { get; set; } = 0;
        public bool SetExtrudeHeight { get; set; } = false;
        public double ExtrudeHeight { get; set; } = 0;
        public bool IsUseNormals { get; set; }
        public string TopTextureFilePath { get; set; } = string.Empty;
        public string BodyTextureFilePath { get; set; }= string.Empty;
        public string[] SaveFieldNames { get; set; }
    }
}
