/*
 * Converts a KML or KMZ source file into a .tpkg package and reports progress while doing so. The
 * output path depends on which layer type the Tpz info is, and the conversion counts the features
 * before converting and then raises start, per-feature and end progress events.
 */
using System;
using GarneVex.Core.Interface.PopupContent;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Interface.WorkSpace.Tpz;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;
using DalnoLin.Scene;
using DalnoLin.Utility;
using System.IO;
using Path = System.IO.Path;


namespace GarneVex.BasePlugin.Classes.Project.Tpz
{
    /// <summary>
    /// kml，kmz转换为tpkg
    /// </summary>
    public class KmlKmzToTpkg : TpzDataInfo
    {
        public KmlKmzToTpkg(string sourceFilePath, ITpz tpzinfo) : base(sourceFilePath, tpzinfo)
        {

        }

        public override string ConvertType
        {
            get
            {
                return "TPKG";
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
                // For a built-in feature layer, the package goes into a folder named after the tpz
                // file, beside it: tpz C:\a\b.tpz with source x.kml gives C:\a\b\x.tpkg.
                if (TpzInfo is TxBuiltInFeatureLayer)
                {
                    string dir = Path.Combine(Path.GetDirectoryName(TpzInfo.TpzPath),
                        Path.GetFileNameWithoutExtension(TpzInfo.TpzPath));
                    string filePath = Path.Combine(dir, Path.GetFileNameWithoutExtension(SourceFilePath) + ".tpkg");
                    return filePath;
                }
                else if (TpzInfo is TxFavoritesLayer)
                {
                    string filePath = Path.Combine(Path.GetDirectoryName(TpzInfo.TpzPath), Path.GetFileNameWithoutExtension(SourceFilePath) + ".tpkg");
                    return filePath;
                }
                else
                {
                    // For any other layer the package goes in TpzDataDir, and GetFileName supplies
                    // the path instead when a file with that name already exists.
                    string filePath = Path.Combine(TpzDataDir, Path.GetFileNameWithoutExtension(SourceFilePath) + ".tpkg");
                    if (File.Exists(filePath))
                        filePath = GetFileName(filePath, 0);
                    return filePath;
                }
            }
        }
        public override void ConvertData()
        {
            base.ConvertData();
            FeatureLayer layer = new FeatureLayer(SourceFilePath);
            // The layer is opened only to count its features and is disposed before conversion.
            // The extra one makes the total reachable only by the end event, which sets CurrentNum
            // to totalCount.
            int totalCount = Tools.GetFeatureCount(layer.Root) + 1;
            layer.Dispose();
            int currentNum = 0;
            OnConvertProgressStart(new ConvertProgressArgs { CurrentNum = currentNum, TotalCount = totalCount, FileName = FileName });
            // Each converted feature is passed to FeatureAnaly, then the counter advances and a
            // progress event is raised.
            bool isSuc = FileFormatConverter.KmlToTpkg(SourceFilePath, ConvertPath, (f) =>
             {
                 PopupManager.PopupFactory.FeatureAnaly(f, SourceFilePath);
                 currentNum++;
                 OnConvertProgressChange(new ConvertProgressArgs { CurrentNum = currentNum, TotalCount = totalCount, FileName = FileName });
             });
            // On failure, no end event follows the start event already sent.
            if (!isSuc)
            {
                throw new Exception("转换失败");
            }
            OnConvertProgressEnd(new ConvertProgressArgs { CurrentNum = totalCount, TotalCount = totalCount, FileName = FileName });

        }

    }
}
