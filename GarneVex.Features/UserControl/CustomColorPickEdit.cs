// Missing from program G's feature plug-in: its colour editor, written from the style pages that use it.
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GarneVex.Features.Class;

namespace GarneVex.Features.UserControl
{
    /// <summary>
    /// Colour editor of the style pages: shows the colour swatch only (no text), and every picker of the plug-in
    /// offers the same recent colours (kept by <see cref="CustomColorPickHelper"/>).
    /// </summary>
    public class CustomColorPickEdit : ColorPickEdit
    {
        public CustomColorPickEdit()
        {
            QueryPopUp += CustomColorPickEdit_QueryPopUp;
            ColorPickDialogClosed += CustomColorPickEdit_ColorPickDialogClosed;
            CustomDisplayText += CustomColorPickEdit_CustomDisplayText;
        }

        private void CustomColorPickEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The shared recent colours are loaded before each dialog, so a colour chosen in another picker is offered.
            CustomColorPickHelper.GetColorPickCustomColors(this);
        }

        private void CustomColorPickEdit_ColorPickDialogClosed(object sender, ColorPickDialogClosedEventArgs e)
        {
            CustomColorPickHelper.SetColorPickCustomColors(Properties.RecentColors);
        }

        private void CustomColorPickEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = string.Empty;
        }
    }
}
