/*
 * Converts a TIF or TIFF source into an LRP file with the DataProcessing engine, set up as a
 * terrain import. ConvertData first lets the base class write the output path and caption into the
 * project entry. It then attaches success, progress and error handlers and starts processing.
 * Progress goes out through the base class events on a 0 to 100 scale: 0 at start, the engine's
 * step count while running, and 100 on success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GarneVex.DataProcessingBuilder;


namespace GarneVex.BasePlugin.Classes.Project.Tpz
{
    public class TifTiffToLrp : TpzDataInfo
    {
        public TifTiffToLrp(string sourceFilePath, GarneVex.Core.Interface.WorkSpace.Tpz.ITpz tpzinfo) : base(sourceFilePath, tpzinfo) 
        {
            // A terrain import with no value filter and no coordinate info; the MBT subclass
            // reuses this object and changes only the import type.
            ImportParam = new RasterImportParam();
            ImportParam.ImportType = Enum_ImportType.IT_Terrain;
            ImportParam.ThresholdValue = 0;
            ImportParam.IsUseValueFilter = false;
            ImportParam.IsUseCoordInfo = false;
        }

        public override string ConvertType
        {
            get
            {
                return "LRP";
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
                // Output goes into the project's data folder under the source's base name. If that
                // file exists, GetFileName adds a counter, so "dem.lrp" becomes "dem-1.lrp".
                string convertPath = Path.Combine(TpzDataDir, Path.GetFileNameWithoutExtension(SourceFilePath)+".lrp");
                if(File.Exists(convertPath))
                    convertPath = base.GetFileName(convertPath);
                return convertPath;
            }
        }

        public RasterImportParam ImportParam { get; set; }

        public override void ConvertData()
        {
            // Runs first so the project entry's data path and caption are set before the engine
            // starts.
            base.ConvertData();
            DataProcessing dataProcessing = new DataProcessing();
            dataProcessing.successEventHandler += (s, e)=>
            {
                // Clearing the captured variable makes any later callback skip Escape, so cleanup
                // runs only once.
                if (dataProcessing != null)
                {
                    dataProcessing.Escape();
                    dataProcessing = null;
                }
                this.OnConvertProgressEnd(new ConvertProgressArgs(){CurrentNum=100,TotalCount=100,FileName=this.FileName});
            };

            dataProcessing.processBarEventHandler += (s, e)=>
            {
                // Passes the engine's step count straight through as the current value out of 100.
                this.OnConvertProgressChange(new ConvertProgressArgs(){CurrentNum=e.CurrentTotalStep,TotalCount=100,FileName=this.FileName});
            };
            dataProcessing.errorEventHandler += (s, e)=>
            {
                if (dataProcessing != null)
                {
                    dataProcessing.Escape();
                    dataProcessing = null;
                    throw new Exception(e.ErrorInfo);
                }
            };

            this.OnConvertProgressStart(new ConvertProgressArgs(){CurrentNum=0,TotalCount=100,FileName=this.FileName});
            dataProcessing.ProcessingImageTif(new List<string> { SourceFilePath }, new List<string> { ConvertPath }, ImportParam);
        }
    }
}
