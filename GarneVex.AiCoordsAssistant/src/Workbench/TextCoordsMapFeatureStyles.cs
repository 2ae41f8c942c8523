/*
 * Creates the mark, polyline and polygon styles for features the text-coordinate plugin adds to
 * the map. All three clamp to terrain, the two line-based styles use width 4, and the mark uses
 * the configured default icon when that icon loads.
 */
using System.Drawing;
using System.IO;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureStyle;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    /// <summary>
    /// 文本坐标插件向地图要素层添加要素时统一使用的要素样式（点要素使用「默认要素图标」）。
    /// </summary>
    internal static class TextCoordsMapFeatureStyles
    {
        /// <summary>
        /// Returns null when the configured path is empty, the file is absent or loading throws;
        /// each call creates a new Bitmap.
        /// </summary>
        internal static Bitmap? TryLoadDefaultMarkBitmap()
        {
            try
            {
                string path = ConfigPath.CurrentResourceDefaultIconPath;
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    return null;
                return new Bitmap(path);
            }
            catch
            {
                return null;
            }
        }

        internal static TxMarkStyle CreateMarkStyle()
        {
            var bmp = TryLoadDefaultMarkBitmap();
            var style = new TxMarkStyle();
            // Without a loaded icon the billboard keeps whatever image TxMarkStyle starts with.
            if (bmp != null)
                style.BillboardSymbol.Image = bmp;
            style.HeightReference = DalnoLin.Data.HeightReference.ClampToTerrain;
            return style;
        }

        internal static TxPolyLineStyle CreatePolylineStyle()
        {
            var ps = new TxPolyLineStyle();
            ps.LineSymbol.Width = 4;
            ps.HeightReference = DalnoLin.Data.HeightReference.ClampToTerrain;
            return ps;
        }

        internal static TxPolygonStyle CreatePolygonStyle()
        {
            var pg = new TxPolygonStyle();
            pg.PolygonSymbol.OutLineSymbol.Width = 4;
            pg.HeightReference = DalnoLin.Data.HeightReference.ClampToTerrain;
            return pg;
        }
    }
}
