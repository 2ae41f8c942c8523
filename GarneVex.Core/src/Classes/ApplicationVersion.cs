/*
 * Plain data holder pairing a version string with two URL strings.
 */
namespace GarneVex.Core.Classes
{
    public class ApplicationVersion
    {
        public string Version { get; set; }
        public string UpdatePackageUrl { get; set; }
        public string SoftWareDownloadedUrl { get; set; }
    }
}
