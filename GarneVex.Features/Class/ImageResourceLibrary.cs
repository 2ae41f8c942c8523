// Missing from the tree: the ground-overlay image library manifest (ImageResourceLibrary.json) and the items the
// image panel shows, written from CtrlGroundoverlayImgPanel.
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace GarneVex.Features.Class
{
    /// <summary>
    /// Root of ImageResourceLibrary.json: the image categories of the ground-overlay library.
    /// </summary>
    public class ImageResourceLibrary
    {
        public List<ImageResourceCategory> categories { get; set; }
    }

    /// <summary>
    /// One category of the library; its images sit in the folder <see cref="folderName"/> under the library folder.
    /// </summary>
    public class ImageResourceCategory
    {
        public int id { get; set; }
        public string folderName { get; set; }
        public string displayName { get; set; }
        public int sortOrder { get; set; }
        public List<ImageResourceItem> images { get; set; }
    }

    /// <summary>
    /// One image of a category: its file inside the category folder and the name shown for it.
    /// </summary>
    public class ImageResourceItem
    {
        public int id { get; set; }
        public string fileName { get; set; }
        public string libraryName { get; set; }
        public int sortOrder { get; set; }
    }

    /// <summary>
    /// An image of the library as a row of the image panel; the thumbnail is read from the file on first use.
    /// </summary>
    public class GroundOverlayImgItem
    {
        private const int IconSize = 96;
        private Image _iconImg;

        public int Id { get; set; }
        public string FileName { get; set; }
        public string LibraryName { get; set; }
        public string FilePath { get; set; }
        public int SortOrder { get; set; }

        /// <summary>
        /// Thumbnail of the image file (null when the file cannot be read). The file is not kept open.
        /// </summary>
        public Image IconImg
        {
            get
            {
                if (_iconImg == null && !string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
                {
                    try
                    {
                        using (var stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (var source = Image.FromStream(stream))
                        {
                            float ratio = System.Math.Min(1f, System.Math.Min((float)IconSize / source.Width, (float)IconSize / source.Height));
                            int w = System.Math.Max(1, (int)(source.Width * ratio));
                            int h = System.Math.Max(1, (int)(source.Height * ratio));
                            _iconImg = new Bitmap(source, w, h);
                        }
                    }
                    catch
                    {
                        _iconImg = null;
                    }
                }
                return _iconImg;
            }
        }
    }
}
