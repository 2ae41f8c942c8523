// Program D's icon entry of the picture-marker style page (missing from the tree): written from its caller,
// CtrlPictureMarkStyleInfo, which lists icon files in a grid by ImgPath and IconImg.
using System.Drawing;
using System.IO;

namespace DalnoLin.Feature.UserControl.Point
{
    /// <summary>
    /// An icon file and its picture.
    /// </summary>
    public class IconInfo
    {
        private Image _iconImg;

        /// <summary>The icon file.</summary>
        public string ImgPath { get; set; }

        /// <summary>The picture of the icon file, read once; null when the file is missing.</summary>
        public Image IconImg
        {
            get
            {
                if (_iconImg == null && !string.IsNullOrEmpty(ImgPath) && File.Exists(ImgPath))
                {
                    // Read through memory so that the file stays free.
                    using (var ms = new MemoryStream(File.ReadAllBytes(ImgPath)))
                    {
                        _iconImg = new Bitmap(Image.FromStream(ms));
                    }
                }
                return _iconImg;
            }
        }
    }
}
