// Stand-in for ExifLib.ExifTags (ExifLib is not served): the EXIF tags the callers read, numbered as in the EXIF standard.
namespace ExifLib
{
    public enum ExifTags
    {
        // GPS IFD
        GPSLatitude = 0x0002,
        GPSLongitude = 0x0004,
        GPSAltitude = 0x0006,

        // EXIF sub-IFD
        DateTimeOriginal = 0x9003,
        MakerNote = 0x927C
    }
}
