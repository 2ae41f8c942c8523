/*
 * Base description of one source file being brought into a project: its path and type, where
 * converted output goes, and how conversion progress is reported. The project folder comes from
 * TpzPath on the ITpz entry, and converted data goes into a subfolder of it. Subclasses override
 * ConvertType, ConvertPath and ConvertData. The base ConvertData writes the output path, relative
 * to the project folder, and a caption back into the entry, and the On methods raise the progress
 * events.
 */
using System;
using System.IO;
using GarneVex.CommonTools;
using GarneVex.Core.Interface.WorkSpace.Tpz;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.Classes.Project
{
    public class TpzDataInfo
    {
        public event EventHandler<ConvertProgressArgs> ConvertProgressStart;
        public event EventHandler<ConvertProgressArgs> ConvertProgressChange;

        public event EventHandler<ConvertProgressArgs> ConvertProgressEnd;
        public TpzDataInfo(string sourceFilePath,ITpz tpzinfo)
        {
            SourceFilePath = sourceFilePath;
            // Stored once, in upper case without the dot, so "scene.tif" gives "TIF" and a file
            // with no extension gives an empty string.
            SourceFileType = Extension.ToUpper().Replace(".","");
            TpzInfo = tpzinfo;
        }

        public string Extension => Path.GetExtension(SourceFilePath);
        public string FileName => Path.GetFileName(SourceFilePath);
        public ITpz TpzInfo { get;set; }

        /// <summary>
        /// 真实地址
        /// </summary>
        public string TpzDir
        {
            get
            {
                // Requires TpzInfo to be set; the project file's folder is the root for the data
                // folder and for relative paths.
                var tpzPath = TpzInfo.TpzPath;
                var tpzDir = Path.GetDirectoryName(tpzPath);
                return tpzDir;
            }
        }
        public string TpzDataDir
        {
            get
            {
                // Converted outputs go into the "数据" subfolder next to the project file.
                string dataDir=Path.Combine(TpzDir, "数据");
                return dataDir;
            }
        }
        public string SourceFilePath { get;set;}
        public string SourceFileType { get; set; }
        public virtual string ConvertType
        {
            get { return "--"; }
        }

        /// <summary>
        /// Starts as the unsupported label ("不支持"). The base status can be overwritten; the
        /// converters return fixed values instead.
        /// </summary>
        private string _convertStatus = "不支持";
        public virtual string ConvertStatus
        {
            get { return _convertStatus; }
            set { _convertStatus = value; }
        }

        /// <summary>
        /// Defaults to ConvertPath; subclasses may override it separately.
        /// </summary>
        public virtual string ConvertPathExt
        {
            get { return ConvertPath; }
        }

        /// <summary>
        /// "--" marks that this type has no conversion output.
        /// </summary>
        public virtual string ConvertPath
        {
            get { return "--"; }
        }

        public void OnConvertProgressStart(ConvertProgressArgs args)
        {
            ConvertProgressStart?.Invoke(this, args);
        }
        public void OnConvertProgressEnd(ConvertProgressArgs args)
        {
            ConvertProgressEnd?.Invoke(this, args);
        }

        public void OnConvertProgressChange(ConvertProgressArgs args)
        {
            ConvertProgressChange?.Invoke(this, args);
        }

       

       
        public virtual void ConvertData()
        {
            if (TpzInfo != null)
            {
                // Stores the output location relative to the project folder, using PathWrap.
                TpzInfo.DataPath = PathWrap.GetRelativePath(TpzDir,ConvertPath) ;
                // Favorites layers always get the fixed caption "标注标绘"; every other entry is
                // captioned with the output file name.
                if (TpzInfo is TxFavoritesLayer)
                {
                    TpzInfo.Caption = "标注标绘";
                }
                else
                    TpzInfo.Caption = Path.GetFileName(ConvertPath);
            }
                
        }

        /// <summary>
        /// Recursively adds a counter until the name is free. The suffix is added to the current
        /// candidate, so counters stack: if "a.lrp" is taken the next try is "a-1.lrp", and if that
        /// is taken too it becomes "a-1-2.lrp", not "a-2.lrp".
        /// </summary>
        public string GetFileName(string filePath, int index=0)
        {
            if (File.Exists(filePath))
            {
                index++;
                var extension = Path.GetExtension(filePath);
                var dirPath = Path.GetDirectoryName(filePath);
                filePath =Path.Combine(dirPath,
                     $"{Path.GetFileNameWithoutExtension(filePath)}-{index}{extension}");
                filePath=GetFileName(filePath,index);
            }

            return filePath;
        }
    }

    /// <summary>
    /// The converters here always set TotalCount to 100, so CurrentNum reads as a percentage.
    /// </summary>
    public class ConvertProgressArgs : EventArgs
    {
        public double TotalCount { get; set; }
        public double CurrentNum { get; set; }
        public string FileName { get;set; }
    }
}
