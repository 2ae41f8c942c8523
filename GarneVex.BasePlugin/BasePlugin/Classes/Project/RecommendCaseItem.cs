/*
 * Models one recommended case and its promotion media, and loads the cover image only when it is
 * read. Reading Img resolves CoverImage under the local recommend-case image folder. A name that
 * resolves outside that folder gets the cached image. A missing file is downloaded from the
 * configured remote directory, saved locally and announced through ImgChanged. An existing file is
 * loaded into the cache. Download errors are swallowed, and the cached image is returned; it
 * starts as the default project picture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using GarneVex.BasePlugin.Properties;
using GarneVex.CommonTools;

namespace GarneVex.BasePlugin.Classes.Project
{
    public class Promotion
    {
        public string type { get; set; }
        /// <summary>
        /// Only "video" maps to the video type; "image", null and any unknown value all map to
        /// image.
        /// </summary>
        public EnumPromotionType PromType
        {
            get
            {
                switch (type)
                {
                    case "image":
                        return EnumPromotionType.image;
                    case "video":
                        return EnumPromotionType.video;
                    default:
                        return EnumPromotionType.image;
                }
            }
        }

        public List<string> files { get; set; }
    }

    public class RecommendCaseItem
    {
        public event EventHandler<ImgChangedArgs> ImgChanged;
        public string id { get; set; }
        public string Title { get; set; }
        public Image Img
        {
            get
            {
                // Path.Combine returns CoverImage unchanged when it is rooted, and ".." segments
                // can climb out of the folder; the next check rejects both cases.
                string imgPath= Path.Combine(ConfigPathBase.RecommendCaseConfigImageDirPath, this.CoverImage);
                if (!IsInsideDirectory(ConfigPathBase.RecommendCaseConfigImageDirPath, imgPath))
                {
                    return _img;
                }
                if (!File.Exists(imgPath))
                {
                    try
                    {
                    // The address is plain string concatenation: a cover name "a.png" is appended
                    // directly after the configured directory address.
                    string cloudpath= RecommendCaseHelper.ApiConfig.RecomendCaseConfigDirUrl+this.CoverImage;
                    var img=Image.FromStream(WebRequest.Create(cloudpath).GetResponse().GetResponseStream());
                    string dir=Path.GetDirectoryName(imgPath);
                    // Creating the folder first lets Save succeed the first time, before the local
                    // image folder exists.
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    img.Save(imgPath);
                    img.Dispose();
                    // Tells subscribers that the file now exists locally.
                    ImgChanged?.Invoke(this,new ImgChangedArgs());
                    }
                    catch (Exception)
                    {
                        // Network, decoding and disk errors all end here and leave the cached
                        // image as it was.
                        return _img;
                    }
                }
                else
                {
                    // Each read of an existing file loads it again and replaces the cached image.
                    _img = ImgHelper.FromFile(imgPath);
                }
                return _img; 
            }
        }

        /// <summary>
        /// Turns both paths into absolute paths and compares them as a case-insensitive prefix. The
        /// base path always gets a trailing separator, so "RecommendCaseImage2\x.png" does not
        /// match the base "RecommendCaseImage". An empty or null base means the current directory.
        /// </summary>
        private static bool IsInsideDirectory(string baseDir, string path)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        #region 用于延迟显示缩略图
        private System.Threading.Tasks.Task downTask = null;
        /// <summary>
        /// Callers get this default resource image until a local file has been loaded.
        /// </summary>
        private Image _img = Resources.项目默认图片;
        #endregion

        /// <summary>
        /// A file name relative to both the local image folder and the remote directory address;
        /// Img combines it with each.
        /// </summary>
        public string CoverImage { get; set; }
        public List<string> Producers { get; set; }
        public List<string> ProductUnits { get; set; }
        public Promotion Promotion { get; set; }
        public string Size { get; set; }
        public string TpzUrl { get; set; }
    }

    /// <summary>
    /// Carries no data; raising the event is itself the signal that the cover file was written.
    /// </summary>
    public class ImgChangedArgs : EventArgs
    {
    }
}
