/*
 * Picks the conversion handler for a file by its extension, ignoring case. TIF and TIFF go to the
 * LRP converter when isTerrain is true and to the MBTiles converter otherwise. KML/KMZ and LFP
 * have their own converters. Any other extension gets a plain base entry whose convert type and
 * path read "--".
 */
using System.IO;
using GarneVex.Core.Interface.WorkSpace.Tpz;


namespace GarneVex.BasePlugin.Classes.Project.Tpz
{
    public class TpzDataFactory
    {
        public TpzDataInfo GetTpzDataInfoByFilePath(string filePath, ITpz tpz, bool isTerrain = false)
        {
            string extension = Path.GetExtension(filePath);
            TpzDataInfo tpzDataInfo = null;
            // Path.GetExtension returns an empty string for a name without an extension, so such
            // files fall through to the base entry below.
            switch (extension.ToLower())
            {
                case ".tif":
                case ".tiff":
                    if (isTerrain)
                    {
                        tpzDataInfo= new TifTiffToLrp(filePath, tpz);
                    }
                    else
                    {
                        tpzDataInfo= new TifTiffToMbt(filePath, tpz);
                    }

                    break;

                case ".kml":
                case ".kmz":
                    tpzDataInfo = new KmlKmzToTpkg(filePath, tpz);
                    break;
                case ".lfp":
                    tpzDataInfo = new LfpToJson(filePath, tpz);
                    break;
            }

            if (tpzDataInfo == null)
            {
                tpzDataInfo = new TpzDataInfo(filePath, tpz);
            }

            return tpzDataInfo;
        }
    }
}
