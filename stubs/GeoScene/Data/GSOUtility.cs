// Stand-in for GeoScene.Data.GSOUtility (GeoScene globe engine, not served): file helpers of the engine.
using System;
using System.IO;

namespace GeoScene.Data
{
    public static class GSOUtility
    {
        /// <summary>The folder where the contents of a KMZ file are unpacked: a folder under the temp path named after the file.</summary>
        public static string GetKMZFileTempDir(string kmzPath)
        {
            if (string.IsNullOrEmpty(kmzPath))
                return string.Empty;
            return Path.Combine(Path.GetTempPath(), "GeoSceneKmz", Path.GetFileNameWithoutExtension(kmzPath));
        }

        /// <summary>Whether a data file can serve as terrain: elevation rasters and terrain caches by extension.</summary>
        public static bool IsDatasetSupportTerrain(string path)
        {
            string ext = Path.GetExtension(path ?? string.Empty).ToLowerInvariant();
            return Array.IndexOf(new[] { ".tif", ".tiff", ".dem", ".img", ".lrp", ".lrc", ".terrain" }, ext) >= 0;
        }
    }
}
