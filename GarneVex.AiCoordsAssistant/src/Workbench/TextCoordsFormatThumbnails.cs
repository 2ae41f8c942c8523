/*
 * Supplies one thumbnail per text coordinate format. The five public methods differ only in the
 * PNG base name and the synthetic drawing they pass to LoadOrSynthetic, which builds a new image
 * on every call.
 */
using System;
using System.Drawing;
using System.IO;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    /// <summary>
    /// 文本挂载格式「预览」：优先使用插件目录下 <c>Workbench/Icons/format-dat.png</c> 等位图，
    /// 缺失或读取失败时退回 <see cref="TextCoordsUiIcons"/> 的合成缩略图。
    /// </summary>
    internal static class TextCoordsFormatThumbnails
    {
        private static string IconsDirectory =>
            Path.Combine(AiCoordsPaths.PluginDirectory, "Workbench", "Icons");

        /// <summary>
        /// 调用方 Dispose 返回位图。
        /// </summary>
        public static Image FormatDat(int size) =>
            LoadOrSynthetic("format-dat", size, () => TextCoordsUiIcons.FormatDat(size));

        /// <inheritdoc cref="FormatDat" />
        public static Image FormatTxt(int size) =>
            LoadOrSynthetic("format-txt", size, () => TextCoordsUiIcons.FormatTxt(size));

        /// <inheritdoc cref="FormatDat" />
        public static Image FormatCsv(int size) =>
            LoadOrSynthetic("format-csv", size, () => TextCoordsUiIcons.FormatCsv(size));

        /// <inheritdoc cref="FormatDat" />
        public static Image FormatXls(int size) =>
            LoadOrSynthetic("format-xls", size, () => TextCoordsUiIcons.FormatXls(size));

        /// <inheritdoc cref="FormatDat" />
        public static Image FormatXlsx(int size) =>
            LoadOrSynthetic("format-xlsx", size, () => TextCoordsUiIcons.FormatXlsx(size));

        private static Image LoadOrSynthetic(string fileBase, int size, Func<Image> synthetic)
        {
            try
            {
                string png = Path.Combine(IconsDirectory, fileBase + ".png");
                if (!File.Exists(png))
                    return synthetic();

                // The image read from the file is disposed at the end of this block, and the
                // returned Bitmap is a separate new object that outlives src.
                using (Image src = Image.FromFile(png))
                {
                    // A size of zero or less, or an exact square match, keeps the native
                    // dimensions. Any other size stretches the image to size × size without
                    // keeping its aspect ratio.
                    if (size <= 0 || (src.Width == size && src.Height == size))
                        return new Bitmap(src);

                    return new Bitmap(src, new Size(size, size));
                }
            }
            catch
            {
                // Read or resize failures, such as an unreadable PNG, also fall back to the
                // synthetic icon.
                return synthetic();
            }
        }
    }
}
