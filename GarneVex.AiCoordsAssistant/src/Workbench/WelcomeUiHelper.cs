using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    /// <summary>Pictures of the welcome step.</summary>
    internal static class WelcomeUiHelper
    {
        /// <summary>A blue disc with the step number in white, size×size; the caller owns it.</summary>
        public static Image CreateStepNumberBadge(int number, int size)
        {
            size = size > 0 ? size : 20;
            var bmp = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bmp))
            using (var brush = new SolidBrush(Color.FromArgb(24, 144, 255)))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                g.FillEllipse(brush, 0, 0, size - 1, size - 1);
                TextCoordsUiIcons.DrawCentredText(g, number.ToString(), size, Color.White, FontStyle.Bold, 0.6f);
            }

            return bmp;
        }
    }
}
