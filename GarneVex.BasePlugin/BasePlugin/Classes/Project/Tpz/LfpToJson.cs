/*
 * Turns an lfp project into a photogrammetry config json beside it. When the flatten polygon file
 * named in the project exists, it also builds a tpkg from that file. Progress counts as one step:
 * 0 of 1 before any work and 1 of 1 after it. The json is skipped if it already exists, while the
 * tpkg is rebuilt on every run that finds the flatten file.
 */
using System;
using System.IO;
using GarneVex.CommonTools.Xml;
using GarneVex.Core.Interface.WorkSpace.Tpz;
using GarneVex.DataProcessingBuilder;
using DalnoLin.DataConvertor;
using DalnoLin.Data;
using DalnoLin.Utility;
using Path = System.IO.Path;


namespace GarneVex.BasePlugin.Classes.Project.Tpz
{
    /// <summary>
    /// lfp工程转换为Json，同时压平面也会转换为Tpkg文件
    /// </summary>
    public class LfpToJson : TpzDataInfo
    {
        public LfpToJson(string sourceFilePath, ITpz tpzinfo) : base(sourceFilePath, tpzinfo)
        {

        }

        public override string ConvertType
        {
            get
            {
                return "JSON";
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
                // The output sits beside the source, e.g. D:\p\a.lfp gives D:\p\a.json.
                return Path.ChangeExtension(SourceFilePath, ".json");
            }
        }
        public override string ConvertPathExt
        {
            get
            {
                return "与lfp文件同目录";
            }
        }
        public override void ConvertData()
        {
            // Start is raised before base.ConvertData, so if the base step throws, listeners have
            // seen a start but no end.
            OnConvertProgressStart(new ConvertProgressArgs { CurrentNum = 0, TotalCount = 1, FileName = FileName });
            base.ConvertData();
            // An existing json is kept and not regenerated.
            if (!File.Exists(ConvertPath))
            {
                // The null cast to ProjectionInfo selects the overload taking that type, passing
                // no projection.
                Toolkit.GeneratePhotogrammetryConfigFile(SourceFilePath, ConvertPath, (ProjectionInfo)null);
            }
            // The lfp is parsed after the json step, so a read failure throws once the json may
            // already be written.
            XmlLfp lfp = XmlHelper.ReadXml<XmlLfp>(SourceFilePath);
            // FlattenPolygon3Ds is resolved against the lfp file's directory.
            string flattenPath = CommonTools.PathWrap.GetFullPathName(Path.GetDirectoryName(SourceFilePath), lfp.FlattenPolygon3Ds);
            if (File.Exists(flattenPath))
            {
                // The name is appended without a separator, e.g. D:\p\a.lfp gives
                // D:\p\aFlatten.tpkg.
                string tpkgPath = Path.Combine(Path.GetDirectoryName(SourceFilePath), Path.GetFileNameWithoutExtension(SourceFilePath) + "Flatten.tpkg");
                if (File.Exists(tpkgPath))
                {
                    // If the old package cannot be deleted, the error is ignored and the build
                    // still runs.
                    try
                    {
                        File.Delete(tpkgPath);
                    }
                    catch (Exception)
                    {

                    }
                }
                TpkgImporter tpk = new TpkgImporter();
                tpk.SetInputFilePath(flattenPath);
                tpk.SetOutputFilePath(tpkgPath);
                // The builder's own progress is not forwarded, so overall progress stays at 0 of 1
                // until Build returns.
                tpk.BIDGetProgressInfoEvent += (e) =>
                {
                };
                tpk.Build();
            }
            // This end event is reached only when no earlier step threw.
            OnConvertProgressEnd(new ConvertProgressArgs { CurrentNum = 1, TotalCount = 1, FileName = FileName });
        }
    }
}
