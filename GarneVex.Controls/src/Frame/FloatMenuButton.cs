/*
 * Builds a floating-menu button with two DPI-scaled icons, one found from Image and one from
 * ImageEnable, with a fallback when the second is missing.
 */
using System.Xml.Serialization;
using GarneVex.CommonTools;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;

namespace GarneVex.Frame
{
    [XmlRoot("Button")]
    public class FloatMenuButton : ElementBase, IElement
    {
        public override IControl CreateItemControl()
        {
            // The scale is read once and applied to both icons so they resize alike.
            var scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            _FloatMenuButton button = new _FloatMenuButton();
            button.itemImage = ImgHelper.GetImageByScale(ICONHelper.FindImage(this.Image) as System.Drawing.Bitmap, scale);

            var image = ICONHelper.FindImage(this.ImageEnable);
            // When ImageEnable finds no icon, the already scaled normal icon is reused for the
            // enabled state.
            if (image != null)
                button.itemEnableImage = ImgHelper.GetImageByScale(image as System.Drawing.Bitmap, scale);
            else
                button.itemEnableImage = button.itemImage;
            
            return button;
        }
    }
}
