/*
 * Loads an image file into memory and exposes the latitude, longitude, altitude and capture time
 * stored in its property items, with setters that write new values as property items. All reads
 * and writes go through GetImagePropertyItem and SetProperty on the in-memory image. Nothing
 * reaches disk until ImageSave writes the image back over its source path. Coordinates are stored
 * as degree, minute and second rational triples, built by PRV_GetLatlngByte and decoded by the
 * getters.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 图片属性标记类
    /// </summary>
    public class ImageProperty : IDisposable
    {
        /// <summary>
        /// This is the decoded copy that every getter and setter works on. It is released by
        /// Dispose.
        /// </summary>
        private Image image;
        private string _fileName;
        /// <summary>
        /// 纬度
        /// </summary>
        public string Latitude
        {
            get
            {
                return GetLatitude();
            }
            set
            {
                // The setter discards SetLatitude's result, so an unparsable value is silently
                // ignored.
                SetLatitude(value);
            }
        }

        /// <summary>
        /// 经度
        /// </summary>
        public string Longitude
        {
            get
            {
                return GetLongitude();
            }
            set { SetLongitude(value); }
        }
        /// <summary>
        /// 高度
        /// </summary>
        public string Altitude
        {
            get
            {
                return GetAltitude();
            }
            set
            {
                SetAltitude(value);
            }
        }

        /// <summary>
        /// 拍摄时间
        /// </summary>
        public string PhotographTime
        {
            get
            {
                return GetPhotographTime();
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fileName">图片路径</param>
        public ImageProperty(string fileName)
        {
            // The file is read fully and closed before decoding, so the image holds no lock on it
            // and ImageSave can overwrite the same path.
            FileStream fs = new FileStream(fileName, FileMode.Open);
            int byteLength = (int)fs.Length;
            byte[] fileBytes = new byte[byteLength];
            fs.Read(fileBytes, 0, byteLength);
            fs.Close();
            image = Image.FromStream(new MemoryStream(fileBytes));
            _fileName = fileName;
        }

        /// <summary>
        /// 获取纬度
        /// </summary>
        /// <returns></returns>
        public string GetLatitude()
        {
            PropertyItem propItem = GetImagePropertyItem(2);
            // The value must be exactly 24 bytes: three unsigned numerator/denominator pairs for
            // degrees, minutes and seconds. Any other length gives null.
            if (propItem != null && propItem.Value.Length == 24)
            {
                byte[] dByte = propItem.Value;
                double d = BitConverter.ToUInt32(dByte, 0) * 1.0 / BitConverter.ToUInt32(dByte, 4);
                double f = BitConverter.ToUInt32(dByte, 8) * 1.0 / BitConverter.ToUInt32(dByte, 12);
                double m = BitConverter.ToUInt32(dByte, 16) * 1.0 / BitConverter.ToUInt32(dByte, 20);
                // Combines the parts as degrees + minutes/60 + seconds/3600: 30/1, 15/1 and
                // 36000000/10000000 give 30.251. The hemisphere letter is not read, so the result
                // is never negative.
                double lat = (((m / 60.0) + f) / 60.0) + d;
                return lat.ToString("0.000000000000");// 保留12位小数
            }
            return null;
        }

        /// <summary>
        /// 设置纬度
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetLatitude(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // Parsing follows the current culture, so whether "30,5" is accepted depends on
                // the locale.
                if (double.TryParse(value, out double result))
                {
                    byte[] lat = PRV_GetLatlngByte(result);
                    // The reference is 'S' for negative input and 'N' otherwise, and the magnitude
                    // uses Math.Abs. GetBytes(char) gives 2 bytes, the letter followed by
                    // 0.
                    SetProperty(1, BitConverter.GetBytes(result < 0 ? 'S' : 'N'), 2);
                    SetProperty(2, lat, 5);
                    return true;

                }
            }
            return false;
        }



        /// <summary>
        /// 获取经度
        /// </summary>
        /// <returns></returns>
        public string GetLongitude()
        {
            PropertyItem propItem = GetImagePropertyItem(4);
            if (propItem != null && propItem.Value.Length == 24)
            {
                byte[] dByte = propItem.Value;
                double d = BitConverter.ToUInt32(dByte, 0) * 1.0 / BitConverter.ToUInt32(dByte, 4);
                double f = BitConverter.ToUInt32(dByte, 8) * 1.0 / BitConverter.ToUInt32(dByte, 12);
                double m = BitConverter.ToUInt32(dByte, 16) * 1.0 / BitConverter.ToUInt32(dByte, 20);
                // Decodes the same way as latitude: 120/1, 30/1 and 0/10000000 give 120.5. The
                // east/west letter is not read.
                double lng = (((m / 60.0) + f) / 60.0) + d;
                return lng.ToString("0.000000000000");// 保留12位小数
            }
            return null;
        }

        /// <summary>
        /// 设置经度
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetLongitude(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (double.TryParse(value, out double Dvalue))
                {
                    byte[] bLongitude = PRV_GetLatlngByte(Dvalue);
                    // Like latitude, the reference is 'W' for negative input and 'E'
                    // otherwise.
                    SetProperty(3, BitConverter.GetBytes(Dvalue < 0 ? 'W' : 'E'), 2);
                    SetProperty(4, bLongitude, 5);
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// 获取高度
        /// </summary>
        /// <returns></returns>
        public string GetAltitude() 
        {
            PropertyItem propItem = GetImagePropertyItem(6);

            if (propItem != null)
            {
                // Reads only the first numerator/denominator pair and prints two decimals:
                // 1234560/10000 gives "123.46".
                return (BitConverter.ToUInt32(propItem.Value, 0) * 1.0 / BitConverter.ToUInt32(propItem.Value, 4)).ToString("0.00");
            }
            return null;
        }


        /// <summary>
        /// 设置高度
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetAltitude(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (double.TryParse(value, out double result))
                {
                    byte[] bAltitude = new byte[8];
                    // Keeps four decimal places by counting ten-thousandths: 123.456 becomes
                    // 1234560/10000. After scaling, the value must fit in an int, which limits it
                    // to about ±214748.
                    int numerator = (int)(result * 10000.0);
                    int denominator = 10000;
                    Array.Copy(BitConverter.GetBytes(numerator), 0, bAltitude, 0, 4);
                    Array.Copy(BitConverter.GetBytes(denominator), 0, bAltitude, 4, 4);

                    // The companion item is written as a single zero byte, whatever the sign of
                    // the input.
                    byte[] bitude = new byte[1];
                    SetProperty(5, bitude, 1);
                    SetProperty(6, bAltitude, 5);
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// 获取拍摄时间
        /// </summary>
        /// <returns></returns>
        public string GetPhotographTime()
        {
            PropertyItem propItem = GetImagePropertyItem(36867);
            if (propItem != null)
            {
                byte[] time = propItem.Value;
                // The stored text ends in NUL bytes, which are trimmed before parsing.
                string Dtime = Encoding.ASCII.GetString(time).Trim('\0');
                // Text that is not exactly in this form throws FormatException instead of
                // returning null.
                DateTime dateTime = DateTime.ParseExact(Dtime, "yyyy:MM:dd HH:mm:ss",
                    System.Globalization.CultureInfo.InvariantCulture);
                // The output uses the current culture's default date format, not the stored form.
                return dateTime.ToString();
            }
            return null;
        }

        /// <summary>
        /// 获取属性item
        /// </summary>
        /// <param name="propid"></param>
        /// <returns></returns>
        public PropertyItem GetImagePropertyItem(int propid)
        {
            // GetPropertyItem throws for an absent id, so presence is checked first and null is
            // returned instead.
            if (image.PropertyIdList.Contains(propid))
            {
                PropertyItem propItem = image.GetPropertyItem(propid);
                return propItem;
            }
            return null;
        }

        /// <summary>
        /// 设置属性item
        /// </summary>
        /// <param name="propertyItemId"></param>
        /// <param name="bytes"></param>
        /// <param name="propertyItemType"></param>
        public void SetProperty(int propertyItemId, byte[] bytes, short propertyItemType)
        {
            PropertyItem propItem = GetImagePropertyItem(propertyItemId);
            if (propItem == null)
            {
                // PropertyItem has no public constructor, so an instance is created through its
                // non-public one.
                propItem = (PropertyItem)Activator.CreateInstance(typeof(PropertyItem), true);
                //必须设置，否则会抛出参数异常。
                propItem.Id = propertyItemId;
                propItem.Type = (short)propertyItemType;
                propItem.Len = bytes.Length;
            }
            // An existing item keeps its Id and Type and only receives the new bytes.
            propItem.Value = bytes;
            image.SetPropertyItem(propItem);
        }

        /// <summary>
        /// 保存图片
        /// </summary>
        public void ImageSave()
        {
            // Writes the image, with every property change made so far, over the file it was
            // loaded from.
            image.Save(_fileName);
        }

       

        private byte[] PRV_GetLatlngByte(double IN_Latlng)
        {
            double VL_Lat;
            double VL_OffsetPoint;

            int VL_DegreesLatOrLon;
            int VL_MinitesLatOrLon;
            int VL_SecondsLatOrLon;
            int VL_SecondsEndLatOrLon;

            // Seconds keep seven decimal places as a numerator over 10000000; degrees and minutes
            // use denominator 1.
            int VL_DenominatorLatOrLon = 10000000;

            byte[] VL_Ret = new byte[24];

            // The sign is dropped here because the setters store it as the reference letter.
            VL_Lat = Math.Abs(IN_Latlng);

            // Example for 30.251: degrees 30; 0.251 × 60 = 15.06 gives minutes 15; 0.06 × 60 = 3.6
            // seconds gives numerator 36000000. Floating-point rounding can make the truncated
            // numerator one less.
            VL_DegreesLatOrLon = (int)Math.Truncate(VL_Lat);
            VL_OffsetPoint = (VL_Lat - VL_DegreesLatOrLon) * 60;
            VL_MinitesLatOrLon = (int)Math.Truncate(VL_OffsetPoint);
            VL_OffsetPoint = (VL_OffsetPoint - VL_MinitesLatOrLon) * 60;
            VL_SecondsLatOrLon = (int)Math.Truncate(VL_OffsetPoint * VL_DenominatorLatOrLon);
            VL_SecondsEndLatOrLon = VL_DenominatorLatOrLon;

            // The integers are written in machine byte order, the same order the getters use when
            // reading them back with BitConverter.
            Array.Copy(BitConverter.GetBytes(VL_DegreesLatOrLon), 0, VL_Ret, 0, 4);
            Array.Copy(BitConverter.GetBytes(1), 0, VL_Ret, 4, 4);
            Array.Copy(BitConverter.GetBytes(VL_MinitesLatOrLon), 0, VL_Ret, 8, 4);
            Array.Copy(BitConverter.GetBytes(1), 0, VL_Ret, 12, 4);
            Array.Copy(BitConverter.GetBytes(VL_SecondsLatOrLon), 0, VL_Ret, 16, 4);
            Array.Copy(BitConverter.GetBytes(VL_SecondsEndLatOrLon), 0, VL_Ret, 20, 4);
            return VL_Ret;
        }

        public void Dispose()
        {
            // After this, every getter and setter fails, since all of them use the image.
            image?.Dispose();
        }
    }
}
