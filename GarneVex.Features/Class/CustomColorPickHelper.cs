/*
 * Keeps one shared set of custom colors for DevExpress color pick editors and offers a standard
 * color dialog. SetColorPickCustomColors copies the non-blank colors from an editor's recent-color
 * matrix into a static 10×1 matrix. GetColorPickCustomColors clears another editor's recent colors
 * and refills them from that store. Together they carry colors from one editor to the next.
 * SelectColor reuses one ColorDialog, opened in full mode.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ColorPickEditControl;

namespace GarneVex.Features.Class
{
    internal class CustomColorPickHelper
    {
        public static Matrix ColorPickCustomColors = new Matrix(10, 1);

        private static ColorDialog colorDialog = new ColorDialog();

        private static Color defaultColor = Color.Black;

        public static void GetColorPickCustomColors(ColorPickEdit pick)
        {
            // The field is public and can be set to null; in that case the editor's recent colors
            // are left unchanged.
            if (ColorPickCustomColors == null) return;

            pick.Properties.RecentColors.Clear();
            for (int row = 0; row < ColorPickCustomColors.RowCount; row++)
            {
                for (int col = 0; col < ColorPickCustomColors.ColumnCount; col++)
                {
                    Color color = ColorPickCustomColors[row, col];
                    if (IsBlank(color)) continue;
                    pick.Properties.RecentColors.InsertColor(ColorPickCustomColors[row, col]);
                }
            }
        }

        public static void SetColorPickCustomColors(Matrix pickRecentColor)
        {
            // A new matrix replaces the old one before copying, so colors stored earlier are
            // dropped.
            ColorPickCustomColors = new Matrix(10, 1);
            for (int row = 0; row < pickRecentColor.RowCount; row++)
            {
                for (int col = 0; col < pickRecentColor.ColumnCount; col++)
                {
                    Color color = pickRecentColor[row, col];
                    if (IsBlank(color)) continue;
                    ColorPickCustomColors.InsertColor(pickRecentColor[row, col]);
                }
            }
        }

        public static Color SelectColor(Color initColor = default(Color))
        {
            if (colorDialog == null)
            {
                colorDialog = new ColorDialog();
            }
            colorDialog.AllowFullOpen = true;
            colorDialog.FullOpen = true;
            colorDialog.Color = initColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                return colorDialog.Color;
            }
            // Cancelling the dialog returns Color.Empty rather than initColor.
            return Color.Empty;
        }

        private static bool IsBlank(Color color)
        {
            // A color whose A, R, G and B are all 0, as default(Color) is, counts as an empty slot
            // and is skipped when colors are copied.
            return color.R == 0 && color.A == 0 && color.G == 0 && color.B == 0;
        }
    }
}
