// Program D's vector-to-3D-tiles settings, missing from this folder: the twin of GarneVex.DataProcessingBuilder.ShpTo3DtilesParam,
// with the texture sizes that DataProcessing.ProcessingShpto3DTiles passes on.
using System.Drawing;

namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// Settings for extruding shapes into 3D tiles; the Set* flags pick a fixed height over the named attribute field.
    /// </summary>
    public class ShpTo3DtilesParam
    {
        public string BottomHeightField { get; set; }
        public string ExtrudeHeightField { get; set; }
        public Color FillColor { get; set; }
        /// <summary>
        /// 如果为真，则是封闭的体块
        /// </summary>
        public bool IsCloseBottom { get; set; }
        public bool SetBottomHeight { get; set; } = false;
        public double BottomHeight { get; set; } = 0;
        public bool SetExtrudeHeight { get; set; } = false;
        public double ExtrudeHeight { get; set; } = 0;
        public bool IsUseNormals { get; set; }
        public string TopTextureFilePath { get; set; } = string.Empty;
        public double TopTextureSizeInMeters { get; set; }
        public string BodyTextureFilePath { get; set; } = string.Empty;
        public double BodyTextureSizeInMeters { get; set; }
        public string[] SaveFieldNames { get; set; }
    }
}
