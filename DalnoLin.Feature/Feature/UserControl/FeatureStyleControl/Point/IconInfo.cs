// Program D's icon entry of the icon picker (missing from the tree): program G's twin GarneVex.Features.UserControl.FeatureStyleControl.Point.IconInfo.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;


namespace DalnoLin.Feature.UserControl.FeatureStyleControl.Point
{
    /// <summary>
    /// 图标信息
    /// </summary>
    public class IconInfo
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 图标地址
        /// </summary>
        public string IconPath { get; set; }
        /// <summary>
        /// 能否删除
        /// </summary>
        public bool CanDelete { get; set; }

        /// <summary>
        /// 是否是添加
        /// </summary>
        public bool isAdd { get; set; }=false;
        private System.Drawing.Image _iconImg;
        public System.Drawing.Image IconImg
        {
            get
            {
               
                // The picture loads once on first read; a missing or empty path leaves it null,
                // and it retries on the next read.
                if (_iconImg == null)
                {
                    if (!string.IsNullOrEmpty(IconPath)&& System.IO.File.Exists(IconPath))
                    {
                        // The whole file is read into memory first, so no file handle stays open
                        // on IconPath while the image lives.
                        var imgBytes=System.IO.File.ReadAllBytes(IconPath);
                        if (IconPath.EndsWith(".gif", StringComparison.OrdinalIgnoreCase))
                        {
                            using (var ms = new System.IO.MemoryStream(imgBytes))
                            {
                                using (var imgSource = System.Drawing.Image.FromStream(ms, false, false))
                                {
                                    _iconImg = ExtractFirstFrame(imgSource);
                                }
                            }
                        }
                        else
                        {
                            // The stream is not disposed here; it lives as long as the image.
                            var ms = new System.IO.MemoryStream(imgBytes);
                            {
                                // Only the first frame is kept; GDI+ may still read from the
                                // stream, so this image relies on that stream remaining usable.
                                _iconImg = System.Drawing.Image.FromStream(ms);
                            }
                        }
                    }
                }
                return _iconImg;
            }
            set
            {
                // Setting a picture skips loading from IconPath until it is set back to null.
                _iconImg = value;
            }
        }
        private static System.Drawing.Bitmap ExtractFirstFrame(Image gifImage)
        {
            // 提取第一帧
            FrameDimension frameDimension = new FrameDimension(gifImage.FrameDimensionsList[0]);
            // SelectActiveFrame changes the source image, so the frame is copied into a new Bitmap
            // before the source is disposed.
            gifImage.SelectActiveFrame(frameDimension, 0);
            // The copy has the GIF's size, e.g. a 32x32 GIF gives a 32x32 bitmap holding frame 0
            // only.
            Bitmap firstFrame = new Bitmap(gifImage.Width, gifImage.Height);
            using (Graphics g = Graphics.FromImage(firstFrame))
            {
                g.DrawImage(gifImage, new Rectangle(0, 0, gifImage.Width, gifImage.Height));
            }
            return firstFrame;
        }
    }
}
