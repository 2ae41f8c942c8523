/*
 * Builds a context-menu button control whose icon is looked up by the element's Image value and
 * resized by the screen's DPI scale.
 */
using System.Xml.Serialization;
using GarneVex.CommonTools;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;

namespace GarneVex.Frame
{
    [XmlRoot("Button")]
    public class ContextMenuButton : ElementBase, IElement
    {
        public override IControl CreateItemControl()
        {
            var scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            _ContextMenuButton button = new _ContextMenuButton();
            // The as cast yields null when the found image is not a Bitmap.
            button.itemImage = ImgHelper.GetImageByScale(ICONHelper.FindImage(this.Image) as System.Drawing.Bitmap, scale);
            return button;
        }
    }
}
