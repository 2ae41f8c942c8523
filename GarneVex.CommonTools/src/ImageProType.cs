/*
 * Numeric identifiers for image metadata: GPS latitude, longitude, altitude and capture time.
 */
namespace GarneVex.CommonTools
{
    public enum ImageProType
    {
        GPSLatitude = 0x0002//图片纬度
        , GPSLongitude = 0x0004 //图片经度
        , GPSAltitude = 0x0006 //图片海拔
        , PhotographTime = 0x9003 //拍摄时间
    }
}
