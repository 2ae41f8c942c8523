/*
 * Variant of the TIF/TIFF conversion that writes an MBTiles file instead of LRP. It inherits the
 * whole conversion and event flow and changes only the import type to image, the type label and
 * the output extension.
 */
using System.IO;
using GarneVex.DataProcessingBuilder;

namespace GarneVex.BasePlugin.Classes.Project.Tpz
{
    public class TifTiffToMbt:TifTiffToLrp
    {
        public TifTiffToMbt(string sourceFilePath, GarneVex.Core.Interface.WorkSpace.Tpz.ITpz tpzinfo) : base(sourceFilePath, tpzinfo)
        { 


            // The base constructor has already built ImportParam with the terrain settings, so
            // only the import type is switched here.
            ImportParam.ImportType =Enum_ImportType.IT_Image;
           
        }

        public override string ConvertType
        {
            get
            {
                return "MBT";
            }

        }
        public override string ConvertStatus
        {
            get
            {
                return "可转换";
            }
        }

        public override string ConvertPath
        {
            get
            {
                string convertPath = Path.Combine(TpzDataDir, Path.GetFileNameWithoutExtension(SourceFilePath) + ".mbtiles");
                if(File.Exists(convertPath))
                    convertPath = GetFileName(convertPath);
                return convertPath;
            }
        }
    }
}
