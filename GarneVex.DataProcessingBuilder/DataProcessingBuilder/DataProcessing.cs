/*
 * Wraps several external build and convert engines behind one event interface: raster import,
 * point cloud to 3D tiles, SKP model to 3D tiles, vector to LCAD, feature group to CAD, LCAD to
 * CAD, plus writing .lfp descriptor files for osgb tile sets. Each Processing method creates its
 * engine in a field, attaches a progress handler, sets recentlyBuildFilePath, and runs the build
 * synchronously. Its finally block (or the loop body, for rasters) then detaches the handler, sets
 * Escape and disposes the engine. The handlers turn engine callbacks into processBarEventHandler,
 * errorEventHandler and successEventHandler events; success carries recentlyBuildFilePath. The
 * .lfp path finds the data root from metadata.xml, picks a root model or tile files, merges their
 * bounds with computeBounds and writes an XmlLfp.
 */
using GarneVex.CommonTools.Xml;
using CalreRix.Engine;
using CalreRix.Parameter;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DalnoLin.Data;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.CommonTools;

namespace GarneVex.DataProcessingBuilder
{
    /// <summary>
    /// 数据处理器
    /// </summary>
    public class DataProcessing
    {
        #region Events
        /// <summary>
        /// 数据导入完成后
        /// </summary>
        public event DataProcessingSucessEventHandler successEventHandler;
        /// <summary>
        /// 数据导入错误
        /// </summary>
        public event DataProcessingErrorEventHandler errorEventHandler;
        /// <summary>
        /// 导入进度
        /// </summary>
        public event DataProcessingBarEventHandler processBarEventHandler;

        #endregion

        #region Fileds
        /// <summary>
        /// 遥感影像导入器
        /// </summary>
        PribeVikRasterImporter rasterImporter;
        /// <summary>
        /// 倾斜摄影转为3D模型数据导入器
        /// </summary>
        PribeVikPointCloudTo3DTilesBuilder pointCloud23DTilesBuilder;
        /// <summary>
        /// SketchUp模型导入器
        /// </summary>
        PribeVik3DTilesBuilder TX3DTilesBuilder;
        /// <summary>
        /// 矢量数据导入器
        /// </summary>
        PribeVikVector2LCADBuilder lcadConverter;
        /// <summary>
        /// cad数据转换器
        /// </summary>
        DalnoLin.DataConvertor.TpkgConvertor cadConverter;
        /// <summary>
        /// lcad转cad
        /// </summary>
        DalnoLin.DataConvertor.VectorConvertor lcadToCadVectorConvertor;
        /// <summary>
        /// 最近一次构建的文件路径
        /// </summary>
        private List<string> recentlyBuildFilePath = new List<string>();
        /// <summary>
        /// 出错的文件
        /// </summary>
        private List<string> tifErrortBuildFilePath = new List<string>();
        /// <summary>
        /// 最近一次构建文件索引
        /// </summary>
        private int recentlyBuildIndex = 0;
        /// <summary>
        /// 数据包文件夹存放oosgb格式支持的几种格式，项目中使用的都是.osgb,后续如果需要支持新格式,仅添加到此处。
        /// </summary>
        private List<string> formats = new List<string>() { ".osgb", ".osg" };
        #endregion

        /// <summary>
        /// 处理影像数据
        /// </summary>
        /// <param name="srcFilePaths"></param>
        /// <param name="destFilePaths"></param>
        /// <param name="importParam"></param>
        public void ProcessingImageTif(List<string> srcFilePaths, List<string> destFilePaths, RasterImportParam importParam)
        {
            // Any exception ends the whole batch. It is reported through errorEventHandler and
            // then raised again, so the caller gets both the event and the exception.
            try
            {
                // Sources and destinations are paired by index. A count mismatch reports an error
                // and returns before any batch state is reset.
                if (srcFilePaths.Count != destFilePaths.Count)
                {
                    errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                    {
                        ErrorInfo = "源数据数量与目标路径数量不一致"
                    });
                    return;
                }

                // Resets the state that BatchRasterImporter_BIDGetProgressInfoEvent uses to track
                // which file of the batch each callback belongs to.
                tifErrortBuildFilePath = new List<string>();
                // This holds the caller's own list object, not a copy. The error handling in the
                // callback later removes failed paths from it, so the caller's destFilePaths
                // changes too.
                recentlyBuildFilePath = destFilePaths;
                // The callback advances this index once per finished or failed file. It is the
                // position used to read recentlyBuildFilePath and to fill ErrorFileIndex.
                recentlyBuildIndex = 0;
                for (int i = 0; i < srcFilePaths.Count; i++)
                {
                    #region impot data
                    // Each file gets a fresh importer. The previous one was disposed and nulled at
                    // the end of the last iteration.
                    rasterImporter = new CalreRix.Engine.PribeVikRasterImporter();
                    //设置导入的数据文件类型
                    rasterImporter.SetImportType((CalreRix.Engine.Enum_ImportType)importParam.ImportType);

                    //设置投影
                    var txPrjFile = System.IO.Path.ChangeExtension(srcFilePaths[0], ".txprj");
                    // Writes the coordinate description for this batch. The importer is only given
                    // the file below, and only when CoordInfo is non-null and the file exists on
                    // disk.
                    CoordinateHelper.GenerateTxprjFile(txPrjFile, importParam.CoordInfo);
                    // Source and output are taken from the same index i, which keeps the pairing
                    // checked above.
                    rasterImporter.SetSourceFile(srcFilePaths[i]); //源文件位置
                    rasterImporter.SetOutputFileName(destFilePaths[i]); //导入后的文件位置

                    if (importParam.CoordInfo != null && System.IO.File.Exists(txPrjFile))
                    {
                        rasterImporter.SetSRSFile(txPrjFile);
                    }

                    // The handler is attached per importer instance and removed again right after
                    // Import returns.
                    rasterImporter.BIDGetProgressInfoEvent += new CalreRix.Parameter.BIDGetProgressInfoEventHandler(BatchRasterImporter_BIDGetProgressInfoEvent); //进度条事件
                    //设置栅格影像的底图滤色性能，如果不需要此功能，也可以使用默认构造函数初始化参数对象即可。
                    //【 1】设置RGB 过滤
                    if (importParam.IsUseValueFilter)
                    {
                        // RGB and terrain filter values are passed only when IsUseValueFilter is
                        // set; otherwise the importer keeps its defaults.
                        rasterImporter.SetFilterParament(importParam.RGBValue, importParam.TerrainFliterValue,
                           importParam.ThresholdValue);
                    }

                    // Called synchronously, inside the loop. The per-batch fields reset above must
                    // already hold this batch's values when the importer reports progress or
                    // errors.
                    rasterImporter.Import(); //不能加锁异步导入，因为此时导入的错误会无法通过回调获得
                    if (rasterImporter != null)
                    {
                        // Cleanup order matters: detach first, then set Escape, then Dispose.
                        // Nulling the field afterwards makes UnsubscribeProcessEvent and Escape
                        // skip this instance.
                        rasterImporter.BIDGetProgressInfoEvent -= BatchRasterImporter_BIDGetProgressInfoEvent; //进度条事件                   
                        rasterImporter.Escape = true;//执行Close方法，会销毁当前构建类释放相关资源，但与Com对象指针不同，Close后的构建类还可以重复使用，Escape后不能
                        rasterImporter.Dispose();
                        rasterImporter = null;
                    }

                    #endregion
                }

            }
            catch (Exception ex)
            {
                // The event is raised before the exception is raised again, so subscribers get the
                // message even when the caller does not catch.
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = "处理失败，请重新选择投影！",
                    ErrorFileIndex = srcFilePaths.Count - 1,
                    Exception = ex
                });
                throw ex;
            }
            finally
            {

            }


        }

        /// <summary>
        /// 倾斜影像LAS转3DTiles
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <param name="outPutFile"></param>
        /// <param name="coordInfo"></param>
        /// <param name="point3D"></param>
        /// <param name="isCustomCenter"></param>
        /// <param name="isPart"></param>
        /// <param name="sourceFileIsLonLat"></param>
        public void ProcessingLASto3DTiles(string srcFilePath, string outPutFile, CoordinateInfo coordInfo, DalnoLin.Data.GeoPoint point3D, bool isCustomCenter, bool isPart, bool sourceFileIsLonLat)
        {
            // Exceptions are reported as a projection problem and not raised again. Engine cleanup
            // happens in finally on every path, including the early returns below.
            try
            {
                // Kept in a field so UnsubscribeProcessEvent and Escape can reach the builder
                // while StartBuild is running.
                pointCloud23DTilesBuilder = new PribeVikPointCloudTo3DTilesBuilder();

                string outPutFileName = System.IO.Path.GetFileNameWithoutExtension(outPutFile);

                //倾斜影像转为3DTiles的进度                
                pointCloud23DTilesBuilder.BIDGetProgressInfoEvent += new BIDGetProgressInfoEventHandler(BIDGetProgressInfoEvent);
                // The LAS source and the output path must both be set before StartBuild.
                pointCloud23DTilesBuilder.SetSourceFile(srcFilePath);//设置las文件的路径
                pointCloud23DTilesBuilder.SetOutputFileName(outPutFile);//设置输出的文件路径
                                
                // The projection file goes next to the LAS source, with the same base name and a
                // .txprj extension.
                var txPrjFile = System.IO.Path.ChangeExtension(srcFilePath, ".txprj");
                // Set before the build, so a completion callback reports exactly this one output
                // path.
                recentlyBuildFilePath = new List<string>() { outPutFile };
                // Projection choice, in priority order: sourceFileIsLonLat forces a plain lon/lat
                // description; otherwise coordInfo is used when non-null; otherwise only the
                // centre point point3D is described. For example, sourceFileIsLonLat = true with a
                // non-null coordInfo ignores coordInfo entirely.
                if (sourceFileIsLonLat)
                {
                    bool isSave2 = CoordinateHelper.GenerateTxprjFile(txPrjFile, new CoordinateInfo() { CoordType = EnumCoordType.LonLat });

                    if (!isSave2)
                    {
                        // A failed write stops before the build. Because the return is inside try,
                        // the finally block still detaches and disposes the builder.
                        errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                        {
                            ErrorInfo = "生成txprj文件失败！"
                        });
                        return;
                    }
                }
                else
                {
                    if (coordInfo != null)
                    {
                        bool isSave2 = CoordinateHelper.GenerateTxprjFile(txPrjFile, coordInfo);
                        if (!isSave2)
                        {
                            errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                            {
                                ErrorInfo = "生成txprj文件失败！"
                            });
                            return;
                        }
                    }
                    else
                    {
                        // Only CenterPnt is filled here, so the generated file describes just the
                        // centre point and no coordinate type.
                        bool isSave2 = CoordinateHelper.GenerateTxprjFile(txPrjFile, new CoordinateInfo()
                        {
                            CenterPnt = point3D
                        });
                        if (!isSave2)
                        {
                            errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                            {
                                ErrorInfo = "生成txprj文件失败！"
                            });
                            return;
                        }
                    }
                }                

                // The SRS is attached only if the file is actually on disk after generation.
                if (System.IO.File.Exists(txPrjFile))
                {
                    pointCloud23DTilesBuilder.SetSRSFile(txPrjFile);
                }

                // The return value is not used. Success is reported only through
                // BIDGetProgressInfoEvent when the progress ratio reaches 1.
                var isSave = pointCloud23DTilesBuilder.StartBuild();
            }
            catch (Exception ex)
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = "请重新选择投影！",
                    Exception = ex
                });
            }
            finally
            {
                // Removing a handler through a new delegate instance works because C# delegate
                // equality compares the target object and the method.
                if (pointCloud23DTilesBuilder != null)
                {
                    pointCloud23DTilesBuilder.BIDGetProgressInfoEvent -= new BIDGetProgressInfoEventHandler(BIDGetProgressInfoEvent);
                    pointCloud23DTilesBuilder.Escape = true;
                    pointCloud23DTilesBuilder.Dispose();
                    pointCloud23DTilesBuilder = null;
                }
            }

        }

        /// <summary>
        /// 复制目录
        /// </summary>
        /// <param name="sourceDirPath"></param>
        /// <param name="destDirPath"></param>
        private void CopyDirectory(string sourceDirPath, string destDirPath)
        {
            // A missing source directory is a silent no-op, and nothing is created at the
            // destination.
            if (!System.IO.Directory.Exists(sourceDirPath))
            {
                return;
            }

            if (!System.IO.Directory.Exists(destDirPath))
            {
                // The destination is created on demand. The recursive call below makes each
                // subdirectory this way.
                System.IO.Directory.CreateDirectory(destDirPath);
            }

            // 复制文件
            string[] files = System.IO.Directory.GetFiles(sourceDirPath);
            foreach (string file in files)
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);
                string destPath = System.IO.Path.Combine(destDirPath, fileInfo.Name);
                // Existing files at the destination are overwritten (overwrite flag true).
                fileInfo.CopyTo(destPath, true);
            }

            // 递归复制子目录
            string[] subDirectories = System.IO.Directory.GetDirectories(sourceDirPath);
            foreach (string subDirectory in subDirectories)
            {
                System.IO.DirectoryInfo subDirInfo = new System.IO.DirectoryInfo(subDirectory);
                string destSubDirPath = System.IO.Path.Combine(destDirPath, subDirInfo.Name);
                // Recurses depth-first. Each call creates its own destination subdirectory, so the
                // tree shape is kept.
                CopyDirectory(subDirectory, destSubDirPath);
            }

        }

        /// <summary>
        /// 导入skp转3dTiles
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <param name="outPutFilePath"></param>
        /// <param name="coordInfo"></param>
        /// <param name="unit">单位 0米 1厘米 2毫米 3英寸</param>
        public void ProcessingSkpto3DTiles(string srcFilePath, string outPutFilePath, GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateInfo coordInfo, int unit = 0)
        {
            // Created outside the try, so an exception from the constructor reaches the caller and
            // is not reported through errorEventHandler.
            TX3DTilesBuilder = new CalreRix.Engine.PribeVik3DTilesBuilder();
            try
            {
                TX3DTilesBuilder.BIDGetProgressInfoEvent += new CalreRix.Parameter.BIDGetProgressInfoEventHandler(BIDGetProgressInfoEvent);
                TX3DTilesBuilder.SetSourceFile(srcFilePath);
                TX3DTilesBuilder.SetOutputFileName(outPutFilePath);
                // The output directory is created when missing, so the builder can write to a path
                // that does not exist yet.
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(outPutFilePath)))
                {
                    //如果此文件不存在，则创建
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(outPutFilePath));
                }

                // Without coordInfo no SRS is set. If GenerateTxprjFile returns false, the build
                // still runs, just without an SRS file.
                if (coordInfo != null)
                {
                    var txPrjFile = System.IO.Path.ChangeExtension(srcFilePath, ".txprj");
                    if (CoordinateHelper.GenerateTxprjFile(txPrjFile, coordInfo))
                    {
                        TX3DTilesBuilder.SetSRSFile(txPrjFile);
                    }
                }
                // Set before Build, so the completion callback reports this one output.
                recentlyBuildFilePath = new List<string>() { outPutFilePath };
                // The integer is cast directly to Enum_UnitType. Values outside the enum pass
                // through the cast unchanged.
                TX3DTilesBuilder.SetUnitType((Enum_UnitType)unit);
                TX3DTilesBuilder.UseAddRefine = true;
                // The return value is not used. Completion and errors are reported through
                // BIDGetProgressInfoEvent.
                var isSave = TX3DTilesBuilder.Build();
            }
            catch (Exception e)
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = "处理失败，请重新选择投影！",
                    Exception = e
                });
            }
            finally
            {
                // Same teardown sequence as the other builders. The null check also covers the
                // case where Escape() has already cleared the field.
                if (TX3DTilesBuilder != null)
                {
                    TX3DTilesBuilder.BIDGetProgressInfoEvent -= new CalreRix.Parameter.BIDGetProgressInfoEventHandler(BIDGetProgressInfoEvent);
                    TX3DTilesBuilder.Escape = true;
                    TX3DTilesBuilder.Dispose();
                    TX3DTilesBuilder = null;
                }
            }
        }

        /// <summary>
        /// 导入元数据
        /// </summary>
        /// <param name="metaData"></param>
        /// <param name="position"></param>
        /// <param name="metadataPath"></param>
        /// <param name="lfpPath"></param>
        public void ProcessingMeteDataToLfpWithMetaData(MetaData metaData, Point3d position, string metadataPath, string lfpPath = "")
        {
            // With no explicit path, the .lfp goes next to metadata.xml and is named after the
            // data package. getLfpPath returns "" when no data root is found.
            if (string.IsNullOrWhiteSpace(lfpPath))
            {
                lfpPath = getLfpPath(metadataPath);
            }
            // ReadMetadata returns (0,0,0) when the metadata is missing, has no SRS or origin, has
            // an unparsable EPSG code, or uses LOCAL. All of these cases end here with an error
            // and no file is written.
            if (position.X == 0 && position.Y == 0)
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = "实景三维数据解析失败，请联系 400-555-0100 提供技术支持。"
                });
                return;
            }
            List<string> nodes = new List<string>();
            // Starts empty. The first computeBounds call with isSetValue true seeds it, and later
            // calls only widen it.
            LfpRange lfpRange = new LfpRange();

            // An empty result means none of the layouts checked by getRootDir matched.
            string rootDir = getRootDir(metadataPath);
            if (string.IsNullOrWhiteSpace(rootDir))
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = "未找到相关数据，请检查是否有\"Data\"或者\"terra_osgbs\"等数据目录。"
                });
                return;
            }

            // getRootOsgb returns "" or null when no root model exists. Both fall through to the
            // per-tile branch.
            string rootOsgbPath = getRootOsgb(rootDir);
            if (!string.IsNullOrWhiteSpace(rootOsgbPath))
            {
                // Fixed progress steps for the single-file case: 10 before loading the root model,
                // 90 after.
                processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs()
                {
                    CurrentTotalStep = 10
                });
                // A single root model supplies the whole range and becomes the only node.
                computeBounds(rootOsgbPath, position, lfpRange, true);
                // Node paths are stored relative to the directory of the .lfp file, so the data
                // package can be moved together with its .lfp.
                nodes.Add(PathWrap.GetRelativePath(System.IO.Path.GetDirectoryName(lfpPath), rootOsgbPath));
                processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs()
                {
                    CurrentTotalStep = 90
                });
            }
            else
            {
                // One node per tile subdirectory whose model file is named after the folder.
                var osgbFiles = getOsgbFiles(rootDir);
                for (int i = 0; i < osgbFiles.Count; i++)
                {
                    // Every tile file becomes a node; folders without a matching model file are
                    // left out by getOsgbFiles.
                    nodes.Add(PathWrap.GetRelativePath(System.IO.Path.GetDirectoryName(lfpPath), osgbFiles[i]));
                }
                // Bounds are sampled from at most 10 tiles. The count is divided as integers
                // before the conversion to double. For example, 25 tiles gives step 2 and indices
                // 0, 2, …, 18; 7 tiles gives step 1, indices 0–6, and the loop stops at index 7.
                double step = osgbFiles.Count > 10 ? osgbFiles.Count / 10 : 1;
                for (int i = 0; i < 10; i++)
                {
                    int index = (int)((i) * step);
                    // Stops once the sampled index passes the end of the list, which happens
                    // whenever there are fewer than 10 tiles.
                    if (index >= osgbFiles.Count)
                    {
                        break;
                    }
                    // Only the first sample seeds the range; the rest widen it.
                    computeBounds(osgbFiles[index], position, lfpRange, i == 0);
                    // Progress is the sampled position as a percentage, for example floor(18 / 25
                    // × 100) = 72.
                    processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs()
                    {
                        CurrentTotalStep = (int)System.Math.Floor((index + 0.0) / osgbFiles.Count * 100)
                    });
                }
            }
            // Both branches report 90 before the file is written.
            processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs()
            {
                CurrentTotalStep = 90
            });
            var lfpName = System.IO.Path.GetFileNameWithoutExtension(lfpPath);
            XmlLfp m_lfp = new XmlLfp();
            m_lfp.Name = lfpName;
            // Detects the package type again from the location of metadata.xml, independently of
            // the root found above.
            m_lfp.LfpOsgbType = getOsgbType(metadataPath);
            // The invariant culture makes every number use '.' as the decimal mark, so the
            // comma-separated "X,Y,Z" can be parsed back on any locale.
            m_lfp.Position = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", position.X, position.Y, position.Z);
            m_lfp.Range = lfpRange;
            m_lfp.NodeList = nodes;
            // For an ENU source, ReadMetadata sets metaData to null, so the written .lfp then has
            // no metadata element value.
            m_lfp.MetaData = metaData;
            GarneVex.CommonTools.Xml.XmlHelper.WriteXml(m_lfp, lfpPath);
            processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs()
            {
                CurrentTotalStep = 100
            });
            // The sender is the written XmlLfp, not this processor, so subscribers can read the
            // result object from the sender.
            successEventHandler?.Invoke(m_lfp, new DataProcessingSucessEventArgs()
            {
                FilePath = new List<string>() { lfpPath }
            });
        }


        /// <summary>
        /// Looks for a MergeRoot folder inside dirPath, then in its parent. If neither exists, it
        /// searches dirPath itself. A missing directory returns "", and a folder with no match
        /// returns null from getRootOsgbFile.
        /// </summary>
        private string getRootOsgb(string dirPath)
        {
            if (!System.IO.Directory.Exists(dirPath))
            {
                return "";
            }
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(dirPath);
            //DJI/Data/MergeRoot.osgb
            //CC/Data/BlockX_X/BlockX_X.osgb
            var dirs = di.GetDirectories("MergeRoot");
            if (dirs.Length == 0)
            {
                dirs = di.Parent.GetDirectories("MergeRoot");
            }
            if (dirs.Length > 0)
            {
                return getRootOsgbFile(dirs[0].FullName);
            }
            else
            {
                return getRootOsgbFile(dirPath);
            }
        }

        /// <summary>
        /// Search priority: MergeRoot first, then Model, then Block. Within each name the formats
        /// list order applies, so .osgb wins over .osg. For example, a folder holding Model.osg and
        /// Block.osgb returns Model.osg.
        /// </summary>
        private string getRootOsgbFile(string dirPath)
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(dirPath);
            foreach (var format in formats)
            {
                var files = di.GetFiles("MergeRoot" + format);
                if (files.Length > 0)
                {
                    return files[0].FullName;
                }
            }
            foreach (var format in formats)
            {
                var files = di.GetFiles("Model" + format);
                if (files.Length > 0)
                {
                    return files[0].FullName;
                }
            }
            foreach (var format in formats)
            {
                var files = di.GetFiles("Block" + format);
                if (files.Length > 0)
                {
                    return files[0].FullName;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null, not an empty list, when dirPath does not exist. Callers that loop over the
        /// result need it to exist.
        /// </summary>
        private List<string> getOsgbFiles(string dirPath)
        {
            List<string> res = new List<string>();
            if (!System.IO.Directory.Exists(dirPath))
            {
                return null;
            }
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(dirPath);
            var dirs = di.GetDirectories();
            for (int i = 0; i < dirs.Length; i++)
            {
                var dir = dirs[i];
                string filePath = "";
                for (int j = 0; j < formats.Count; j++)
                {
                    // A tile folder counts only if it holds a model file with the folder's own
                    // name, for example BlockX/BlockX.osgb.
                    string file = System.IO.Path.Combine(dir.FullName, dir.Name + formats[j]);
                    if (System.IO.File.Exists(file))
                    {
                        filePath = file;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(filePath))
                    res.Add(filePath);
            }
            return res;
        }

        /// <summary>
        /// 获取数据包文件夹的名字
        /// </summary>
        /// <param name="rootDirPath"></param>
        /// <returns></returns>
        public string getRootDirName(string rootDirPath)
        {
            // The two known data folder names are compared case-insensitively. For them the parent
            // folder names the package, for example .../Proj/Data gives "Proj". Any other folder
            // uses its own name.
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(rootDirPath);
            if (di.Name.ToLower().Equals("terra_osgbs")) //如果是DJI
            {
                return di.Parent.Name;
            }
            else if (di.Name.ToLower().Equals("data")) //如果是CC
            {
                return di.Parent.Name;
            }
            else
            {
                return di.Name;
            }

        }

        /// <summary>
        /// 判断文件夹中是否存在数据(调用一次就会返回结果，速度比较慢)
        /// </summary>
        /// <param name="rootDirPath"></param>
        /// <returns></returns>
        private bool isRootDirPath(string rootDirPath)
        {
            //为提高代码效率 这里就循环一次
            bool isRootDir = false;
            // A directory counts as a data root when at least one of its visible subdirectories
            // looks like a tile folder.
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(rootDirPath);
            // Hidden and system folders are filtered out before the test, so they never make a
            // directory qualify.
            var dirs = di.GetDirectories().Where(o => !o.Attributes.HasFlag(System.IO.FileAttributes.Hidden) && !o.Attributes.HasFlag(System.IO.FileAttributes.System)).ToArray();//过滤掉隐藏和系统路径
            for (int i = 0; i < dirs.Length; i++)
            {
                // Stops at the first matching subdirectory, so each directory is scanned at most
                // once per format.
                isRootDir = isOsgbTile(dirs[i].FullName);//1次即可退出
                if (isRootDir)
                {
                    break;
                }
            }
            return isRootDir;
        }

        private bool isOsgbTile(string tileDirPath)
        {
            // A folder is a tile when it holds more than one file of a supported format. A folder
            // with exactly one .osgb does not qualify.
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(tileDirPath);
            bool isOsgb = false;
            for (int i = 0; i < formats.Count; i++)
            {
                isOsgb = di.GetFiles("*" + formats[i]).Length > 1;
                if (isOsgb)
                {
                    break;
                }
            }
            return isOsgb;
            //Data/BlockX_X/BlockX_X.osgb
        }

        /// <summary>
        /// 获取数据目录
        /// </summary>
        /// <param name="metadataXmlPath"></param>
        /// <returns></returns>
        public string getRootDir(string metadataXmlPath)
        {
            // Tried in order: the metadata folder itself when it is named terra_osgbs; a Data
            // child; the metadata folder, when its subfolders look like tiles; the first child
            // folder whose subfolders look like tiles. "" is returned when none match and for an
            // empty path.
            if (string.IsNullOrEmpty(metadataXmlPath)) return "";
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(metadataXmlPath);
            if (fileInfo.Directory.Name.ToLower().Equals("terra_osgbs")) //如果是DJI
            {
                return fileInfo.Directory.FullName;
            }
            else
            {
                //如果是CC
                var dirs = fileInfo.Directory.GetDirectories("Data");
                if (dirs.Length > 0)
                {
                    return dirs[0].FullName;
                }
                else
                {
                    //如果不存在Data文件夹
                    //目录遍历 判断文件图拼
                    bool isRoot = isRootDirPath(fileInfo.Directory.FullName);
                    if (isRoot) return fileInfo.Directory.FullName;
                    //最后一种情况 metadata.xml的父级不包含Data文件夹 子级中包含Data文件夹

                    dirs = fileInfo.Directory.GetDirectories();
                    for (int i = 0; i < dirs.Length; i++)
                    {
                        isRoot = isRootDirPath(dirs[i].FullName);
                        if (isRoot) return dirs[i].FullName;
                    }

                    return "";
                }
            }
        }

        /// <summary>
        /// 获取Osgb类型
        /// </summary>
        /// <param name="metadataXmlPath"></param>
        /// <returns></returns>
        public LfpOsgbType getOsgbType(string metadataXmlPath)
        {
            // An empty path gives Other. Then, in order: a terra_osgbs folder name, or a Model or
            // Block model file beside metadata.xml, gives the same type as terra_osgbs; a Data
            // child gives the Data-folder type; anything else gives Other.
            if (string.IsNullOrEmpty(metadataXmlPath)) return LfpOsgbType.Other;
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(metadataXmlPath);
            //DJI/UAV_OSGB/terra_osgbs/Data/BlockX_X/BlockX_X.osgb  
            if (fileInfo.Directory.Name.ToLower().Equals("terra_osgbs")) //如果是DJI
            {
                return LfpOsgbType.DJI;
            }
            else
            {
                for (int i = 0; i < formats.Count; i++)
                {
                    string format = formats[i];
                    var files = fileInfo.Directory.GetFiles("Model" + format);
                    if (files.Length > 0)
                    {
                        return LfpOsgbType.DJI;
                    }
                }
                for (int i = 0; i < formats.Count; i++)
                {
                    string format = formats[i];
                    var files = fileInfo.Directory.GetFiles("Block" + format);
                    if (files.Length > 0)
                    {
                        return LfpOsgbType.DJI;
                    }
                }
                //如果不是DJI，CC/xx_UAV/Data/BlockX_X/BlockX_X.osgb
                //如果是CC
                var dirs = fileInfo.Directory.GetDirectories("Data");
                if (dirs.Length > 0)
                {
                    return LfpOsgbType.CC;
                }
                else
                {
                    return LfpOsgbType.Other;
                }

            }
        }

        /// <summary>
        /// 获取LFP文件的路径
        /// </summary>
        /// <param name="metadataXmlPath"></param>
        /// <returns></returns>
        public string getLfpPath(string metadataXmlPath)
        {
            // Puts the .lfp beside metadata.xml, named after the package. For example,
            // Proj/metadata.xml with a Proj/Data root gives Proj/Proj.lfp. Returns "" when no root
            // is found.
            string rootDir = getRootDir(metadataXmlPath);
            if (string.IsNullOrWhiteSpace(rootDir)) return "";

            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(metadataXmlPath), getRootDirName(rootDir) + ".lfp");
        }

        /// <summary>
        /// 获取临时Json文件的路径
        /// </summary>
        /// <param name="metadataXmlPath"></param>
        /// <returns></returns>
        public string getOsgbJsonPath(string metadataXmlPath)
        {
            // Same naming rule as getLfpPath, but with a .json extension.
            string rootDir = getRootDir(metadataXmlPath);
            if (string.IsNullOrWhiteSpace(rootDir)) return "";

            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(metadataXmlPath), getRootDirName(rootDir) + ".json");
        }



        /// <summary>
        /// metadata.xml is looked for first in the parent of the data folder, then inside it. If
        /// neither exists, metadataPath stays "" and is still passed to ReadMetadata.
        /// </summary>
        public void BuildMergeRootLfpFile(string dataFolderPath,XmlLfp lfp, string savePath)
        {
            string metadataPath = "";
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(dataFolderPath);
            var metaDataFileInfos = di.Parent.GetFiles("metadata.xml");
            //DJI 的metadata.xml
            if (metaDataFileInfos.Length > 0)
            {
                metadataPath = metaDataFileInfos[0].FullName;
            }
            else //CC的metadata.xml
            {
                metaDataFileInfos = di.GetFiles("metadata.xml");
                if (metaDataFileInfos.Length > 0)
                {
                    metadataPath = metaDataFileInfos[0].FullName;
                }
            }
            // ReadMetadata may replace this object through ref; it is not written into lfp here.
            MetaData metaData = new MetaData();
            Point3d position = ReadMetadata(ref metaData, metadataPath);
            string mergeRootDir = System.IO.Path.Combine(dataFolderPath, "MergeRoot");
            string nodeName = string.Empty;
            LfpRange lfpRange = new LfpRange();
            // This local list also accepts .lob, which the shared formats list does not include.
            List<string> formatList = new List<string> { ".osgb", ".osg", ".lob" };
            foreach (var format in formatList)
            {
                var filePath = System.IO.Path.Combine(mergeRootDir, "MergeRoot" + format);
                if (System.IO.File.Exists(filePath))
                {
                    // nodeName holds the extension found. If no MergeRoot file exists, it stays
                    // empty, the node below has no extension, and the range keeps its default
                    // values.
                    nodeName = format;
                    computeBounds(filePath, position, lfpRange, true);
                    break;
                }
            }
            // Changes the caller's lfp in place: the MergeRoot node is appended to its existing
            // NodeList.
            var pathlist = lfp.NodeList;
            pathlist.Add("MergeRoot/MergeRoot" + nodeName);
            // The computed range is copied field by field into lfp.Range, so lfp.Range must
            // already be non-null.
            lfp.Range.West = lfpRange.West;
            lfp.Range.East = lfpRange.East;
            lfp.Range.South = lfpRange.South;
            lfp.Range.North = lfpRange.North;
            lfp.Range.MinZ = lfpRange.MinZ;
            lfp.Range.MaxZ = lfpRange.MaxZ;
            lfp.Scale = "1,1,1";
            lfp.Rotation = "0,0,0";
            lfp.Position = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", position.X, position.Y, position.Z);
            // The package name comes from the data folder, and it also names the default save file
            // below.
            lfp.Name = new System.IO.DirectoryInfo(dataFolderPath).Name;
            if (string.IsNullOrEmpty(savePath))
            {
                savePath = System.IO.Path.Combine(dataFolderPath, lfp.Name + ".lfp");
            }
            GarneVex.CommonTools.Xml.XmlHelper.WriteXml(lfp, savePath);
        }

        /// <summary>
        /// 读取metadata获取原点坐标
        /// </summary>
        /// <param name="metaData"></param>
        /// <param name="metadataPath"></param>
        /// <returns></returns>
        public DalnoLin.Data.Point3d ReadMetadata(ref MetaData metaData, string metadataPath)
        {
            // Every failure path returns (0,0,0), which ProcessingMeteDataToLfpWithMetaData treats
            // as a parse failure.
            DalnoLin.Data.Point3d point = new DalnoLin.Data.Point3d(0, 0, 0);
            string origin = "";
            string srs = "";
            XmlMetadata m_meta = GarneVex.CommonTools.Xml.XmlHelper.ReadXml<XmlMetadata>(metadataPath);
            if (m_meta == null) return new DalnoLin.Data.Point3d(0, 0, 0);
            srs = m_meta.SRS;
            origin = m_meta.SRSOrigin;

            // Both the SRS and the origin are required. Without either, metaData is left as the
            // caller passed it.
            if (string.IsNullOrWhiteSpace(srs) || string.IsNullOrWhiteSpace(origin))
            {
                return new DalnoLin.Data.Point3d(0, 0, 0);
            }
            double lon = 0;
            double lat = 0;
            double x = 0;
            // From here the caller's metaData is replaced through ref; branches below fill it, or
            // set it to null.
            metaData = new MetaData();
            // For ENU, the SRS text holds latitude then longitude. They are swapped into X = lon
            // and Y = lat, and only the height comes from the origin.
            if (srs.StartsWith("ENU:"))//如果坐标系为ENU:39.901155,116.414320  则为经纬度模型
            {
                string[] tmp = srs.Replace("ENU:", "").Split(',');
                for (int i = 0; i < tmp.Length; i++)
                {
                    if (i == 0)
                    {
                        // A failed TryParse sets its out value to 0, so a bad number becomes 0
                        // rather than an error.
                        double.TryParse(tmp[i], out lat);
                    }
                    else if (i == 1)
                    {
                        double.TryParse(tmp[i], out lon);
                    }
                }

                string[] olTmp = origin.Split(',');
                // The height is read only when the origin has exactly three parts; otherwise Z
                // stays 0.
                if (olTmp.Length == 3)
                {
                    double.TryParse(olTmp[2], out x);// 误差较大
                }
                point.X = lon;
                point.Y = lat;
                point.Z = x;
                // ENU results carry no metadata object, so the caller receives null.
                metaData = null;
            }
            else
            {
                // For every other SRS, the origin holds projected x,y,z. These are kept
                // unconverted in metaData, while the returned point is converted below where
                // possible.
                string[] oTmp = origin.Split(',');

                for (int i = 0; i < oTmp.Length; i++)
                {
                    if (i == 0)
                    {
                        double.TryParse(oTmp[i], out lon);
                    }
                    else if (i == 1)
                    {
                        double.TryParse(oTmp[i], out lat);
                    }
                    else if (i == 2)
                    {
                        double.TryParse(oTmp[i], out x);
                    }
                }
                metaData.OriginX = lon;
                metaData.OriginY = lat;
                metaData.OriginZ = x;

                if (srs.StartsWith("EPSG:")) //如果坐标系为EPSG:4523  都自动转换为WGS84经纬度
                {
                    string epsgCode = srs.Replace("EPSG:", "");

                    #region 去掉复合坐标系中的高程部分
                    // For a compound code written as horizontal+vertical, only the part before '+'
                    // is kept.
                    if (epsgCode.Contains("+"))
                    {
                        epsgCode = epsgCode.Substring(0, epsgCode.IndexOf('+'));
                    }
                    #endregion

                    int epsgNumber = 0;
                    // A non-integer code leaves Project unset and the point at zero.
                    if (int.TryParse(epsgCode, out epsgNumber))
                    {
                        ProjectInfo projectInfo = new ProjectInfo();
                        projectInfo.Type = "EPSG";
                        projectInfo.Param = epsgNumber.ToString();
                        metaData.Project = projectInfo;
                        // The projected origin is converted to longitude and latitude. The height
                        // passes through unchanged.
                        DalnoLin.Data.Point2d p = CoordinateHelper.XYZ_2_Latlon(lon, lat, epsgNumber);
                        point.X = p.X;
                        point.Y = p.Y;
                        point.Z = x;
                    }
                }
                else if (srs.StartsWith("PROJCS") || srs.StartsWith("GEOGCS"))
                {
                    // The WKT text is written to a .prj file beside metadata.xml, replacing any
                    // existing one. The conversion then reads projection details from that file
                    // path.
                    string prjPath = System.IO.Path.ChangeExtension(metadataPath, ".prj");
                    System.IO.File.WriteAllText(prjPath, srs, Encoding.Default);
                    ProjectInfo projectInfo = new ProjectInfo();
                    projectInfo.Type = "prjfile";
                    projectInfo.Param = prjPath;
                    metaData.Project = projectInfo;
                    DalnoLin.Data.Point2d p = CoordinateHelper.XYZ_2_Latlon(lon, lat, prjPath);
                    point.X = p.X;
                    point.Y = p.Y;
                    point.Z = x;
                }
                else if (srs.Equals("LOCAL"))
                {
                    ProjectInfo projectInfo = new ProjectInfo();
                    projectInfo.Type = "LOCAL";
                    metaData.Project = projectInfo;
                }
            }

            return point;
        }

        /// <summary>
        /// Loads the model at the given position with a zero origin, reads its
        /// west/east/south/north and minimum Z, and either seeds lfpRange (isSetValue) or widens it
        /// to the union.
        /// </summary>
        private void computeBounds(string modelFilePath, Point3d position, LfpRange lfpRange, bool isSetValue = false)
        {
            PribeVikGeoModel pribeVikGeoModel = new PribeVikGeoModel();
            pribeVikGeoModel.SetPosition(position.X, position.Y, position.Z);
            pribeVikGeoModel.SetOriginPosition(0, 0, 0);
            pribeVikGeoModel.FilePath = modelFilePath;
            // Loading is set to non-asynchronous before Load, and the range is read right after
            // it.
            pribeVikGeoModel.IsAsynLoaded = false;
            pribeVikGeoModel.Load();
            double west = 0, east = 0, south = 0, north = 0, minZ = 0;
            // Only a minimum Z is available. MinZ and MaxZ therefore track the lowest and highest
            // value of minZ + position.Z across models. For example, seeding with minZ 5 and Z 100
            // gives 105/105, and a later model with minZ 12 raises MaxZ to 112.
            pribeVikGeoModel.GetDataRange(out west, out east, out south, out north, out minZ);
            if (isSetValue)
            {
                lfpRange.West = west;
                lfpRange.East = east;
                lfpRange.South = south;
                lfpRange.North = north;
                lfpRange.MinZ = minZ + position.Z;
                lfpRange.MaxZ = minZ + position.Z; //无法求得maxZ，借鉴minZ的值
            }
            else
            {
                // Each side widens independently: West and South move down, East and North move
                // up.
                if (lfpRange.West > west)
                {
                    lfpRange.West = west;
                }

                if (lfpRange.East < east)
                {
                    lfpRange.East = east;
                }

                if (lfpRange.North < north)
                {
                    lfpRange.North = north;
                }
                if (lfpRange.South > south)
                {
                    lfpRange.South = south;
                }

                var z = minZ + position.Z;
                if (lfpRange.MinZ > z)
                {
                    lfpRange.MinZ = z;
                }
                if (lfpRange.MaxZ < z)
                {
                    lfpRange.MaxZ = z;
                }

            }
        }
        /// <summary>
        /// 处理矢量数据
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="destPath"></param>
        /// <param name="prjFilePath"></param>
        public void ProcessingVectorToLcad(string srcPath, string destPath, string prjFilePath = "")
        {
            // Created outside the try, so a constructor failure reaches the caller. While this
            // field is non-null, BIDGetProgressInfoEvent translates engine messages.
            lcadConverter = new PribeVikVector2LCADBuilder();

            try
            {
                lcadConverter.SetSourceFile(srcPath);//设置SHP文件的路径
                lcadConverter.SetOutputFileName(destPath);//制定输出的文件路径和名称 

                // Removing before adding attaches the handler exactly once, even if it was already
                // attached.
                lcadConverter.BIDGetProgressInfoEvent -= new CalreRix.Parameter.BIDGetProgressInfoEventHandler(BIDGetProgressInfoEvent);
                lcadConverter.BIDGetProgressInfoEvent += new CalreRix.Parameter.BIDGetProgressInfoEventHandler(BIDGetProgressInfoEvent);
                // Set before Convert, so the completion callback reports this path.
                recentlyBuildFilePath = new List<string>() { destPath };
                lcadConverter.Convert();
            }
            catch (Exception ex)
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = "处理失败，请检查数据！",
                    Exception = ex
                });
            }
            finally
            {
                if (lcadConverter != null)
                {
                    lcadConverter.BIDGetProgressInfoEvent -= new CalreRix.Parameter.BIDGetProgressInfoEventHandler(BIDGetProgressInfoEvent);
                    // Escape is set only when it is not already set, for example after Escape()
                    // set it during the conversion.
                    if (!lcadConverter.Escape)
                    {
                        lcadConverter.Escape = true;
                    }
                    lcadConverter.Dispose();
                    // Nulling the field ends message translation in BIDGetProgressInfoEvent for
                    // later builds.
                    lcadConverter = null;
                }
            }

        }

        /// <summary>
        /// An empty message gets a generic failure text. Two known engine codes get specific texts,
        /// and every other message, including null, passes through unchanged.
        /// </summary>
        private string TranslateLCADConvetorErroInfo(string erroInfo)
        {
            string msgInfo = string.Empty;
            if (erroInfo == string.Empty)
            {
                msgInfo = "数据导入失败！";
            }
            else
            {
                if (erroInfo == "BoundsError")
                {
                    msgInfo = "范围不正确，请检查坐标系信息是否设置正确！";
                }
                else if (erroInfo == "NoneFeatures")
                {
                    msgInfo = "没读取到要素，数据可能有问题或系统不支持！";
                }
                else
                {
                    msgInfo = erroInfo;
                }
            }


            return msgInfo;
        }

        /// <summary>
        /// 导出CAD
        /// </summary>
        /// <param name="group"></param>
        /// <param name="destPath"></param>
        /// <param name="coordinateInfo">坐标信息</param>
        /// <param name="layerNameAttributeKey">用于多层输出的属性键名</param>
        public void ProcessingVectorToCAD(FeatureGroup group, string destPath, CoordinateInfo coordinateInfo, string layerNameAttributeKey = "")
        {
            // Created outside the try, so a constructor failure reaches the caller.
            cadConverter = new DalnoLin.DataConvertor.TpkgConvertor();

            try
            {
                cadConverter.SetInputFeatureGroup(group);//设置输入的要素组
                cadConverter.SetOutputFilePath(destPath);//制定输出的文件路径和名称 
                // The layer attribute key is set only when given, which gives one CAD layer per
                // value of that attribute.
                if (!string.IsNullOrEmpty(layerNameAttributeKey))
                {
                    cadConverter.SetOutputCADLayerNameAttributeKey(layerNameAttributeKey);
                }
                //设置投影信息
                var srsPath = System.IO.Path.ChangeExtension(destPath, ".cfg");
                // The coordinate info is serialized to a .cfg file beside the output, and the
                // converter reads the output SRS from it. This file is left in place after the
                // build.
                GarneVex.CommonTools.Xml.XmlHelper.WriteXml(coordinateInfo, srsPath);
                cadConverter.SetOutputSRSFilePath(srsPath);


                // This engine reports through ProgressInfoEvent, not the CalreRix handler, because
                // its event uses a different delegate type.
                cadConverter.BIDGetProgressInfoEvent -= new ProgressEventHandler(ProgressInfoEvent);
                cadConverter.BIDGetProgressInfoEvent += new ProgressEventHandler(ProgressInfoEvent);

                // Set before Build, so the success raised by ProgressInfoEvent carries this path.
                recentlyBuildFilePath = new List<string>() { destPath };
                // A false result raises an error. Success is raised only by ProgressInfoEvent, so
                // both events can fire for one build.
                bool isOk = cadConverter.Build();
                if (!isOk)
                {
                    errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                    {
                        ErrorInfo = "处理失败，请检查数据！"
                    });
                }
            }
            catch (Exception ex)
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = "处理失败，请检查数据！",
                    Exception = ex
                });
            }
            finally
            {
                if (cadConverter != null)
                {
                    cadConverter.BIDGetProgressInfoEvent -= new ProgressEventHandler(ProgressInfoEvent);
                    cadConverter.Escape = true;
                    cadConverter.Dispose();
                    cadConverter = null;
                }
            }
        }

        public void ProcessingLcadFileToCAD(string lcadSourcePath, string destPath, CoordinateInfo coordinateInfo)
        {
            lcadToCadVectorConvertor = new DalnoLin.DataConvertor.VectorConvertor();
            try
            {
                //设置投影信息
                var srsPath = System.IO.Path.ChangeExtension(destPath, ".cfg");
                // The .cfg SRS file must exist before SetOutputSRSFilePath and Build.
                GarneVex.CommonTools.Xml.XmlHelper.WriteXml(coordinateInfo, srsPath);
                lcadToCadVectorConvertor.SetOutputSRSFilePath(srsPath);

                // Input and output paths are set after the SRS file.
                lcadToCadVectorConvertor.SetInputFilePath(lcadSourcePath);
                lcadToCadVectorConvertor.SetOutputFilePath(destPath);

                lcadToCadVectorConvertor.BIDGetProgressInfoEvent -= new ProgressEventHandler(ProgressInfoEvent);
                lcadToCadVectorConvertor.BIDGetProgressInfoEvent += new ProgressEventHandler(ProgressInfoEvent);
                // Set before Build, so ProgressInfoEvent reports this path on completion.
                recentlyBuildFilePath = new List<string>() { destPath };
                bool isok = lcadToCadVectorConvertor.Build();
                // The temporary .cfg is deleted after Build whether or not it succeeded. If Build
                // throws, control jumps to catch and the file stays.
                if (System.IO.File.Exists(srsPath))
                {
                    System.IO.File.Delete(srsPath);
                }
                if (!isok)
                {
                    errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                    {
                        ErrorInfo = "处理失败，请检查数据！"
                    });
                }
            }
            catch (Exception ex)
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = "处理失败，请检查数据！",
                    Exception = ex
                });
            }
            finally
            {
                if (lcadToCadVectorConvertor != null)
                {
                    lcadToCadVectorConvertor.BIDGetProgressInfoEvent -= new ProgressEventHandler(ProgressInfoEvent);
                    lcadToCadVectorConvertor.Escape = true;
                    lcadToCadVectorConvertor.Dispose();
                    lcadToCadVectorConvertor = null;
                }
            }
        }

        /// <summary>
        /// The sender passed on is the engine's event args object, not this processor.
        /// </summary>
        private void ProgressInfoEvent(DalnoLin.Data.ProgressEventArgs e)
        {

            // The ratio is truncated to a whole percent, so 0.999 reports 99.
            processBarEventHandler?.Invoke(e, new DataProcessingBarEventArgs()
            {
                CurrentSingleStep = (int)(e.Ratio * 100)
            });
            // Only an exact ratio of 1 counts as finished. Success is raised once, because every
            // handler is detached first.
            if (e.Ratio == 1)
            {
                UnsubscribeProcessEvent();
                successEventHandler?.Invoke(this, new DataProcessingSucessEventArgs()
                {
                    FilePath = recentlyBuildFilePath
                });
            }
        }

        /// <summary>
        /// Warnings and above end the build: handlers are detached and one error is raised.
        /// Messages are translated only while lcadConverter is set, meaning during a vector-to-LCAD
        /// conversion.
        /// </summary>
        private void BIDGetProgressInfoEvent(object sender, CalreRix.Parameter.BIDGetProgressInfoEventArgs e)
        {
            if (e.LogLevel >= TxmLogLevel.WarningLevel)
            {
                string msgInfo=e.MsgInfo;
                if (lcadConverter != null)
                {
                    msgInfo = this.TranslateLCADConvetorErroInfo(msgInfo);
                }
                UnsubscribeProcessEvent();
                //错误抛出
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = msgInfo
                });
            }
            else
            {
                // Only ProcessLevel entries move the progress bar. A ratio of 1 at any level below
                // warning still completes the build.
                if (e.LogLevel==TxmLogLevel.ProcessLevel)                   
                {
                    //进度条
                    processBarEventHandler?.Invoke(sender, new DataProcessingBarEventArgs()
                    {
                        CurrentSingleStep = (int)(e.ProgressRadio * 100)
                    });
                }

                // Detaching before raising success stops later callbacks from the same engine from
                // reporting completion again.
                if (e.ProgressRadio == 1)
                {
                    UnsubscribeProcessEvent();
                    successEventHandler?.Invoke(this, new DataProcessingSucessEventArgs()
                    {
                        FilePath = recentlyBuildFilePath
                    });
                }
            }

        }

        /// <summary>
        /// Detaches this object's handlers from every engine field that is still set. Removing a
        /// handler that is not attached has no effect, so repeated calls do nothing more.
        /// </summary>
        private void UnsubscribeProcessEvent()
        {
            if (lcadConverter != null)
            {
                lcadConverter.BIDGetProgressInfoEvent -= new CalreRix.Parameter.BIDGetProgressInfoEventHandler(BIDGetProgressInfoEvent);
            }
            if (pointCloud23DTilesBuilder != null)
            {
                pointCloud23DTilesBuilder.BIDGetProgressInfoEvent -= new CalreRix.Parameter.BIDGetProgressInfoEventHandler(BIDGetProgressInfoEvent);
            }
            if (TX3DTilesBuilder != null)
            {
                TX3DTilesBuilder.BIDGetProgressInfoEvent -= new CalreRix.Parameter.BIDGetProgressInfoEventHandler(BIDGetProgressInfoEvent);
            }
            if (rasterImporter != null)
            {
                rasterImporter.BIDGetProgressInfoEvent -= new CalreRix.Parameter.BIDGetProgressInfoEventHandler(BatchRasterImporter_BIDGetProgressInfoEvent);
            }
            if (cadConverter != null)
            {
                cadConverter.BIDGetProgressInfoEvent -= new ProgressEventHandler(ProgressInfoEvent);
            }
            if (lcadToCadVectorConvertor != null)
            {
                lcadToCadVectorConvertor.BIDGetProgressInfoEvent -= new ProgressEventHandler(ProgressInfoEvent);
            }
        }

        /// <summary>
        /// Raster batch handler. recentlyBuildIndex points at the file being imported. Each error
        /// or completion advances it, and after the last file the failed paths are removed before
        /// success is raised.
        /// </summary>
        private void BatchRasterImporter_BIDGetProgressInfoEvent(object sender, CalreRix.Parameter.BIDGetProgressInfoEventArgs e)
        {
            if (e.LogLevel >= TxmLogLevel.WarningLevel)
            {
                UnsubscribeProcessEvent();
                string msgInfo = e.MsgInfo;
                // Records the failed output at the current index. The index must still be below
                // the list count here.
                tifErrortBuildFilePath.Add(recentlyBuildFilePath[recentlyBuildIndex]);
                //错误抛出
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = msgInfo,
                    ErrorFileIndex = recentlyBuildIndex
                });
                recentlyBuildIndex++;
                // After an error on the last file, success is raised only if some files succeeded.
                // For example, 3 files with the second one failing reports the first and third.
                if (recentlyBuildIndex >= recentlyBuildFilePath.Count)
                {
                    foreach (var item in tifErrortBuildFilePath)
                    {
                        // List.Remove drops only the first matching entry, so duplicate output
                        // paths lose one entry per recorded failure.
                        recentlyBuildFilePath.Remove(item);
                    }
                    if (recentlyBuildFilePath.Count > 0)
                    {
                        successEventHandler?.Invoke(this, new DataProcessingSucessEventArgs()
                        {
                            FilePath = recentlyBuildFilePath
                        });
                    }
                }
            }
            else
            {
                if (e.LogLevel == TxmLogLevel.ProcessLevel)
                {
                    //进度条
                    processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs()
                    {
                        CurrentTotalStep = (int)(e.ProgressRadio * 100)
                    });
                }
              

                // A ratio of 1 marks the current file as done. Success for the batch waits until
                // every file has either finished or failed.
                if (e.ProgressRadio == 1)
                {
                    recentlyBuildIndex++;
                    
                    if (recentlyBuildIndex >= recentlyBuildFilePath.Count)
                    {
                        UnsubscribeProcessEvent();
                        if (tifErrortBuildFilePath.Count > 0)
                        {
                            foreach (var item in tifErrortBuildFilePath)
                            {
                                recentlyBuildFilePath.Remove(item);
                            }
                        }
                        // Reached only when the last file completes, so at least that file's path
                        // remains in the list.
                        successEventHandler?.Invoke(this, new DataProcessingSucessEventArgs()
                        {
                            FilePath = recentlyBuildFilePath
                        });
                    }
                }
            }

        }



        /// <summary>
        /// 取消
        /// </summary>
        public void Escape()
        {
            // Handlers are detached first, so an engine stopping after cancellation raises no
            // further progress, error or success events.
            UnsubscribeProcessEvent();
            if (rasterImporter != null)
            {
                // The raster, point cloud and SKP fields are cleared without Dispose. The running
                // method's finally block or loop cleanup then sees null and skips its own
                // teardown.
                rasterImporter.Escape = true;
                rasterImporter = null;
            }

            if (pointCloud23DTilesBuilder != null)
            {
                pointCloud23DTilesBuilder.Escape = true;
                pointCloud23DTilesBuilder = null;
            }

            if (TX3DTilesBuilder != null)
            {
                TX3DTilesBuilder.Escape = true;
                TX3DTilesBuilder = null;
            }

            if (lcadConverter != null)
            {
                // The vector-to-LCAD converter keeps its field. The finally block in
                // ProcessingVectorToLcad still disposes it.
                lcadConverter.Escape = true;
            }
            if (cadConverter != null)
            {
                // Both CAD converters are disposed here and their fields cleared, so their finally
                // blocks find null and do nothing.
                cadConverter.Escape = true;
                cadConverter?.Dispose();
                cadConverter = null;
            }
            if (lcadToCadVectorConvertor != null)
            {
                lcadToCadVectorConvertor.Escape = true;
                lcadToCadVectorConvertor.Dispose();
                lcadToCadVectorConvertor = null;
            }
        }
    }
}
