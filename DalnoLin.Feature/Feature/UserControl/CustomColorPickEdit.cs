/*
 * Extends the color picker so the editor shows only a painted swatch instead of text, and shares
 * picked colors through Utility. Before each popup it loads the shared colors into this editor,
 * and after the color dialog closes it stores the editor's recent colors back, so several pickers
 * stay in step.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.UserControl
{
    public class CustomColorPickEdit : DevExpress.XtraEditors.ColorPickEdit
    {
        public CustomColorPickEdit()
            : base()
        {
            this.BeforePopup += CustomColorPickEdit_BeforePopup;
            this.Closed += CustomColorPickEdit_Closed;
            this.ColorPickDialogClosed += CustomColorPickEdit_ColorPickDialogClosed;
            this.Paint += CustomColorPickEdit_Paint;
            this.CustomDisplayText += CustomColorPickEdit_CustomDisplayText;

        }

        /// <summary>
        /// Blanking the text leaves the swatch painted in the Paint handler as the only content.
        /// </summary>
        private void CustomColorPickEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = string.Empty;
        }

        private void CustomColorPickEdit_ColorPickDialogClosed(object sender, ColorPickDialogClosedEventArgs e)
        {
            // Stored after the dialog closes, so a picker that opens later loads these colors in
            // its own BeforePopup handler.
            Utility.SetColorPickCustomColors(this.Properties.RecentColors);
        }
        private void CustomColorPickEdit_Paint(object sender, PaintEventArgs e)
        {
            ColorPickEdit colorEdit = sender as ColorPickEdit;
            // Example with a content rect of (0,0,50,20): the border is drawn at (1,1,48,18),
            // which covers x 1..49 and y 1..19.
            e.Graphics.DrawRectangle(Pens.Black, (colorEdit as BaseEdit).GetViewInfo().ContentRect.X + 1, (colorEdit as BaseEdit).GetViewInfo().ContentRect.Y + 1, (colorEdit as BaseEdit).GetViewInfo().ContentRect.Width - 2, (colorEdit as BaseEdit).GetViewInfo().ContentRect.Height - 2);
            var rect = new System.Drawing.Rectangle((colorEdit as BaseEdit).GetViewInfo().ContentRect.X + 1, (colorEdit as BaseEdit).GetViewInfo().ContentRect.Y + 1, (colorEdit as BaseEdit).GetViewInfo().ContentRect.Width - 2, (colorEdit as BaseEdit).GetViewInfo().ContentRect.Height - 2);
            // Continuing the example, the fill becomes (2,2,47,17), covering x 2..48 and y 2..18,
            // so the border's right and bottom lines at x 49 and y 19 stay visible.
            rect = new System.Drawing.Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 1, rect.Height - 1);
            // A new brush is made for each paint in the current color and disposed right after
            // filling.
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(colorEdit.Color))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }
        private void CustomColorPickEdit_Closed(object sender, ClosedEventArgs e)
        {

        }

        private void CustomColorPickEdit_BeforePopup(object sender, EventArgs e)
        {
            Utility.GetColorPickCustomColors(sender as ColorPickEdit);
        }

    }
}
