/*
 * Static cache of node images, filled once by the static constructor, on first use of the class,
 * from every ICON of module "NodeImage", keyed by image name. GetBitmap returns null for an
 * unknown key, and GetBitmapDic returns the dictionary itself, not a copy.
 */
using System.Collections.Generic;
using System.Drawing;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.Controls.Entity.ImageIcon
{
    public class LayerImageManager
    {
        private static string layerImageDirPath = ConfigPath.ConifgLayerImageDirPath;
        private static string vectorLayerImageDirPath = ConfigPath.ConifgVectorLayerImageDirPath;

        private static Dictionary<string, Bitmap> dic = new Dictionary<string, Bitmap>();

        static LayerImageManager()
        {
            LoadNodeImage();
        }

        /// <summary>
        /// Read from the main form's globe control on each access, so the main form must exist by
        /// then.
        /// </summary>
        public static Image GlobeLogo
        {
            get
            {
                return GarneVex.Instance.MainForm.GlobeControl.GlobeLogo;
            }
        }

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
            return null;
        }

        private static void LoadNodeImage()
        {
            List<ICON> iCONS = ICONHelper.FindByModule("NodeImage");
            foreach (var item in iCONS)
            {
                // A duplicate image name makes Add throw inside the static constructor, which
                // surfaces as a TypeInitializationException; an Img that is not a Bitmap is stored
                // as null.
                dic.Add(item.ImageName, item.Img as Bitmap);
            }
        }

    }
}
