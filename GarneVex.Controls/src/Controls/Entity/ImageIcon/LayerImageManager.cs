/*
 * Caches the icon library's NodeImage pictures, scaled to the screen DPI, in a static dictionary
 * keyed by image name. The static constructor fills the cache once, before either accessor runs,
 * so later library changes are not seen. GetBitmap returns null for unknown keys.
 */
using System.Collections.Generic;
using GarneVex.CommonTools;
using System.Drawing;
using GarneVex.Core;

namespace GarneVex.Controls.Entity.ImageIcon
{
    public class LayerImageManager
    {
        static string layerImageDirPath;
        static string vectorLayerImageDirPath;
        static Dictionary<string, Bitmap> dic;

        static LayerImageManager()
        {
            layerImageDirPath = ConfigPath.ConifgLayerImageDirPath;
            vectorLayerImageDirPath = ConfigPath.ConifgVectorLayerImageDirPath;
            dic = new Dictionary<string, Bitmap>();
            // 工程树节点图片用到的图片存储在图标库（新版统一从 Icon.db 读取）
            LoadNodeImage();
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made by callers also affect
        /// GetBitmap.
        /// </summary>
        public static Dictionary<string, Bitmap> GetBitmapDic()
        {
            return dic;
        }

        public static Bitmap GetBitmap(string imageKey)
        {
            if (dic.ContainsKey(imageKey))
            {
                return dic[imageKey];
            }
            else
                return null;
        }


        /// <summary>
        /// The scale is read once for all images. A repeated ImageName makes Dictionary.Add throw;
        /// inside the static constructor this becomes a TypeInitializationException on every use of
        /// the class.
        /// </summary>
        static void LoadNodeImage()
        {
            var scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();

            var list = ICONHelper.FindByModule("NodeImage");
            foreach (var item in list)
            {
                Bitmap im = ImgHelper.GetImageByScale(item.Img as Bitmap, scale);
                dic.Add(item.ImageName, im);
            }
        }
    }
}
