// Stand-in for GeoScene.Engine.GSOJsonFileInfo (GeoScene globe engine, not served): looks into a 3D tiles JSON file to tell what it holds (by the names it contains).
using System;
using System.IO;
using GeoScene.Globe;

namespace GeoScene.Engine
{
    public class GSOJsonFileInfo
    {
        private string _text = string.Empty;

        public string FilePath { get; set; }

        public EnumCheckJsonType CheckMode { get; set; }

        public void startCheck()
        {
            try
            {
                _text = File.Exists(FilePath) ? File.ReadAllText(FilePath) : string.Empty;
            }
            catch (Exception)
            {
                _text = string.Empty;
            }
        }

        private bool Has(string word) => _text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>A tileset whose content is point data (.pnts tiles) is a point cloud.</summary>
        public bool isPointCloud() => Has(".pnts");

        public bool hasPointCloudRGB() => isPointCloud() && Has("RGB");

        public bool hasPointCloudIntensity() => isPointCloud() && Has("Intensity");

        public bool hasPointCloudReturnNumber() => isPointCloud() && Has("ReturnNumber");

        public EnumLayerType getType() => isPointCloud() ? EnumLayerType.PointLayer : EnumLayerType.TModelLayer;
    }
}
