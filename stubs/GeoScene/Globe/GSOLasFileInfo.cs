// Stand-in for GeoScene.Globe.GSOLasFileInfo (GeoScene globe engine, not served): reads the public header of a LAS point-cloud file for its extent.
using System;
using System.IO;
using System.Text;

namespace GeoScene.Globe
{
    public class GSOLasFileInfo
    {
        private double _minX, _maxX, _minY, _maxY, _minZ, _maxZ;
        private string _systemId = string.Empty;

        public string FilePath { get; set; }

        /// <summary>Reads the LAS header; false when the file is missing or not a LAS file.</summary>
        public bool startCheck()
        {
            try
            {
                using (BinaryReader r = new BinaryReader(File.OpenRead(FilePath)))
                {
                    if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "LASF")
                        return false;
                    r.BaseStream.Seek(26, SeekOrigin.Begin);
                    _systemId = Encoding.ASCII.GetString(r.ReadBytes(32)).TrimEnd('\0', ' ');
                    r.BaseStream.Seek(179, SeekOrigin.Begin);
                    _maxX = r.ReadDouble();
                    _minX = r.ReadDouble();
                    _maxY = r.ReadDouble();
                    _minY = r.ReadDouble();
                    _maxZ = r.ReadDouble();
                    _minZ = r.ReadDouble();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void getDataRange(out double minX, out double maxX, out double minY, out double maxY, out double minZ, out double maxZ)
        {
            minX = _minX;
            maxX = _maxX;
            minY = _minY;
            maxY = _maxY;
            minZ = _minZ;
            maxZ = _maxZ;
        }

        /// <summary>Whether the header's system identifier names a DJI device.</summary>
        public bool isDJIFile() => _systemId.IndexOf("DJI", StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>The EPSG code of the file's coordinate system; reading the GeoTIFF keys is the engine's work, so unknown (0).</summary>
        public int getEPSGCode() => 0;

        /// <summary>The file's WKT coordinate system; not read by the stand-in, so empty.</summary>
        public string getWKTGeoInfo() => string.Empty;
    }
}
