/*
 * Static GDI+ helpers that load, resize, crop, convert and encode System.Drawing images. Images
 * are loaded through file streams or in-memory copies. Resizing takes one of three forms: scale by
 * a factor, fit inside a box while keeping the aspect ratio, or stretch to an exact size. The
 * thumbnail methods draw the fitted image centred on a WhiteSmoke canvas and save it with a JPEG
 * encoder at quality 100 when one is registered. The Base64 and byte-array converters serialize
 * through a MemoryStream as PNG, BMP or icon data. LoadLargeImage tries a "_32" name and then a
 * ".large" name through GetBitmap, and GetReducedImage builds a round picture by calling
 * CutEllipse twice.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// Holds no state and every member is static, so the methods can be called in any order and
    /// from any caller without setup.
    /// </summary>
    public class ImgHelper
    {
        /// <summary>
        /// 按比例获取图片
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static Bitmap GetImageByScale(Bitmap bitmap, float scale)
        {
            // A null source gives null instead of throwing.
            if (bitmap == null)
                return null;
            // Each side is multiplied by the factor and rounded with Math.Round's default
            // midpoint-to-even rule. For example, 333 × 0.5 = 166.5 becomes 166, and 335 × 0.5 =
            // 167.5 becomes 168.
            int scalewidth = (int)(Math.Round(bitmap.Width * scale, 0));
            int scaleheight = (int)(Math.Round(bitmap.Height * scale, 0));
            // The Bitmap(Image, Size) constructor draws the source stretched to the new size into
            // a new bitmap, which the caller owns and must dispose.
            Bitmap newImage = new Bitmap(bitmap, new Size(scalewidth, scaleheight));
            return newImage;
        }

        /// <summary>
        /// 按比例颜色压缩照片
        /// </summary>
        /// <param name="sourceFile">要缩小的原始图片路径</param>
        /// <param name="destFile">缩小后保存的图片路径</param>
        /// <param name="destHeight">缩小后图片的高度</param>
        /// <param name="destWidth">缩小后图片的宽度</param>
        public static bool GetThumbnail(string sourceFile, string destFile, int destHeight, int destWidth)
        {
            // Image.FromFile keeps the source file open until the image is disposed in the finally
            // block below.
            Image image = Image.FromFile(sourceFile);
            // The source format is kept as the fallback for saving when no JPEG encoder is found.
            ImageFormat thisFormat = image.RawFormat;
            int sW = 0, sH = 0;
            //按比例缩放
            int sourceWidth = image.Width;
            int sourceHeight = image.Height;
            // Only an image larger than the box in at least one direction is shrunk. A smaller
            // image keeps its pixel size and is centred on the canvas with a border around it.
            if (sourceHeight > destHeight || sourceWidth > destWidth)
            {
                // Cross-multiplying compares the two aspect ratios without floating point. If the
                // source is relatively wider than the box, the width is pinned, otherwise the
                // height. Example: 800×600 into 200×200 gives 800·200 > 600·200, so sW = 200 and
                // sH = 200·600/800 = 150.
                if ((sourceWidth * destHeight) > (sourceHeight * destWidth))
                {
                    sW = destWidth;
                    sH = (destWidth * sourceHeight) / sourceWidth;
                }
                else
                {
                    sH = destHeight;
                    // Example: 600×800 into 200×200 takes this branch, giving sH = 200 and sW =
                    // 600·200/800 = 150. Integer division truncates any fraction.
                    sW = (sourceWidth * destHeight) / sourceHeight;
                }
            }
            else
            {
                sW = sourceWidth;
                sH = sourceHeight;
            }

            // The canvas is always exactly destWidth×destHeight whatever the source aspect ratio.
            // The part the image does not cover keeps the Clear colour.
            Bitmap outBmp = new Bitmap(destWidth, destHeight);
            Graphics g = Graphics.FromImage(outBmp);
            g.Clear(Color.WhiteSmoke);

            // 设置画布的描绘质量         
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // The offset centres the fitted image. With the 200×150 example the rectangle starts
            // at (0, 25), which leaves 25-pixel WhiteSmoke bands above and below.
            g.DrawImage(image, new Rectangle((destWidth - sW) / 2, (destHeight - sH) / 2, sW, sH), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            g.Dispose();

            // 以下代码为保存图片时，设置压缩质量
            EncoderParameters encoderParams = new EncoderParameters();
            long[] quality = new long[1];
            quality[0] = 100;
            EncoderParameter encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
            encoderParams.Param[0] = encoderParam;
            try
            {
                ImageCodecInfo[] formatEncoders = ImageCodecInfo.GetImageEncoders();
                ImageCodecInfo formatEncoder = null;
                for (int i = 0; i < formatEncoders.Length; i++)
                {
                    // The encoder is found by its FormatDescription text, and the first match ends
                    // the search.
                    if (formatEncoders[i].FormatDescription.Equals("JPEG"))
                    {
                        formatEncoder = formatEncoders[i];
                        break;
                    }
                }
                if (formatEncoder != null)
                {
                    // When a JPEG encoder exists, the file is written as JPEG whatever extension
                    // destFile has.
                    outBmp.Save(destFile, formatEncoder, encoderParams);
                }
                else
                {
                    // Without a JPEG encoder, the output is saved in the source image's own format
                    // and the quality setting is not used.
                    outBmp.Save(destFile, thisFormat);
                }
                // Returns true only after Save completes. Any exception while saving is caught and
                // turned into false.
                return true;
            }
            catch (System.Exception e)
            {
                return false;
            }
            finally
            {
                // The source image and the canvas are both released here, on success and on
                // failure.
                image.Dispose();
                outBmp.Dispose();
            }
        }

        /// <summary>
        /// 按比例颜色压缩图片
        /// </summary>
        /// <param name="imgToResize"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Image ResizeImage(Image imgToResize, Size size)
        {
            //获取a图片的宽和高
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            // Each ratio says how far that side must scale to reach the target, and the smaller
            // ratio is used so the whole image fits. Example: 800×600 to 200×200 gives 0.25 and
            // 0.333, so 0.25 is used and the result is 200×150.
            nPercentW = ((float)size.Width / (float)sourceWidth);
            nPercentH = ((float)size.Height / (float)sourceHeight);

            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;

            // The cast truncates fractions. The bitmap takes the scaled size itself, not the
            // requested box. A source smaller than the box is enlarged, because both ratios are
            // then above 1.
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            //new一个位图对象，就按这个大小划出来
            //这个结果图片的四周已经被填充成透明了
            Bitmap outBmp = new Bitmap(destWidth, destHeight);

            Graphics g = Graphics.FromImage(outBmp);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            //将原图缩放后画在这个位图上
            //DrawImage画图片的时候，先锁定x，y轴
            //不变形的缩放方法就是按照上边算的统一的比例进行缩放
            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();

            // The input image is not disposed here, so the caller owns both the input and the
            // returned bitmap.
            return outBmp;
        }

        /// <summary>
        /// 按比例颜色压缩照片
        /// </summary>
        /// <param name="imgSource">要缩小的原始图片</param>
        /// <param name="destFile">缩小后保存的图片路径</param>
        /// <param name="destHeight">缩小后图片的高度</param>
        /// <param name="destWidth">缩小后图片的宽度</param>
        public static bool GetThumbnailByImg(Image imgSource, string destFile, int destHeight, int destWidth)
        {
            // Uses the same fit-and-centre sizing as GetThumbnail but starts from an image already
            // in memory. That image is disposed in the finally block, so callers must not use
            // imgSource after this call.
            ImageFormat thisFormat = imgSource.RawFormat;
            int sW = 0, sH = 0;
            //按比例缩放
            int sourceWidth = imgSource.Width;
            int sourceHeight = imgSource.Height;
            // Worked the same way as in GetThumbnail: 1000×500 into 200×200 pins the width, giving
            // 200×100 drawn at (0, 50).
            if (sourceHeight > destHeight || sourceWidth > destWidth)
            {
                if ((sourceWidth * destHeight) > (sourceHeight * destWidth))
                {
                    sW = destWidth;
                    sH = (destWidth * sourceHeight) / sourceWidth;
                }
                else
                {
                    sH = destHeight;
                    sW = (sourceWidth * destHeight) / sourceHeight;
                }
            }
            else
            {
                sW = sourceWidth;
                sH = sourceHeight;
            }

            // The output always has the requested size, and the unused area is painted WhiteSmoke.
            Bitmap outBmp = new Bitmap(destWidth, destHeight);
            Graphics g = Graphics.FromImage(outBmp);
            g.Clear(Color.WhiteSmoke);

            // 设置画布的描绘质量         
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(imgSource, new Rectangle((destWidth - sW) / 2, (destHeight - sH) / 2, sW, sH), 0, 0, imgSource.Width, imgSource.Height, GraphicsUnit.Pixel);
            g.Dispose();

            // 以下代码为保存图片时，设置压缩质量
            EncoderParameters encoderParams = new EncoderParameters();
            long[] quality = new long[1];
            quality[0] = 100;
            EncoderParameter encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
            encoderParams.Param[0] = encoderParam;
            try
            {
                // The JPEG encoder lookup is repeated on every call, and the first codec described
                // as "JPEG" is used.
                ImageCodecInfo[] formatEncoders = ImageCodecInfo.GetImageEncoders();
                ImageCodecInfo formatEncoder = null;
                for (int i = 0; i < formatEncoders.Length; i++)
                {
                    if (formatEncoders[i].FormatDescription.Equals("JPEG"))
                    {
                        formatEncoder = formatEncoders[i];
                        break;
                    }
                }
                if (formatEncoder != null)
                {
                    outBmp.Save(destFile, formatEncoder, encoderParams);
                }
                else
                {
                    outBmp.Save(destFile, thisFormat);
                }
                // Any save error is reported as false, not as an exception.
                return true;
            }
            catch (System.Exception e)
            {
                return false;
            }
            finally
            {
                // The caller's image is disposed here even when saving succeeds.
                imgSource.Dispose();
                outBmp.Dispose();
            }
        }

        /// <summary>
        /// Base64转Image
        /// </summary>
        /// <param name="base64Image"></param>
        /// <returns></returns>
        public static Image Base64ToImage(string base64Image)
        {
            // Null or empty text gives null. Malformed Base64 makes Convert.FromBase64String throw
            // FormatException, which is not caught.
            if (string.IsNullOrEmpty(base64Image))
            {
                return null;
            }
            else
            {
                byte[] bytes = Convert.FromBase64String(base64Image);
                // The stream is not disposed because a GDI+ Bitmap created from a stream needs
                // that stream for as long as the bitmap is used.
                MemoryStream ms = new MemoryStream(bytes);
                {
                    Bitmap bitmap = new Bitmap(ms);
                    return bitmap;
                }
            }
        }
        /// <summary>
        /// Image转Base64
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static string ImageToBase64(Image img)
        {
            // Any failure, and a null image, gives null instead of an exception.
            try
            {
                if (img == null)
                {
                    return null;
                }
                // The image is copied into a new Bitmap and that copy is encoded as PNG, so the
                // Base64 text always holds PNG data whatever the source format.
                Bitmap bmp = new Bitmap(img);
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                // The buffer is sized from the stream length and filled with one Read after
                // rewinding to the start.
                byte[] arr = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                ms.Close();
                return Convert.ToBase64String(arr);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 读取图片文件成Bitmap
        /// </summary>
        /// <param name="dirPath"></param>
        /// <param name="imgFilePath"></param>
        /// <returns></returns>
        public static Bitmap GetBitmap(string dirPath, string imgFilePath)
        {
            // Returns null when the name is null or empty, the resolved file does not exist, or
            // loading throws. Every exception is swallowed.
            Bitmap bmp = null;
            try
            {
                if (!string.IsNullOrEmpty(imgFilePath))
                {
                    // The name is resolved by PathWrap against dirPath before the existence check.
                    string fullPath = PathWrap.GetFullPathName(dirPath, imgFilePath);
                    if (System.IO.File.Exists(fullPath))
                    {
                        // The file bytes are copied into a MemoryStream and the bitmap is built
                        // from that copy. The file handle therefore closes when the using block
                        // ends, and the file is not held open by the returned bitmap.
                        using (System.IO.FileStream streamImage = new System.IO.FileStream(fullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        {
                            MemoryStream ms = new MemoryStream();
                            streamImage.CopyTo(ms);
                            // Rewinding is needed because CopyTo leaves the position at the end,
                            // where the Bitmap constructor would find no data.
                            ms.Position = 0;
                            bmp = new Bitmap(ms);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return bmp;
        }

        /// <summary>
        /// 加载大图片
        /// </summary>
        /// <returns></returns>
        public static Bitmap LoadLargeImage(string startPath, string imageFile)
        {
            // Without an extension no alternative name can be built, so null is returned.
            string ext = System.IO.Path.GetExtension(imageFile);
            if (string.IsNullOrEmpty(ext))
            {
                return null;
            }

            // The first candidate inserts "_32" before the extension: "icons/save.png" becomes
            // "icons/save_32.png". Replace removes every occurrence of the extension text in the
            // name.
            string path = imageFile.Replace(ext, string.Empty) + "_32" + ext;
            Bitmap bmp = GetBitmap(startPath, path);
            if (bmp == null)
            {
                // The second candidate is tried only when the first is missing or fails to load:
                // "icons/save.png" becomes "icons/save.large.png".
                path = System.IO.Path.ChangeExtension(imageFile, ".large" + ext);
                bmp = GetBitmap(startPath, path);
            }
            return bmp;
        }
        /// <summary>
        /// Encodes the image as BMP bytes through a temporary Bitmap copy. A null image gives null.
        /// </summary>
        public static byte[] GetByteByImage(System.Drawing.Image image)
        {
            byte[] bytByImg = null;
            try
            {
                if (image != null)
                {
                    MemoryStream ms = new MemoryStream();
                    System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(image);
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);

                    // The array is sized from the encoded stream length and read back after
                    // rewinding to position 0.
                    bytByImg = new byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(bytByImg, 0, Convert.ToInt32(bytByImg.Length));
                    bmp.Dispose();
                    ms.Dispose();
                    ms.Close();
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return bytByImg;
        }



        /// <summary>
        /// 把字节数组转换成Image
        /// </summary>
        /// <param name="imageBytes"></param>
        /// <returns></returns>
        public static Image GetImageByByte(byte[] imageBytes)
        {
            Image newOrginizationImage = null;
            try
            {
                System.IO.MemoryStream MS = new System.IO.MemoryStream(imageBytes);
                MS.Write(imageBytes, 0, imageBytes.Length);
                // The image is decoded from a MemoryStream over the same array with
                // validateImageData set, and that stream stays with the returned image. A null
                // array throws from the MemoryStream constructor.
                newOrginizationImage = Bitmap.FromStream(new System.IO.MemoryStream(imageBytes), true);
                MS.Dispose();
                MS.Close();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return newOrginizationImage;

        }

        /// <summary>
        /// 文件读取图片 不锁定文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Image FromFile(string path)
        {

            // Every failure, including a missing file or undecodable data, gives null.
            try
            {
                Image newImg = null;
                if (!System.IO.File.Exists(path))
                {
                    return null;
                }
                using (System.IO.FileStream fs = System.IO.File.OpenRead(path))
                {
                    // The clone is taken while the file stream is still open. The stream is then
                    // closed by the using block, so the file is not kept open for the returned
                    // image.
                    Image img = Bitmap.FromStream(fs);
                    newImg = img.Clone() as Image;
                }
                return newImg;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 忽略动态图片的读取方法，解决动态图片报错问题
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Image FromFileIgnoreGif(string path)
        {
            // Unlike the single-argument FromFile, decoding errors here are not caught. Only a
            // missing file gives null.
            Image newImg = null;
            if (!System.IO.File.Exists(path))
            {
                return null;
            }
            else
            {
                // The extension test is case-sensitive, so only a lowercase ".gif" takes the
                // first-frame path. A ".GIF" file goes through the clone branch.
                if (System.IO.Path.GetExtension(path).Equals(".gif"))
                {
                    using (System.IO.FileStream fs = System.IO.File.OpenRead(path))
                    {
                        //对于动态图片这种方法较为合理
                        Image img = Bitmap.FromStream(fs);
                        //FrameDimension类给出了图像动态的依据，是针对tiff、gif图片设置的新类型
                        FrameDimension frameDimension = new FrameDimension(img.FrameDimensionsList[0]);
                        //获得动态图片序列的数量
                        int frameNum = img.GetFrameCount(frameDimension);
                        //选择第一帧
                        img.SelectActiveFrame(frameDimension, 0);

                        //转化二进制,写入内存流，完成。
                        MemoryStream ms = new MemoryStream();
                        {
                            // Saving the selected frame as PNG turns it into a single-frame image,
                            // so the returned image has no animation.
                            img.Save(ms, ImageFormat.Png);
                            ms.Position = 0;
                            // The PNG memory stream is left open because the returned image reads
                            // from it.
                            newImg = Image.FromStream(ms);
                        }
                        // The decoded GIF is released, and only the single-frame PNG copy leaves
                        // the method.
                        img.Dispose();
                    }
                }
                else
                {
                    using (System.IO.FileStream fs = System.IO.File.OpenRead(path))
                    {
                        Image img = Bitmap.FromStream(fs);
                        // Non-GIF files are cloned while the stream is open, and the decoded
                        // original is then disposed.
                        newImg = img.Clone() as Image;
                        img.Dispose();
                    }
                }
                return newImg;
            }
        }

        /// <summary>
        /// 是否是一个动态图
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static bool IsDynamicImg(Image image)
        {
            // A null image is never treated as animated.
            if (image == null)
                return false;
            // 生成图片并将其Tag设置为源资源地址并且以Gif结尾(即本地多媒体元素加载的图片)必定是动图
            if (TagEndsWithGifPath(image))
                return true;
            // 非Gif格式图片不可能为动图
            if (image.RawFormat.Guid != ImageFormat.Gif.Guid) return false;

            // 以下逻辑皆为Gif格式图片
            // 默认Gif图片，ImageFormat获取到的图片Guid皆相同，但Guid并不能区分动图与静态图
            var targetGuid = FrameDimension.Time.Guid;
            try
            {
                // Only the Time dimension counts. Other dimensions such as pages are skipped, and
                // the loop returns on the first Time entry it finds.
                foreach (var guid in image.FrameDimensionsList)
                {
                    if (guid != targetGuid) continue;
                    // 有Time属性并且FrameCount大于1就是动图
                    return image.GetFrameCount(new FrameDimension(guid)) > 1;
                }
            }
            // 极少情况下会出现不支持的异常  可能是获取FrameCount时抛出了
            catch
            {
            }
            // Reached when there is no Time dimension or counting frames threw, so the image is
            // treated as static.
            return false;
        }

        /// <summary>
        /// A tag that is not a string is turned into text with ToString before the check. The
        /// ".gif" suffix test ignores case, so a tag "clip.GIF" matches.
        /// </summary>
        private static bool TagEndsWithGifPath(Image image)
        {
            var tag = image.Tag;
            if (tag == null)
                return false;
            
            string pathTag = tag as string ?? tag.ToString();
            return !string.IsNullOrEmpty(pathTag) && pathTag.EndsWith(".gif", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 文件读取图片 不锁定文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="isRotate"></param>
        /// <returns></returns>
        public static Image FromFile(string path, bool isRotate)
        {
            // A missing file gives null. Other loading errors are not caught and reach the caller.
            Image newImg = null;
            if (!System.IO.File.Exists(path))
            {
                return null;
            }
            using (System.IO.FileStream fs = System.IO.File.OpenRead(path))
            {
                Image img = Bitmap.FromStream(fs);
                if (isRotate)
                {
                    // 0x0112 is the EXIF Orientation tag. Only the first byte of its value is read
                    // and passed to GetRotateFlipType.
                    if (img.PropertyIdList.Contains(0x0112))
                    {
                        int rotationValue = img.GetPropertyItem(0x0112).Value[0];
                        RotateFlipType rotateFlipType = GetRotateFlipType(rotationValue);
                        // The rotation is applied in place before cloning, so the returned copy is
                        // already upright. For values 6 and 8 its width and height are swapped.
                        img.RotateFlip(rotateFlipType);
                    }
                }

                newImg = img.Clone() as Image;
            }
            return newImg;
        }


        /// <summary>
        /// 从文件流中读取图片
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Image FromFileStream(string filePath)
        {
            // The whole file is read into memory first, so the file is closed before decoding. The
            // memory stream stays with the returned image, and a missing file gives null.
            Image image = null;
            if (!File.Exists(filePath))
            {
                return null;
            }
            var stream = new MemoryStream(File.ReadAllBytes(filePath));
            {
                image = Image.FromStream(stream);
            }
            return image;
        }

        /// <summary>
        /// 存在透明显示
        /// </summary>
        /// <param name="imagePath"></param>
        /// <returns></returns>
        public static bool IsTransparent(string imagePath)
        {
            // Scans row by row and returns at the first fully transparent pixel, alpha 0. Partly
            // transparent pixels do not count. An image without an alpha channel returns false
            // only after every pixel is read.
            using (Bitmap bmp = new Bitmap(imagePath))
            {
                for (int i = 0; i < bmp.Height; i++)
                {
                    for (int j = 0; j < bmp.Width; j++)
                    {
                        if (bmp.GetPixel(j, i).A == 0) { return true; }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Icon转Base64
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static string IconToBase64(Icon img)
        {
            // Icon.Save writes icon data, so the text can be read back by Base64ToIcon. Any
            // failure, and a null icon, gives null.
            try
            {
                if (img == null)
                {
                    return null;
                }
                MemoryStream ms = new MemoryStream();
                img.Save(ms);
                byte[] arr = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                ms.Close();
                return Convert.ToBase64String(arr);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Base64转Icon
        /// </summary>
        /// <param name="base64Image"></param>
        /// <returns></returns>
        public static Icon Base64ToIcon(string base64Image)
        {
            // Null or empty text gives null. Invalid Base64 throws FormatException, which is not
            // caught.
            if (string.IsNullOrEmpty(base64Image))
            {
                return null;
            }
            else
            {
                byte[] bytes = Convert.FromBase64String(base64Image);
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    Icon bitmap = new Icon(ms);
                    return bitmap;
                }
            }
        }

        /// <summary>
        /// 读取图片文件成Bitmap
        /// </summary>
        /// <param name="imgFilePath"></param>
        /// <returns></returns>
        public static Bitmap GetBitmap(string imgFilePath)
        {
            // Works like the two-argument overload but lets PathWrap resolve the name without a
            // base directory. Failures give null.
            Bitmap bmp = null;
            try
            {
                if (!string.IsNullOrEmpty(imgFilePath))
                {
                    string fullPath = PathWrap.GetFullPathName(imgFilePath);
                    if (System.IO.File.Exists(fullPath))
                    {
                        using (System.IO.FileStream streamImage = new System.IO.FileStream(fullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        {
                            MemoryStream ms = new MemoryStream();
                            streamImage.CopyTo(ms);
                            ms.Position = 0;
                            bmp = new Bitmap(ms);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return bmp;
        }

        /// <summary>
        /// 加载大图片
        /// </summary>
        /// <returns></returns>
        public static Bitmap LoadLargeImage(string imageFile)
        {
            // Uses the same "_32" then ".large" lookup as the overload above, resolved without a
            // start directory.
            string ext = System.IO.Path.GetExtension(imageFile);
            if (string.IsNullOrEmpty(ext))
            {
                return null;
            }

            string path = imageFile.Replace(ext, string.Empty) + "_32" + ext;
            Bitmap bmp = GetBitmap(path);
            if (bmp == null)
            {
                path = System.IO.Path.ChangeExtension(imageFile, ".large" + ext);
                bmp = GetBitmap(path);
            }
            return bmp;
        }


        /// <summary>
        /// Makes a thumbnail only when the source is larger than the target in at least one
        /// direction. Otherwise the same instance is returned, so the caller must not dispose it
        /// twice. The thumbnail is stretched to exactly width×height without keeping the aspect
        /// ratio.
        /// </summary>
        internal static Image GetReducedImage2(int width, int height, Image imageFrom)
        {
            int width2 = imageFrom.Width;
            int height2 = imageFrom.Height;
            try
            {
                if (width < width2 || height < height2)
                {
                    // GetThumbnailImage requires an abort callback, and this one never asks to
                    // stop.
                    Image.GetThumbnailImageAbort callback = () => false;
                    return imageFrom.GetThumbnailImage(width, height, callback, IntPtr.Zero);
                }
                return imageFrom;
            }
            catch (Exception)
            {
                // Any failure is replaced by a plain Exception with a fixed message, so the
                // original exception does not reach the caller.
                throw new Exception("转换失败，请重试！");
            }
        }

        /// <summary>
        /// Crops the source to an ellipse of its own size and draws it scaled onto a larger white
        /// canvas. The canvas is then cropped to an ellipse again, which leaves a white ring around
        /// the picture on a transparent background.
        /// </summary>
        public static Bitmap GetReducedImage(int width, int height, Bitmap imageFrom)
        {
            Bitmap image = CutEllipse(imageFrom, imageFrom.Width, imageFrom.Height);
            //被剪切的圆片的外围透明部分的大小
            //比如宽是width + 6,说明增大了透明部分3个像素(两侧)
            width += 6;
            height += 6;

            //创建一块大画布
            Bitmap bitmap = new Bitmap(width, width, PixelFormat.Format24bppRgb);

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                // The inner picture is drawn 2 pixels in from the top-left corner at the caller's
                // original width and height, because 6 is subtracted back here.
                g.DrawImage(image, new Rectangle(2, 2, width - 6, height - 6),
                    new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            }

            // The intermediate ellipse has been copied onto the canvas, so it is released here.
            image.Dispose();

            //盖在最大的容器上面
            bitmap = CutEllipse(bitmap, height, width);

            return bitmap;
        }

        /// <summary>  
        /// 用CutEllipse方法裁剪成圆图  
        /// </summary>  
        /// <param name="img"></param>  
        /// <param name="width"></param>  
        /// <param name="height"></param>  
        /// <returns></returns>  
        public static Bitmap CutEllipse(Image img, int width, int height)
        {
            // The result has the requested size. Pixels outside the ellipse stay transparent
            // because a new Bitmap starts fully transparent.
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                //用上面的方法滤掉外面剪切的部分填充上画笔，然后再将原图按照指定的形状展示出来  
                using (TextureBrush brush = new TextureBrush(img, WrapMode.Clamp, new Rectangle(0, 0, width, height)))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // The ellipse is 2 pixels smaller than the bitmap, leaving a strip at the
                    // right and bottom. With WrapMode.Clamp the brush samples the image's top-left
                    // width×height area without tiling.
                    g.FillEllipse(brush, new Rectangle(0, 0, width - 2, height - 2));
                }
            }
            return bitmap;
        }

        /**
        * 新的缩放图片的方法 2019-12-04
        * 按照设置的缩放比例缩放图片
        * 不会出现变形的效果
        * 当缩放比例大于1的时候进行缩放操作
        * 缩放后的图像版本进行返回
        * 返回的图像更加清晰
        */
        public static Bitmap ZoomImageByDisplayPercent(Bitmap sourceImage, double disPlayPercent)
        {
            // Only factors above 1 produce a new image. For 1 or less, or a null source, the same
            // instance is returned. When scaling happens, ZoomImage disposes sourceImage, so the
            // caller must keep only the returned bitmap.
            Bitmap resultImage = sourceImage;//按比例缩放后的图片
            try
            {
                if (disPlayPercent > 1 && sourceImage != null)
                {
                    resultImage = ZoomImageByScale(sourceImage, disPlayPercent);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultImage;
        }

        /**
       * 新的缩放图片的方法 2019-12-04
       * 按照设置的缩放比例缩放图片
       * 不会出现变形的效果
       * 缩放后的图像版本进行返回
       * 返回的图像更加清晰
       */
        public static Bitmap ZoomImageByScale(Bitmap sourceImage, double scale)
        {
            Bitmap resultImage = null;//按比例缩放后的图片
            try
            {
                // Sizes are truncated by the cast: 101 × 1.5 = 151.5 becomes 151. Factors below 1
                // shrink the image, and a result side of 0 makes the Bitmap constructor throw.
                int resultWidth = (int)(sourceImage.Width * scale); //结果图片宽度
                int resultHeight = (int)(sourceImage.Height * scale);//结果图片的高度
                resultImage = ZoomImage(sourceImage, resultWidth, resultHeight);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultImage;
        }

        /**
        * 新的缩放图片的方法 2019-12-04
        * 按照设置的宽高缩放图片
        * 缩放后的图像版本进行返回
        * 返回的图像更加清晰
        */
        public static Bitmap ZoomImage(Bitmap sourceImage, int resultWidth, int resultHeight)
        {
            Bitmap resultImage = null;//按比例缩放后的图片
            try
            {
                // The result is stretched to exactly the given size without aspect correction,
                // over a transparent background.
                resultImage = new Bitmap(resultWidth, resultHeight);
                Graphics g = Graphics.FromImage(resultImage);
                g.Clear(Color.Transparent);
                // 设置画布的描绘质量         
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(sourceImage, new Rectangle(0, 0, resultWidth, resultHeight), 0, 0, sourceImage.Width, sourceImage.Height, GraphicsUnit.Pixel);
                g.Dispose();
                //以下代码为保存图片时，设置压缩质量
                EncoderParameters encoderParams = new EncoderParameters();
                long[] quality = new long[] { 100 };
                EncoderParameter encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                encoderParams.Param[0] = encoderParam;
                // The source bitmap is disposed after drawing, so callers must not use it after
                // this call.
                sourceImage.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultImage;
        }

        /// <summary>
        /// 获取RotateFlipType
        /// </summary>
        /// <param name="orientation">方向值</param>
        /// <returns>RotateFlipType</returns>
        private static RotateFlipType GetRotateFlipType(int orientation)
        {
            //orientation[方向值]：1=不用转换、3=180、6=90、8=270
            switch (orientation)
            {
                // Any value other than 3, 6 and 8, mirrored orientations included, leaves the
                // image unchanged.
                default:
                    return RotateFlipType.RotateNoneFlipNone;
                case 3:
                    return RotateFlipType.Rotate180FlipNone;
                case 6:
                    return RotateFlipType.Rotate90FlipNone;
                case 8:
                    return RotateFlipType.Rotate270FlipNone;
            }
        }


        /// <summary>
        /// 图片缩小
        /// </summary>
        /// <param name="image"></param>
        /// <param name="newWidth"></param>
        /// <param name="newHeight"></param>
        /// <returns></returns>
        public static System.Drawing.Image ScaleImage(System.Drawing.Image image, int newWidth, int newHeight)
        {
            try
            {
                // Stretches to exactly newWidth×newHeight without keeping the aspect ratio. On any
                // failure, such as a zero size, the original image is returned, so the returned
                // instance may be the input itself.
                var stretchImage = new Bitmap(newWidth, newHeight);
                using (Graphics g = System.Drawing.Graphics.FromImage(stretchImage))
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, 0, 0, newWidth, newHeight);
                }
                return stretchImage;
            }
            catch (System.Exception ex)
            {
                return image;
            }
        }
    }
}
