/*
 * Holds a path string and an Image side by side, without keeping the two in sync.
 */
using System.Drawing;

namespace GarneVex.Features.UserControl.FeatureStyleControl
{
    public class ArrowImgInfo
    {
        public string ImgPath { get; set; }

        public Image ArrowImg { get; set; }
    }

}
