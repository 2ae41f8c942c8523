/*
 * Builds ground-clamped text labels. createFeature places a GSOGeoGroundOverlay around a point and
 * points it at a PNG that createImage renders from three slice images plus the label text. The
 * rendering parameters are stored on the feature as five user-define strings in a fixed order:
 * colour ARGB, alpha, font name, font size and base map name. updateImage reads them back by index
 * and re-renders into a new file. Each successful render writes a new PNG named by tick count and
 * returns its path; a failed render returns null.
 */
using GeoScene.Data;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GarneVex.CommonTools;
using DalnoLin.Core;

namespace DalnoLin.Feature.Class
{
    public class GroundOverlayHelper
    {
        public static GSOFeature createFeature(GSOPoint3d point3D, string name = "新建贴地标注")
        {
            // Half-extents in the point's coordinate units, so the overlay spans 0.0004 by 0.0002;
            // a point at (120, 30) gets bounds 119.9998 to 120.0002 by 29.9999 to 30.0001.
            double x_len = 0.0002;
            double y_len = 0.0001;
            int color = Color.White.ToArgb();
            int alpha = 255;
            string fontName = "黑体";
            int fontSize = 11;
            string baseMapName = "组1";

            GSOGeoGroundOverlay groundOverlay = new GSOGeoGroundOverlay();
            groundOverlay.Bounds = new GSORect2d(point3D.X - x_len, point3D.Y - y_len, point3D.X + x_len, point3D.Y + y_len);
            groundOverlay.AltitudeMode = EnumAltitudeMode.almclampToSeaFloor;
            groundOverlay.FileName = createImage(name, baseMapName, alpha, color, fontName, fontSize);

            GSOFeature feat = new GSOFeature();
            feat.Name = name;
            feat.Geometry = groundOverlay;

            // The order of these five values is the index contract read by updateImage, which also
            // requires exactly five entries, so adding or reordering them means changing the reads
            // there.
            feat.AddUserDefine(color.ToString());
            feat.AddUserDefine(alpha.ToString());
            feat.AddUserDefine(fontName);
            feat.AddUserDefine(fontSize.ToString());
            feat.AddUserDefine(baseMapName);

            return feat;
        }

        public static void updateImage(GSOFeature feature)
        {
            // Only ground overlays carrying exactly five user-define values are re-rendered; any
            // other feature is ignored silently.
            if (feature == null || feature.Geometry.Type != EnumGeometryType.ggtGroundOverlay || feature.GetUserDefineCount() != 5) return;
            int color = Color.White.ToArgb();
            int alpha = 255;
            string fontName = "黑体";
            int fontSize = 20;
            string baseMapName = "组1";
            //获取参数
            int.TryParse(feature.GetUserDefine(0), out color);
            int.TryParse(feature.GetUserDefine(1), out alpha);
            fontName = feature.GetUserDefine(2);
            int.TryParse(feature.GetUserDefine(3), out fontSize);
            baseMapName = feature.GetUserDefine(4);
            //更新贴图
            GSOGeoGroundOverlay groundOverlay = feature.Geometry as GSOGeoGroundOverlay;
            // Each call renders a fresh file and switches the overlay to that new path.
            groundOverlay.FileName = createImage(feature.Name, baseMapName, alpha, color, fontName, fontSize);
        }

        public static string createImage(string content, string baseMapName, int alpha = 255, int fontColorArgb = 0, string fontName = "黑体", int fontSize = 20)
        {
            try
            {
                //设置图片的透明度
                float cAlpha = (float)(alpha / 255.0);//0.5f对应下面数组元素[3][3]
                // Identity colour matrix except the alpha scale at [3][3]: alpha 255 gives 1.0
                // (opaque) and 128 gives about 0.502, and every slice is drawn through it. The
                // text drawn later does not use these attributes.
                float[][] colorArray = { new float[] { 1, 0, 0, 0, 0 }, new float[] { 0, 1, 0, 0, 0 }, new float[] { 0, 0, 1, 0, 0 }, new float[] { 0, 0, 0, cAlpha, 0 }, new float[] { 0, 0, 0, 0, 1 } };
                ColorMatrix cm = new ColorMatrix(colorArray);
                ImageAttributes ia = new ImageAttributes();
                ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                //读取本机资源图片
                string assetsDir = Path.Combine(ConfigPathCommon.DefaultGroundOverlayImageDirPath, "part");
                // Slices are found by base map name with suffixes -1, -2 and -3 under the "part"
                // subfolder; for example "组1-1.png" is the left cap.
                string leftPng = Path.Combine(assetsDir, baseMapName + "-1.png");
                string middlePng = Path.Combine(assetsDir, baseMapName + "-2.png");
                string rightPng = Path.Combine(assetsDir, baseMapName + "-3.png");
                Bitmap left = ImgHelper.GetBitmap("", leftPng);
                Bitmap middle = ImgHelper.GetBitmap("", middlePng);
                Bitmap right = ImgHelper.GetBitmap("", rightPng);
                //计算生成的图片的尺寸和高度
                int width = left.Width + right.Width + (middle.Width * content.Length) + 100;

                Bitmap image = new Bitmap(width, left.Height);//+100是为了保证标注前缀图片完整性，也防止文字过长超出
                Graphics gImage = Graphics.FromImage(image);
                gImage.Clear(Color.Transparent);//清空图片
                int offset = 0;

                if (left != null)
                {
                    gImage.DrawImage(left, new Rectangle(offset, 0, left.Width, left.Height), 0, 0, left.Width, left.Height, GraphicsUnit.Pixel, ia);
                    offset += left.Width;
                }
                if (middle != null)
                {
                    // One middle tile is drawn per UTF-16 char of content, laid left to right
                    // starting where the left cap ends.
                    for (int i = 0; i < content.Length; i++)
                    {
                        gImage.DrawImage(middle, new Rectangle(offset, 0, middle.Width, middle.Height), 0, 0, middle.Width, middle.Height, GraphicsUnit.Pixel, ia);
                        offset += middle.Width;
                    }
                }
                if (right != null)
                {
                    gImage.DrawImage(right, new Rectangle(offset, 0, right.Width, right.Height), 0, 0, right.Width, right.Height, GraphicsUnit.Pixel, ia);
                }

                Font f = new Font(fontName, fontSize);
                SolidBrush b = new SolidBrush(Color.FromArgb(fontColorArgb));
                // Text starts at the right edge of the left cap and the top of the image. Its
                // colour, including its alpha, comes only from fontColorArgb, independent of the
                // slice opacity.
                gImage.DrawString(content, f, b, left.Width, 0);
                gImage.Dispose();
                string imgPath = Path.Combine(ConfigPath.ConifgTxUserDataPath, DateTime.Now.Ticks + ".png");
                image.Save(imgPath);
                return imgPath;
            }
            catch (Exception ex)
            {
                // Any exception during loading, drawing or saving is logged and yields null, which
                // both callers assign directly to FileName.
                GarneVex.Instance.LogManager.Logger.Error(ex);
                return null;
            }
        }
    }
}
