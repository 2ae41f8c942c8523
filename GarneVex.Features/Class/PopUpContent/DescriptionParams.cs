/*
 * Carries width, height, an identifier, a window size name and a feature kind as plain settable
 * properties, with no validation or defaults beyond type defaults.
 */
namespace GarneVex.Features.Class.PopupContent
{
    public class DescriptionParams
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public string Identificatiom { get; set; }
        public string WindowSizeName { get; set; }
        /// <summary>
        /// 点 线 面
        /// </summary>
        public string FeatureKind { get; set; }
    }
}
