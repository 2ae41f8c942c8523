/*
 * Wraps a set of native builders that turn raster, point-cloud, model and vector sources into
 * tiled or cached outputs, and writes XML .lfp index files for folders of oblique-photography
 * tiles. Each public processing method creates one builder, stores it in a field, configures it
 * from its arguments, runs it and raises successEventHandler or errorEventHandler; a finally block
 * then detaches handlers, disposes the builder and clears the field. Builder progress is rescaled
 * to whole percentages and forwarded through processBarEventHandler. The .lfp methods read a
 * position from metadata.xml with readMetadata, find the tile root with getRootDir and
 * getRootOsgb, merge model bounds with computeBounds and write the XmlLfp with XmlHelper. Escape
 * sets the stop flag on whichever builder is currently held.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using GeoScene.Builder;
using GeoScene.Data;
using GeoScene.Engine;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// Processing methods return void and report results only through the three events below, so
    /// subscribers must attach before calling them.
    /// </summary>
    public class DataProcessing
    {
        /// <summary>
        /// Raised with the list of produced paths. The sender is this object for most methods, the
        /// written XmlLfp for the .lfp builders, and null for MergeOsgbRootNode.
        /// </summary>
        public event DataProcessingSucessEventHandler successEventHandler;
        /// <summary>
        /// Carries a user-facing message. Methods with a try block turn caught exceptions into this
        /// event instead of rethrowing, while the .lfp methods have no try block, so their I/O
        /// exceptions reach the caller.
        /// </summary>
        public event DataProcessingErrorEventHandler errorEventHandler;
        /// <summary>
        /// CurrentSingleStep carries per-file progress and CurrentTotalStep overall progress. Both
        /// are filled either with ProgressRadio × 100 or with fixed steps such as 10, 90 and 100.
        /// </summary>
        public event DataProcessingBarEventHandler processBarEventHandler;

        /// <summary>
        /// A builder field holds the native object only while its method runs, so Escape can reach
        /// it. Every method that assigns one of these fields sets it back to null in its finally
        /// block.
        /// </summary>
        GSOBatchRasterImporter batchRasterImporter;
        GSOPointCloudTo3DTilesBuilder pointCloud23DTilesBuilder;
        GSO3DTilesBuilder JsonBuilder;
        GSOVectorCacheBuilder vectorBuilder;
        GSOVector2LCAD lcadConverter;
        GSOBatchMergeRaster batchMergeRaster;
        GSOMergeRootNode mergeRootNode;

        /// <summary>
        /// Extensions tried when looking for root and tile files. The list order sets precedence,
        /// so in getRootOsgbFile and getOsgbFiles a .osgb file wins over a .lob or .osg file of the
        /// same name.
        /// </summary>
        List<string> formats = new List<string>() {".osgb", ".lob", ".osg"};

        #region 数据处理方法
        /// <summary>
        /// 影像数据处理
        /// </summary>
        /// <param name="srcFilePaths"></param>
        /// <param name="destFilePaths"></param>
        /// <param name="importParam"></param>
        public void ProcessingImageTif(List<string> srcFilePaths, List<string> destFilePaths, BatchRasterImportParam importParam)
        {
            // Created before the try so the finally block can dispose it on every path, including
            // the early return on mismatched list lengths.
            batchRasterImporter = new GSOBatchRasterImporter();
            try
            {
                // Sources and destinations are paired by index, so both lists must have the same
                // length. A mismatch reports an error and returns without importing anything.
                if (srcFilePaths.Count != destFilePaths.Count)
                {
                    errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "源数据数量与目标路径数量不一致" });
                    return;
                }

                batchRasterImporter.SetImportType(importParam.ImportType);
                batchRasterImporter.StorageType = importParam.StorageType;//存储格式
                // Layered storage is tiled in Web Mercator, while single-layer storage uses
                // geographic coordinates. Min and max levels only apply to the layered case, so
                // they are set only there.
                batchRasterImporter.GeoReferenceType = importParam.StorageType == EnumStorageType.MultipleLayers ? EnumGeoReferenceType.WebMercator : EnumGeoReferenceType.Geographic;//默认地理坐标系
                if (importParam.StorageType == EnumStorageType.MultipleLayers)
                {
                    batchRasterImporter.MinLevel = importParam.MinLevel;
                    batchRasterImporter.MaxLevel = importParam.MaxLevel;
                }
                // Each source is opened through a data manager only to read its georeference. The
                // dataset object itself is never handed to the importer; only the path and Proj4
                // string are.
                GSODataManager manger = new GSODataManager();
                for (int i = 0; i < srcFilePaths.Count; i++)
                {
                    GSODataset dataset = manger.AddFileDataset(srcFilePaths[i]);
                    EnumGeoReferenceType enumGeoRefer = dataset.GeoReferenceType;
                    string proj4Str = string.Empty;
                    // A projected source supplies its own projection as a Proj4 string. A
                    // geographic source, or any other reference type, leaves proj4Str empty.
                    if (enumGeoRefer == EnumGeoReferenceType.Projected)//投影坐标系
                    {
                        proj4Str = dataset.ExportProjectionRefToProj4();
                    }
                    else if (enumGeoRefer == EnumGeoReferenceType.Geographic)//地理坐标系
                    { }
                    // A user-chosen coordinate system overrides whatever was read from the file,
                    // and it does so for every source in the batch. For example, a projected file
                    // combined with a custom coordinate set is imported with the custom Proj4
                    // string.
                    if (importParam.IsUseCoordInfo && importParam.CoordInfo != null)//自定义了坐标系
                    {
                        proj4Str = importParam.CoordInfo.Project.Proj4.Proj4Str;
                    }
                    batchRasterImporter.AddProcessData(srcFilePaths[i], destFilePaths[i], proj4Str, null);
                }

                // The filter flag and its RGB, terrain and threshold values are set together. When
                // filtering is off, only the flag is cleared.
                if (importParam.IsUseValueFilter)
                {
                    batchRasterImporter.NoValueFilterUsed = true;
                    batchRasterImporter.SetFilterParament(importParam.RGBValue, importParam.TerrainFliterValue, importParam.ThresholdValue);
                }
                else
                {
                    batchRasterImporter.NoValueFilterUsed = false;
                }

                //设置范围裁剪
                batchRasterImporter.SetRestricMode(importParam.RestricMode);
                // The restrict mode is always passed on, but polygon regions are handed over only
                // when polygon filtering is switched on.
                if (importParam.IsUesPolygonFliter)
                {
                    batchRasterImporter.SetRestrictedRegions(importParam.FliterPolygons);
                }

                //自定义坐标系偏移
                if (importParam.IsUseCoordInfo && importParam.CoordInfo.EllipsoidTransParam.Enabled == 1)
                {
                    // Both forward and inverse parameter sets are supplied, so the importer has
                    // the datum transform in each direction. Four-parameter sets give an X and Y
                    // shift, rotation and scale; seven-parameter sets give a shift vector,
                    // rotation and scale.
                    if (importParam.CoordInfo.EllipsoidTransParam.Type == EllipsoidTransParamType.FourParam)
                    {
                        batchRasterImporter.SetEllipsoidTrans4Param(importParam.CoordInfo.EllipsoidTransParam.Param4.deltaX, importParam.CoordInfo.EllipsoidTransParam.Param4.deltaY, importParam.CoordInfo.EllipsoidTransParam.Param4.rotate, importParam.CoordInfo.EllipsoidTransParam.Param4.scale);
                        batchRasterImporter.SetEllipsoidTrans4InvertParam(importParam.CoordInfo.EllipsoidTransParam.InverseParam4.deltaX, importParam.CoordInfo.EllipsoidTransParam.InverseParam4.deltaY, importParam.CoordInfo.EllipsoidTransParam.InverseParam4.rotate, importParam.CoordInfo.EllipsoidTransParam.InverseParam4.scale);
                    }
                    else if (importParam.CoordInfo.EllipsoidTransParam.Type == EllipsoidTransParamType.SevenParam)
                    {
                        batchRasterImporter.SetEllipsoidTrans7Param(importParam.CoordInfo.EllipsoidTransParam.Param7.delta, importParam.CoordInfo.EllipsoidTransParam.Param7.rotate, importParam.CoordInfo.EllipsoidTransParam.Param7.scale);
                        batchRasterImporter.SetEllipsoidTrans7InvertParam(importParam.CoordInfo.EllipsoidTransParam.InverseParam7.delta, importParam.CoordInfo.EllipsoidTransParam.InverseParam7.rotate, importParam.CoordInfo.EllipsoidTransParam.InverseParam7.scale);
                    }
                }
                // Handlers are attached just before Import so that overall and per-file progress
                // are both forwarded while it runs. The finally block detaches them again.
                batchRasterImporter.BIDGetProgressInfoEvent += BatchRasterImporter_BIDGetProgressInfoEvent;
                batchRasterImporter.BIDGetSubProgressInfoEvent += BatchRasterImporter_BIDGetSubProgressInfoEvent;
                batchRasterImporter.Import();
                // Success reports the whole destination list once Import has returned without
                // throwing.
                successEventHandler?.Invoke(this, new DataProcessingSucessEventArgs { FilePath = destFilePaths });
            }
            catch (Exception e)
            {
                // Any exception is reported with the same fixed projection-related message, and
                // the exception text is not passed on.
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "处理失败，请重新选择投影！" });
            }
            finally
            {
                if (batchRasterImporter != null)
                {
                    batchRasterImporter.BIDGetProgressInfoEvent -= BatchRasterImporter_BIDGetProgressInfoEvent;
                    batchRasterImporter.BIDGetSubProgressInfoEvent -= BatchRasterImporter_BIDGetSubProgressInfoEvent;
                    // Escape is set before Dispose, the same sequence used for every builder in
                    // this class.
                    batchRasterImporter.Escape = true;
                    batchRasterImporter.Dispose();
                    batchRasterImporter = null;
                }
            }

        }
        /// <summary>
        /// 点云轻量数据处理
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <param name="outPutFile"></param>
        public void ProcessingLASto3DTiles(List<string> srcFilePath, string outPutFile, CoordinateInfo coordInfo, GSOPoint3d point3D, bool isCustomCenter, bool isPart, bool sourceFileIsLonLat)
        {
            try
            {
                pointCloud23DTilesBuilder = new GSOPointCloudTo3DTilesBuilder();
                // The 3D Tiles data folder is named after the output file without its extension;
                // an output file area.out yields the folder name area.
                var folderPath = Path.GetFileNameWithoutExtension(outPutFile);
                pointCloud23DTilesBuilder.Set3DTilesDataFolderName(folderPath);
                pointCloud23DTilesBuilder.BIDGetProgressInfoEvent += BIDGetProgressInfoEvent;
                pointCloud23DTilesBuilder.SetSourceFile(srcFilePath);
                pointCloud23DTilesBuilder.SetOutputFileName(outPutFile);

                // There are three exclusive placements. Lon/lat source data needs no projection, a
                // custom center places the cloud at point3D, and otherwise a coordinate system is
                // required.
                if (sourceFileIsLonLat)
                {
                    //设置导入文件为经纬度格式
                    pointCloud23DTilesBuilder.SourceFileIsLonLat(sourceFileIsLonLat);
                }
                else
                {
                    if (isCustomCenter)
                    {
                        pointCloud23DTilesBuilder.SetPointCloudCenter(point3D);
                    }
                    else
                    {
                        // Without coordInfo the cloud cannot be georeferenced, so an error is
                        // raised and the method returns before building. The finally block still
                        // disposes the builder.
                        if (coordInfo != null)
                        {
                            pointCloud23DTilesBuilder.SetSRSByPrj4(coordInfo.Project.Proj4.Proj4Str);
                            // Datum transform parameters are applied only when a transform exists
                            // and Enabled is 1. If the parameter set for the chosen type is null,
                            // an error message is raised for it.
                            if (coordInfo.EllipsoidTransParam != null && coordInfo.EllipsoidTransParam.Enabled == 1)
                            {
                                switch (coordInfo.EllipsoidTransParam.Type)
                                {
                                    case EllipsoidTransParamType.FourParam:
                                        var param4 = coordInfo.EllipsoidTransParam.Param4;
                                        if (param4 != null)
                                        {
                                            pointCloud23DTilesBuilder.SetEllipsoidTrans4Param(param4.deltaX, param4.deltaY, param4.rotate, param4.scale);
                                        }
                                        else
                                        {
                                            errorEventHandler.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "四参数为空，请重新设置投影！" });
                                        }

                                        break;
                                    case EllipsoidTransParamType.SevenParam:
                                        var param7 = coordInfo.EllipsoidTransParam.Param7;
                                        if (param7 != null)
                                        {
                                            pointCloud23DTilesBuilder.SetEllipsoidTrans7Param(param7.delta, param7.rotate, param7.scale);
                                        }
                                        else
                                        {
                                            errorEventHandler.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "七参数为空，请重新设置投影！" });
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else
                        {
                            errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "请重新选择投影！" });
                            return;
                        }
                        // For partial data, point3D also becomes the SRS origin. Here point3D acts
                        // as an origin, not as a custom center.
                        if (isPart)
                        {
                            pointCloud23DTilesBuilder.SetSRSOrigin(point3D, true);
                        }
                    }
                }

                // StartBuild reports its outcome as a bool. A false result raises the same message
                // as a caught exception.
                var isSuccess = pointCloud23DTilesBuilder.StartBuild();
                if(isSuccess)
                {
                    successEventHandler?.Invoke(this, new DataProcessingSucessEventArgs { FilePath = new List<string> { outPutFile } });
                }
                else
                {
                    errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "请重新选择投影！" });
                }

            }
            catch (Exception e)
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "请重新选择投影！" });
            }
            finally
            {
                if (pointCloud23DTilesBuilder != null)
                {
                    pointCloud23DTilesBuilder.BIDGetProgressInfoEvent -= BIDGetProgressInfoEvent;
                    pointCloud23DTilesBuilder.Escape = true;
                    pointCloud23DTilesBuilder.Dispose();
                    pointCloud23DTilesBuilder = null;
                }
            }
        }

        /// <summary>
        /// 模型数据处理
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <param name="outPutFileFloder"></param>
        public void ProcessingSkpto3DTiles(string srcFilePath, string outPutFileFloder, int epsg, GSOPoint3d originPoint, GSOPoint3d enuPosition, int minLevel, int maxLevel, string prjFilePath = "", int unit = 0)
        {
            //为了安全将数据输出到临时路径
            string tempFloder = Path.Combine(outPutFileFloder, DateTime.Now.Ticks.ToString());
            // The build writes into a fresh subfolder of the target, named after the current tick
            // count. The output only joins the existing files in the target folder once it is
            // copied over. Because this folder is created before the try, a failure here is not
            // turned into an error event.
            if (!Directory.Exists(tempFloder))
                Directory.CreateDirectory(tempFloder);

            JsonBuilder = new GSO3DTilesBuilder();
            try
            {
                JsonBuilder.BIDGetProgressInfoEvent += BIDGetProgressInfoEvent;
                JsonBuilder.SoureFile = srcFilePath;
                JsonBuilder.OutputFolder = tempFloder;
                // Georeferencing precedence is a .prj file path, then an EPSG code, where 0 means
                // none was given, then the ENU position as the fallback. The SRS origin is set
                // only when a projection is given.
                if (!string.IsNullOrEmpty(prjFilePath))
                {
                    JsonBuilder.PrjPath = prjFilePath;
                    JsonBuilder.SRSOrigin = originPoint;
                }
                else if (epsg != 0)
                {
                    JsonBuilder.EPSG = epsg;
                    JsonBuilder.SRSOrigin = originPoint;
                }
                else
                {
                    JsonBuilder.ENUPosition = enuPosition;
                }

                // unit is cast straight to the enum, so the caller must pass a value that matches
                // one of its members; the default is 0.
                JsonBuilder.SetUnitType((Enum_UnitType)unit);
                JsonBuilder.MaxLevel = maxLevel;
                JsonBuilder.MinLevel = minLevel;
                JsonBuilder.UseAddRefine = true;
                JsonBuilder.build();

                // The builder writes metadata.json, which is renamed to the source file name with
                // a .json extension, replacing any earlier file of that name. For example, a
                // source house.abc gives house.json.
                var jsonPath = Path.Combine(tempFloder, Path.GetFileNameWithoutExtension(srcFilePath) + ".json");
                var metadataPath = Path.Combine(tempFloder, "metadata.json");
                if (File.Exists(metadataPath))
                {
                    if (File.Exists(jsonPath))
                        File.Delete(jsonPath);
                    File.Move(metadataPath, jsonPath);

                }
                // Copying merges the temp output into the target folder and overwrites files with
                // the same names. The reported path points at the copied json, not at the temp
                // one, which the finally block deletes.
                CopyDirectory(tempFloder, outPutFileFloder);
                jsonPath = Path.Combine(outPutFileFloder, Path.GetFileNameWithoutExtension(srcFilePath) + ".json");
                successEventHandler.Invoke(this, new DataProcessingSucessEventArgs { FilePath = new List<string>() { jsonPath } });
            }
            catch (Exception e)
            {
                errorEventHandler.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = e.Message });
            }
            finally
            {
                // The temp folder is deleted with all its contents on both success and failure.
                Directory.Delete(tempFloder, true);
                if (JsonBuilder != null)
                {
                    JsonBuilder.BIDGetProgressInfoEvent -= BIDGetProgressInfoEvent;
                    JsonBuilder.Escape = true;
                    JsonBuilder.Dispose();
                    JsonBuilder = null;
                }
            }
        }

        /// <summary>
        /// Recursively copies every file and subfolder and overwrites existing files. A missing
        /// source returns silently, and missing destination folders are created on the way down.
        /// </summary>
        private void CopyDirectory(string sourceDirPath, string destDirPath)
        {
            if (!Directory.Exists(sourceDirPath))
                return;
            if (!Directory.Exists(destDirPath))
                Directory.CreateDirectory(destDirPath);

            var files = Directory.GetFiles(sourceDirPath);
            foreach (var file in files)
            {
                FileInfo fileInfo = new FileInfo(file);
                var desFile = Path.Combine(destDirPath, fileInfo.Name);
                fileInfo.CopyTo(desFile, true);
            }
            var subDirs = Directory.GetDirectories(sourceDirPath);
            foreach (var subDir in subDirs)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(subDir);
                var destSubDir = Path.Combine(destDirPath, dirInfo.Name);
                CopyDirectory(subDir, destSubDir);
            }
        }

        /// <summary>
        /// 模型数据处理
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <param name="outPutFileFloder"></param>
        public void ProcessingSkpto3DTiles(string srcFilePath, string outPutFileFloder, CoordinateInfo coordInfo, GSOPoint3d originPoint, GSOPoint3d enuPosition, int minLevel, int maxLevel, string prjFilePath = "", int unit = 0)
        {
            // This overload builds straight into the output folder, with no temporary folder, and
            // creates that folder if needed.
            JsonBuilder = new GSO3DTilesBuilder();
            try
            {
                JsonBuilder.BIDGetProgressInfoEvent += BIDGetProgressInfoEvent;
                JsonBuilder.SoureFile = srcFilePath;
                JsonBuilder.OutputFolder = outPutFileFloder;
                if (!Directory.Exists(outPutFileFloder))
                    Directory.CreateDirectory(outPutFileFloder);

                // Precedence differs from the EPSG overload: a CoordinateInfo wins, then a .prj
                // path, then the ENU position. The SRS origin is set in both projected cases.
                if (coordInfo != null)
                {
                    JsonBuilder.SRSOrigin = originPoint;
                    JsonBuilder.Prj4 = coordInfo.Project.Proj4.Proj4Str;
                    // As in the point-cloud path, transform parameters are applied only when
                    // present and enabled. A null parameter set for the chosen type raises an
                    // error message.
                    if (coordInfo.EllipsoidTransParam != null && coordInfo.EllipsoidTransParam.Enabled == 1)
                    {
                        switch (coordInfo.EllipsoidTransParam.Type)
                        {
                            case EllipsoidTransParamType.FourParam:
                                var param4 = coordInfo.EllipsoidTransParam.Param4;
                                if (param4 != null)
                                {
                                    JsonBuilder.SetEllipsoidTrans4Param(param4.deltaX, param4.deltaY, param4.rotate, param4.scale);
                                }
                                else
                                {
                                    errorEventHandler.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "处理失败，四参数为空，请重新设置投影！" });
                                }

                                break;
                            case EllipsoidTransParamType.SevenParam:
                                var param7 = coordInfo.EllipsoidTransParam.Param7;
                                if (param7 != null)
                                {
                                    JsonBuilder.SetEllipsoidTrans7Param(param7.delta, param7.rotate, param7.scale);
                                }
                                else
                                {
                                    errorEventHandler.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "处理失败，七参数为空，请重新设置投影！" });
                                }

                                break;
                            default:
                                break;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(prjFilePath))
                {
                    JsonBuilder.PrjPath = prjFilePath;
                    JsonBuilder.SRSOrigin = originPoint;
                }
                else
                {
                    JsonBuilder.ENUPosition = enuPosition;
                }

                JsonBuilder.SetUnitType((Enum_UnitType)unit);
                JsonBuilder.MaxLevel = maxLevel;
                JsonBuilder.MinLevel = minLevel;
                JsonBuilder.UseAddRefine = true;

                JsonBuilder.build();

                //添加全局路径
                var jsonPath = Path.Combine(outPutFileFloder, new DirectoryInfo(outPutFileFloder).Name + ".json");
                // The json is named after the output folder, not after the source file, so an
                // output folder named city gives city.json inside it. metadata.json is copied over
                // that file and then deleted, which works as a rename even when the target already
                // exists.
                var metadataPath = Path.Combine(outPutFileFloder, "metadata.json");
                if (File.Exists(metadataPath))
                {
                    File.Copy(metadataPath, jsonPath, true);
                    File.Delete(metadataPath);
                }

                // The reported path is always the folder-named json, whether or not metadata.json
                // was found and renamed.
                successEventHandler.Invoke(this, new DataProcessingSucessEventArgs { FilePath = new List<string>() { jsonPath } });
            }
            catch (Exception e)
            {
                errorEventHandler.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "处理失败，请重新选择投影！" });
            }
            finally
            {
                if (JsonBuilder != null)
                {
                    JsonBuilder.BIDGetProgressInfoEvent -= BIDGetProgressInfoEvent;
                    JsonBuilder.Escape = true;
                    JsonBuilder.Dispose();
                    JsonBuilder = null;
                }
            }
        }

        /// <summary>
        /// 矢量数据处理
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <param name="outPutFloderPath"></param>
        /// <param name="param"></param>
        public void ProcessingShpto3DTiles(string srcFilePath, string outPutFloderPath, ShpTo3DtilesParam param)
        {
            // Created before the try so the finally block can always dispose it.
            vectorBuilder = new GSOVectorCacheBuilder();
            try
            {
                // Removing before adding keeps the handler subscribed exactly once.
                vectorBuilder.BIDGetProgressInfoEvent -= BIDGetProgressInfoEvent;
                vectorBuilder.BIDGetProgressInfoEvent += BIDGetProgressInfoEvent;
                vectorBuilder.fileName = srcFilePath;
                vectorBuilder.outputPath = outPutFloderPath;

                // Each height comes either from a fixed value or from an attribute field. The Set
                // flags choose which one, and only that one is assigned.
                if (param.SetBottomHeight)
                    vectorBuilder.BottomHeight = param.BottomHeight;
                else
                    vectorBuilder.BottomHeightField = param.BottomHeightField;
                if (param.SetExtrudeHeight)
                    vectorBuilder.ExtrudeHeight = param.ExtrudeHeight;
                else
                    vectorBuilder.ExtrudeHeightField = param.ExtrudeHeightField;

                vectorBuilder.FillColor = param.FillColor;
                vectorBuilder.CloseBottom = param.IsCloseBottom;
                vectorBuilder.UseNormals = param.IsUseNormals;
                // Textures are optional. A blank path leaves both the texture file and its size in
                // meters unset.
                if (!string.IsNullOrWhiteSpace(param.TopTextureFilePath))
                {
                    vectorBuilder.TopTextureFile = param.TopTextureFilePath;
                    vectorBuilder.TopTextureSizeInMeters = param.TopTextureSizeInMeters;
                }
                if (!string.IsNullOrWhiteSpace(param.BodyTextureFilePath))
                {
                    vectorBuilder.BodyTextureFile = param.BodyTextureFilePath;
                    vectorBuilder.BodyTextureSizeInMeters = param.BodyTextureSizeInMeters;
                }

                vectorBuilder.SaveFieldNames = param.SaveFieldNames;
                vectorBuilder.Build();

                // The builder's model.json is renamed to the source file name with .json. If
                // model.json does not exist, File.Copy throws and the catch reports an error.
                var jsonPath = Path.Combine(outPutFloderPath, Path.GetFileNameWithoutExtension(srcFilePath) + ".json");

                File.Copy(Path.Combine(outPutFloderPath, "model.json"), jsonPath, true);
                File.Delete(Path.Combine(outPutFloderPath, "model.json"));
                successEventHandler?.Invoke(this, new DataProcessingSucessEventArgs { FilePath = new List<string>() { jsonPath } });
            }
            catch (Exception e)
            {
                errorEventHandler.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "处理失败，请重新选择投影！" });
            }
            finally
            {
                if (vectorBuilder != null)
                {
                    vectorBuilder.BIDGetProgressInfoEvent -= BIDGetProgressInfoEvent;
                    vectorBuilder.Escape = true;
                    vectorBuilder.Dispose();
                    vectorBuilder = null;
                }
            }
        }
        #endregion

        #region 监控事件
        /// <summary>
        /// Shared forwarder for the single-stage builders. ProgressRadio is multiplied by 100 and
        /// truncated, so 0.456 becomes 45. The builder is passed on as the sender.
        /// </summary>
        private void BIDGetProgressInfoEvent(object sender, BIDGetProgressInfoEventArgs e)
        {
            processBarEventHandler?.Invoke(sender, new DataProcessingBarEventArgs { CurrentSingleStep = (int)(e.ProgressRadio * 100) });

        }

        /// <summary>
        /// The raster importer's per-file progress goes to CurrentSingleStep, with this object as
        /// the sender.
        /// </summary>
        private void BatchRasterImporter_BIDGetSubProgressInfoEvent(object sender, BIDGetSubProgressInfoEventArgs e)
        {
            processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs { CurrentSingleStep = (int)(e.ProgressRadio * 100) });

        }

        /// <summary>
        /// The raster importer's overall batch progress goes to CurrentTotalStep, using the same
        /// truncation as the other forwarders.
        /// </summary>
        private void BatchRasterImporter_BIDGetProgressInfoEvent(object sender, BIDGetProgressInfoEventArgs e)
        {
            processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs { CurrentTotalStep = (int)(e.ProgressRadio * 100) });
        }
        #endregion 

        #region 矢量转换为Lcad格式
        public void ProcessingVectorToLcad(string srcPath, string destPath, string prjFilePath = "")
        {
            // Created before the try so the finally block can always dispose it.
            lcadConverter = new GSOVector2LCAD();
            try
            {
                lcadConverter.SrcPath = srcPath;
                lcadConverter.DestPath = destPath;
                lcadConverter.IsConvertTo2D = true;
                lcadConverter.BIDGetProgressInfoEvent -= BIDGetProgressInfoEvent;
                lcadConverter.BIDGetProgressInfoEvent += BIDGetProgressInfoEvent;
                // A false result from Convert is turned into a message through the converter's
                // ErroInfo code.
                if (lcadConverter.Convert())
                {
                    successEventHandler?.Invoke(this, new DataProcessingSucessEventArgs { FilePath = new List<string>() { destPath } });
                }
                else
                {
                    var erroInfo = TranslateLCADConvetorErroInfo(lcadConverter?.ErroInfo);
                    errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = erroInfo });
                }

            }
            catch (Exception e)
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "处理失败，请检查数据！" });
            }
            finally
            {
                if (lcadConverter != null)
                {
                    lcadConverter.BIDGetProgressInfoEvent -= BIDGetProgressInfoEvent;
                    lcadConverter.Escape = true;
                    lcadConverter.Dispose();
                    lcadConverter = null;
                }
            }
        }
        #endregion

        #region  OSGB数据处理
        public void ProcessingMeteDataToLfp(string metadataPath, string lfpPath = "")
        {
            // With no explicit path, the .lfp is placed beside metadata.xml and named after the
            // data root. If no root is found, this yields an empty string.
            if (string.IsNullOrWhiteSpace(lfpPath))
            {
                lfpPath = getLfpPath(metadataPath);
            }
            MetaData meta = new MetaData();
            // readMetadata replaces meta with the parsed metadata, or with null for ENU data, and
            // returns the model position. An empty point means the file could not be read or
            // lacked an SRS or origin.
            var projectPoint = readMetadata(ref meta, metadataPath);
            if (projectPoint.IsEmpty())
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "实景三维数据解析失败，请联系 400-555-0100 提供技术支持。" });
                return;
            }
            // readMetadata stores the generated .prj as an absolute path. Here it is rewritten
            // relative to the .lfp folder, the same way as every node path.
            if (meta != null && meta.Project != null && meta.Project.Type == "prjfile")
                meta.Project.Param = PathWrap.GetRelativePath(Path.GetDirectoryName(lfpPath), meta.Project.Param);

            var nodeList = new List<string>();
            LfpRange range = new LfpRange();
            var rootDir = getRootDir(metadataPath);
            // Without a recognised Data, terra_osgbs or tile-holding folder there is nothing to
            // index, so an error is raised and no file is written.
            if (string.IsNullOrWhiteSpace(rootDir))
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "未找到相关数据，请检查是否有\"Data\"或者\"terra_osgbs\"等数据目录。" });
                return;
            }
            //查找Block
            var rootOsgbFile = getRootOsgb(rootDir);
            // When a merged root file exists, it is the only node and its bounds alone give the
            // range. Otherwise every tile folder becomes a node.
            if (!string.IsNullOrWhiteSpace(rootOsgbFile))
            {
                processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs { CurrentTotalStep = 10 });
                computeBounds(rootOsgbFile, projectPoint, range, true);
                nodeList.Add(PathWrap.GetRelativePath(Path.GetDirectoryName(lfpPath), rootOsgbFile));

                processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs { CurrentTotalStep = 90 });
            }
            else
            {
                //批量对OSGB数据进行节点计算
                var osgbFileList = getOsgbFiles(rootDir);

                for (int i = 0; i < osgbFileList.Count; i++)
                {
                    nodeList.Add(PathWrap.GetRelativePath(Path.GetDirectoryName(lfpPath), osgbFileList[i]));
                }
                // Bounds come from at most ten sampled tiles, not from all of them. The interval
                // uses integer division before it is converted: 25 tiles give 2, sampling indices
                // 0, 2, …, 18, while 7 tiles give 1, sampling 0–6 and stopping at the end. With no
                // tiles, the first index already fails the check and the range keeps its defaults.
                double interval = osgbFileList.Count > 10 ? osgbFileList.Count / 10 : 1;
                for (int i = 0; i < 10; i++)
                {
                    int tileIndex = (int)(i * interval);
                    if (tileIndex >= osgbFileList.Count)
                        break;
                    // Only the first sample initializes the range. Later samples only widen it.
                    computeBounds(osgbFileList[tileIndex], projectPoint, range, i == 0);
                    // Progress is the sampled index as a floored percentage of the tile count; for
                    // example, index 10 of 20 tiles gives 50.
                    processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs { CurrentTotalStep = (int)(Math.Floor(((double)(tileIndex + 0) / osgbFileList.Count) * 100)) });
                }
            }

            string osgbName = Path.GetFileNameWithoutExtension(lfpPath);
            // Position is formatted with the invariant culture, so the decimal separator is always
            // a dot whatever the system locale.
            var osgbxml = new XmlLfp();
            osgbxml.Name = osgbName;
            osgbxml.LfpOsgbType = getOsgbType(metadataPath);
            osgbxml.Position = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", projectPoint.X, projectPoint.Y, projectPoint.Z);
            osgbxml.Range = range;
            osgbxml.NodeList = nodeList;
            osgbxml.MetaData = meta;
            XmlHelper.WriteXml<XmlLfp>(osgbxml, lfpPath);
            processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs { CurrentTotalStep = 100 });

            // The sender is the written XmlLfp, so handlers can use its contents without reading
            // the file back.
            successEventHandler?.Invoke(osgbxml, new DataProcessingSucessEventArgs { FilePath = new List<string>() { lfpPath } });
        }

        /// <summary>
        /// 使用metadata 文件进行处理
        /// </summary>
        /// <param name="metaData"></param>
        /// <param name="position"></param>
        /// <param name="metadataPath"></param>
        /// <param name="lfpPath"></param>
        public void ProcessingMeteDataToLfpWithMetaData(MetaData metaData, GSOPoint3d position, string metadataPath, string lfpPath = "")
        {
            // Follows the same flow as ProcessingMeteDataToLfp, but the position and metadata come
            // from the caller instead of readMetadata. The metadata's .prj path is stored
            // unchanged.
            if (string.IsNullOrWhiteSpace(lfpPath))
            {
                lfpPath = getLfpPath(metadataPath);
            }

            var projectPoint = position;
            // An empty caller position is rejected the same way an unreadable metadata file is.
            if (projectPoint.IsEmpty())
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "实景三维数据解析失败，请联系 400-555-0100 提供技术支持。" });
                return;
            }

            var nodeList = new List<string>();
            LfpRange range = new LfpRange();
            var rootDir = getRootDir(metadataPath);
            if (string.IsNullOrWhiteSpace(rootDir))
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "未找到相关数据，请检查是否有\"Data\"或者\"terra_osgbs\"等数据目录。" });
                return;
            }
            //查找Block
            var rootOsgbFile = getRootOsgb(rootDir);
            if (!string.IsNullOrWhiteSpace(rootOsgbFile))
            {
                processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs { CurrentTotalStep = 10 });
                // The first and only model initializes the range.
                computeBounds(rootOsgbFile, projectPoint, range, true);
                nodeList.Add(PathWrap.GetRelativePath(Path.GetDirectoryName(lfpPath), rootOsgbFile));

                processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs { CurrentTotalStep = 90 });
            }
            else
            {
                //批量对OSGB数据进行节点计算
                var osgbFileList = getOsgbFiles(rootDir);

                for (int i = 0; i < osgbFileList.Count; i++)
                {
                    nodeList.Add(PathWrap.GetRelativePath(Path.GetDirectoryName(lfpPath), osgbFileList[i]));
                }
                // Same sampling as above: integer division, at most ten tiles, and the first
                // sample initializes the range.
                double interval = osgbFileList.Count > 10 ? osgbFileList.Count / 10 : 1;
                for (int i = 0; i < 10; i++)
                {
                    int tileIndex = (int)(i * interval);
                    if (tileIndex >= osgbFileList.Count)
                        break;
                    computeBounds(osgbFileList[tileIndex], projectPoint, range, i == 0);
                    processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs { CurrentTotalStep = (int)(Math.Floor(((double)(tileIndex + 0) / osgbFileList.Count) * 100)) });
                }
            }

            string osgbName = Path.GetFileNameWithoutExtension(lfpPath);
            var osgbxml = new XmlLfp();
            osgbxml.Name = osgbName;
            osgbxml.LfpOsgbType = getOsgbType(metadataPath);
            // Uses the caller's position, which is the same value as projectPoint.
            osgbxml.Position = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", position.X, position.Y, position.Z);
            osgbxml.Range = range;
            osgbxml.NodeList = nodeList;
            osgbxml.MetaData = metaData;
            XmlHelper.WriteXml<XmlLfp>(osgbxml, lfpPath);
            processBarEventHandler?.Invoke(this, new DataProcessingBarEventArgs { CurrentTotalStep = 100 });

            successEventHandler?.Invoke(osgbxml, new DataProcessingSucessEventArgs { FilePath = new List<string>() { lfpPath } });
        }

        /// <summary>
        /// 查找Block模型
        /// </summary>
        /// <param name="dirPath"></param>
        /// <returns></returns>
        private string getRootOsgb(string dirPath)
        {
            // Returns an empty string for a missing folder and null when no root file exists.
            // Callers check with IsNullOrWhiteSpace, so both mean no root.
            if (!Directory.Exists(dirPath))
                return "";
            DirectoryInfo dir = new DirectoryInfo(dirPath);
            // A MergeRoot folder is looked for inside the data root first and then beside it. If
            // one is found, its files alone decide the result, with no fallback to the data root.
            DirectoryInfo[] mergeRootDirs = dir.GetDirectories("MergeRoot");
            if (mergeRootDirs.Length == 0)
            {
                mergeRootDirs = dir.Parent.GetDirectories("MergeRoot");
            }
            if (mergeRootDirs.Length != 0)
            {
                return getRootOsgbFile(mergeRootDirs[0].FullName);
            }

            return getRootOsgbFile(dirPath);
        }

        /// <summary>
        /// 获取RootOsgb文件
        /// </summary>
        /// <param name="dirPath"></param>
        /// <returns></returns>
        private string getRootOsgbFile(string dirPath)
        {
            // Name precedence is MergeRoot, then Model, then Block, and within each name the
            // formats order. A folder holding Block.osgb and Model.lob therefore returns
            // Model.lob.
            DirectoryInfo dir = new DirectoryInfo(dirPath);
            foreach (var format in formats)
            {
                var files = dir.GetFiles("MergeRoot" + format);
                if (files.Length != 0)
                {
                    return files[0].FullName;
                }
            }
            foreach (var format in formats)
            {
                var files = dir.GetFiles("Model" + format);
                if (files.Length != 0)
                {
                    return files[0].FullName;
                }
            }
            foreach (var format in formats)
            {
                var files = dir.GetFiles("Block" + format);
                if (files.Length != 0)
                {
                    return files[0].FullName;
                }
            }

            return null;
        }

        /// <summary>
        /// 查找osgb瓦块文件
        /// </summary>
        /// <param name="dirPath"></param>
        /// <returns></returns>
        private List<string> getOsgbFiles(string dirPath)
        {
            // Returns null for a missing folder but an empty list when the folder has no tile
            // subfolders.
            List<string> list = new List<string>();

            if (!Directory.Exists(dirPath))
                return null;
            DirectoryInfo rootDir = new DirectoryInfo(dirPath);
            DirectoryInfo[] dirs = rootDir.GetDirectories();

            for (int j = 0; j < dirs.Length; j++)
            {
                DirectoryInfo d = dirs[j];
                string path = "";

                for (int i = 0; i < formats.Count; i++)
                {
                    // A subfolder counts as a tile only if it holds a file named after the
                    // subfolder itself, such as Tile_01/Tile_01.osgb.
                    string outputFile = Path.Combine(d.FullName, d.Name + formats[i]);

                    if (File.Exists(outputFile))
                    {
                        path = outputFile;
                        break;
                    }
                }

                // Folders without such a file are skipped, so only real tile files reach the
                // relative-path and computeBounds calls of the callers.
                if (!string.IsNullOrEmpty(path))
                    list.Add(path);
            }

            return list;

        }

        #region 通用方法

        /// <summary>
        /// Names the dataset: a terra_osgbs or data folder, in any letter case, takes its parent's
        /// name; any other folder keeps its own name.
        /// </summary>
        public string getRootDirName(string rootDirPath)
        {
            DirectoryInfo dir = new DirectoryInfo(rootDirPath);
            if (dir.Name.ToLower().Equals("terra_osgbs"))
            {
                return dir.Parent.Name;
            }
            else if (dir.Name.ToLower().Equals("data"))
            {
                return dir.Parent.Name;
            }
            else
                return dir.Name;


        }

        /// <summary>
        /// 确定是否是beths或者terra数据的根目录
        /// </summary>
        /// <param name="rootDirPath"></param>
        /// <returns></returns>
        private bool isRootDirPath(string rootDirPath)
        {
            // True as soon as any direct subfolder looks like a tile folder. A folder with no
            // subfolders gives false.
            bool isRoot = false;
            DirectoryInfo rootDir = new DirectoryInfo(rootDirPath);
            DirectoryInfo[] subDirs = rootDir.GetDirectories();
            for (int i = 0; i < subDirs.Length; i++)
            {
                isRoot = isOsgbTile(subDirs[i].FullName);
                if (isRoot)
                {
                    break;
                }
            }
            return isRoot;
        }

        /// <summary>
        /// 确认是否是OSGB现片目录
        /// </summary>
        /// <param name="tileDirPath"></param>
        /// <returns></returns>
        private bool isOsgbTile(string tileDirPath)
        {
            // Needs more than one file of a single format. One .osgb plus one .lob gives false,
            // while two .osgb files give true.
            DirectoryInfo tileDir = new DirectoryInfo(tileDirPath);
            bool result = false;
            for (int i = 0; i < formats.Count; i++)
            {
                result = tileDir.GetFiles("*" + formats[i]).Length > 1;
                if (result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取OSGB数据根目录，如"TERRA_OSGBS","DATA"
        /// </summary>
        /// <param name="metadataXmlPath"></param>
        /// <returns></returns>
        public string getRootDir(string metadataXmlPath)
        {
            // Search order is the metadata folder itself if it is named terra_osgbs, then a Data
            // subfolder, then the metadata folder if it qualifies as a root, then its first
            // qualifying subfolder. An empty string is returned for empty input or when nothing
            // matches.
            if (string.IsNullOrEmpty(metadataXmlPath))
                return "";

            FileInfo metadataFile = new FileInfo(metadataXmlPath);
            if (metadataFile.Directory.Name.ToLower().Equals("terra_osgbs"))
            {
                return metadataFile.Directory.FullName;
            }
            DirectoryInfo[] terraDirs = metadataFile.Directory.GetDirectories("Data");
            if (terraDirs.Length != 0)
            {
                return terraDirs[0].FullName;
            }
            else
            {
                bool isTrue = isRootDirPath(metadataFile.Directory.FullName);
                if (isTrue) return metadataFile.Directory.FullName;
                DirectoryInfo[] subDirs = metadataFile.Directory.GetDirectories();
                for (int i = 0; i < subDirs.Length; i++)
                {
                    isTrue = isRootDirPath(subDirs[i].FullName);
                    if (isTrue) return subDirs[i].FullName;
                }

                return "";

            }
        }

        /// <summary>
        /// Checks run in order: a terra_osgbs folder, or a Model or Block root file beside
        /// metadata.xml, marks DJI before any Data subfolder is checked for CC. A folder that holds
        /// both is therefore DJI.
        /// </summary>
        public LfpOsgbType getOsgbType(string metadataXmlPath)
        {
            if (string.IsNullOrEmpty(metadataXmlPath))
                return LfpOsgbType.Other;
            FileInfo metadataFile = new FileInfo(metadataXmlPath);
            if (metadataFile.Directory.Name.ToLower().Equals("terra_osgbs"))
            {
                return LfpOsgbType.DJI;
            }
            else
            {
                for (int i = 0; i < formats.Count; i++)
                {
                    var format = formats[i];
                    var files = metadataFile.Directory.GetFiles("Model" + format);
                    if (files.Length != 0)
                    {
                        return LfpOsgbType.DJI;
                    }
                }
                for (int i = 0; i < formats.Count; i++)
                {
                    var format = formats[i];
                    var files = metadataFile.Directory.GetFiles("Block" + format);
                    if (files.Length != 0)
                    {
                        return LfpOsgbType.DJI;
                    }
                }

                DirectoryInfo[] terraDirs = metadataFile.Directory.GetDirectories("Data");
                if (terraDirs.Length != 0)
                {
                    return LfpOsgbType.CC;
                }
                else
                    return LfpOsgbType.Other;
            }
        }

        /// <summary>
        /// 生成lfp文件路径
        /// </summary>
        /// <param name="metadataXmlPath"></param>
        /// <returns></returns>
        public string getLfpPath(string metadataXmlPath)
        {
            // With metadata at proj/metadata.xml and root proj/Data, this yields proj/proj.lfp,
            // because the Data folder takes its parent's name.
            var rootDir = getRootDir(metadataXmlPath);
            if (string.IsNullOrWhiteSpace(rootDir))
                return "";

            return Path.Combine(Path.GetDirectoryName(metadataXmlPath), getRootDirName(rootDir) + ".lfp");
        }
        #endregion


        /// <summary>
        /// 终止执行
        /// </summary>
        public void Escape()
        {
            // Sets the stop flag on each builder that is currently held and clears its field.
            if (batchRasterImporter != null)
            {
                batchRasterImporter.Escape = true;
                batchRasterImporter = null;
            }
            if (pointCloud23DTilesBuilder != null)
            {
                pointCloud23DTilesBuilder.Escape = true;
                pointCloud23DTilesBuilder = null;
            }
            if (JsonBuilder != null)
            {
                JsonBuilder.Escape = true;
                JsonBuilder = null;
            }
            if (vectorBuilder != null)
            {
                vectorBuilder.Escape = true;
                vectorBuilder = null;
            }
            if (lcadConverter != null)
            {
                lcadConverter.Escape = true;
                lcadConverter = null;
            }
            if (batchMergeRaster != null)
            {
                batchMergeRaster.Escape = true;
                batchMergeRaster = null;
            }
        }

        /// <summary>
        /// Only a folder named Data or terra_osgbs is accepted. The folder type decides both where
        /// metadata.xml is looked for and which .lfp builder runs.
        /// </summary>
        public void ProcessingDataFileFloderToLfp(string floderPath)
        {
            //判断文件夹类型，确定类型和metadata文件位置
            bool isDaJ = false;
            string metadatafilePath = string.Empty;
            // The name match here is exact and case-sensitive, unlike getRootDirName. A
            // terra_osgbs folder keeps metadata.xml inside itself, while a Data folder expects it
            // in the parent folder.
            if (new DirectoryInfo(floderPath).Name.Equals("Data"))
            {
                isDaJ = false;
            }
            else if (new DirectoryInfo(floderPath).Name.Equals("terra_osgbs"))
            {
                isDaJ = true;
            }
            else
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "请选择Data或terra_osgbs文件夹" });
                return;
            }

            if (isDaJ)
            {
                metadatafilePath = Path.Combine(floderPath, "metadata.xml");
            }
            else
            {
                metadatafilePath = Path.Combine(Path.GetDirectoryName(floderPath), "metadata.xml");
            }

            XmlLfp lfpXml = new XmlLfp();

            // A folder without subfolders holds no tiles, so it is rejected before any metadata is
            // read.
            if (Directory.GetDirectories(floderPath).Length == 0)
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "请确认文件路径是否正确" });
                return;
            }
            MetaData meta = new MetaData();
            var projectPoint = readMetadata(ref meta, metadatafilePath);
            // Unlike the metadata-based entry point, the error here points the user at
            // metadata.xml.
            if (projectPoint.IsEmpty())
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "实景三维数据解析失败，请检查metadata.xml。" });
                return;
            }
            // The builders below set Position again from the same point.
            lfpXml.Position = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", projectPoint.X, projectPoint.Y, projectPoint.Z);

            //构建LFP
            if (isDaJ)
            {
                BuildDajiangLfpFile(floderPath, lfpXml, projectPoint);
            }
            else
            {
                BuildCCLfpFile(floderPath, lfpXml, projectPoint);
            }
        }

        /// <summary>
        /// 创建大疆数据的lfp文件
        /// </summary>
        /// <param name="dataFolderPath"></param>
        /// <param name="lfp"></param>
        private void BuildDajiangLfpFile(string dataFolderPath, XmlLfp lfp, GSOPoint3d point3D)
        {
            string modelFormat = string.Empty;
            LfpRange range = new LfpRange();
            // This list orders .osg before .lob, unlike the formats field. The first Model file at
            // the top of the folder fixes both the format used for every node and the whole range;
            // the node subfolders are not measured.
            var modelFormats = new List<string>() { ".osgb", ".osg", ".lob" };
            foreach (var v in modelFormats)
            {
                if (File.Exists(Path.Combine(dataFolderPath, "Model" + v)))
                {
                    modelFormat = v;
                    //确定第一个的位置
                    computeBounds(Path.Combine(dataFolderPath, "Model" + v), point3D, range, true);
                    break;
                }
            }

            foreach (var dir in Directory.GetDirectories(dataFolderPath))
            {
                if (File.Exists(Path.Combine(dir, "Model" + modelFormat)))
                {
                    // Node paths start with the data folder's name and use forward slashes, for
                    // example terra_osgbs/Tile1/Model.osgb, so they resolve from the .lfp in the
                    // parent folder.
                    lfp.NodeList.Add(new DirectoryInfo(dataFolderPath).Name + "/" + new DirectoryInfo(dir).Name + "/Model" + modelFormat);
                }
            }
            // Values are copied into the lfp's existing Range object rather than replacing it.
            lfp.Range.West = range.West;
            lfp.Range.East = range.East;
            lfp.Range.South = range.South;
            lfp.Range.North = range.North;
            lfp.Range.MinZ = range.MinZ;
            lfp.Range.MaxZ = range.MaxZ;
            lfp.Scale = "1,1,1";
            lfp.Rotation = "0,0,0";
            lfp.Position = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", point3D.X, point3D.Y, point3D.Z);
            lfp.Name = new DirectoryInfo(dataFolderPath).Name;
            // The .lfp is written beside the data folder and named after it.
            var lfpPath = Path.Combine(Path.GetDirectoryName(dataFolderPath), lfp.Name + ".lfp");
            XmlHelper.WriteXml<XmlLfp>(lfp, lfpPath);

            successEventHandler?.Invoke(lfp, new DataProcessingSucessEventArgs { FilePath = new List<string> { lfpPath } });
        }

        /// <summary>
        /// 创建插件类型数据（业务数据）LFP
        /// 
        /// </summary>
        /// <param name="dataFolderPath">Data文件夹路径</param>
        /// <param name="lfp">lfp模型</param>
        /// <param name="point3D">起始经纬度</param>
        private void BuildCCLfpFile(string dataFolderPath, XmlLfp lfp, GSOPoint3d point3D)
        {
            string modelFormat = string.Empty;
            LfpRange range = new LfpRange();
            var modelFormats = new List<string>() { ".osgb", ".osg", ".lob" };
            foreach (var v in modelFormats)
            {
                // The format is taken from the first subfolder returned by GetDirectories, using
                // the file named after that subfolder, and the same format is then expected in
                // every other tile.
                if (File.Exists(Path.Combine(dataFolderPath, new DirectoryInfo(Directory.GetDirectories(dataFolderPath)[0]).Name,
                    new DirectoryInfo(Directory.GetDirectories(dataFolderPath)[0]).Name + v)))
                {
                    modelFormat = v;
                    break;
                }
            }

            // index counts only the tiles actually included, so the first tile found initializes
            // the range even when earlier folders were skipped.
            int index = 0;
            foreach (var dir in Directory.GetDirectories(dataFolderPath))
            {
                var dirInfo = new DirectoryInfo(dir);
                var modelDir = Path.Combine(dirInfo.FullName, dirInfo.Name + modelFormat);

                if (!File.Exists(modelDir))
                {
                    continue;
                }

                // Node path example: Data/Tile1/Tile1.osgb, relative to the .lfp written in the
                // Data folder's parent.
                lfp.NodeList.Add(new DirectoryInfo(dataFolderPath).Name + "/" + dirInfo.Name + "/" + dirInfo.Name + modelFormat);

                // Unlike the DJI builder, every listed tile is measured and merged into the range.
                computeBounds(Path.Combine(dir, dirInfo.Name + modelFormat), point3D, range, index == 0);
                index++;
            }
            lfp.Range.West = range.West;
            lfp.Range.East = range.East;
            lfp.Range.South = range.South;
            lfp.Range.North = range.North;
            lfp.Range.MinZ = range.MinZ;
            lfp.Range.MaxZ = range.MaxZ;
            lfp.Scale = "1,1,1";
            lfp.Rotation = "0,0,0";
            lfp.Position = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", point3D.X, point3D.Y, point3D.Z);
            lfp.Name = new DirectoryInfo(dataFolderPath).Name;
            var lfpPath = Path.Combine(Path.GetDirectoryName(dataFolderPath), lfp.Name + ".lfp");
            XmlHelper.WriteXml<XmlLfp>(lfp, lfpPath);

            successEventHandler?.Invoke(lfp, new DataProcessingSucessEventArgs { FilePath = new List<string> { lfpPath } });
        }

        /// <summary>
        /// 创建MergeRoot节点
        /// </summary>
        /// <param name="dataFolderPath"></param>
        /// <param name="lfp"></param>
        /// <param name="savePath"></param>
        public void BuildMergeRootLfpFile(string dataFolderPath, XmlLfp lfp, string savePath)
        {
            string metadataPath = "";
            DirectoryInfo info = new DirectoryInfo(dataFolderPath);
            // metadata.xml is looked for in the parent folder first and then inside the data
            // folder itself.
            var  metadataFiles = info.Parent.GetFiles("metadata.xml");
            if (metadataFiles.Length != 0)
            {
                metadataPath = metadataFiles[0].FullName;
            }
            else
            {
                 metadataFiles = info.GetFiles("metadata.xml");
                if (metadataFiles.Length != 0)
                {
                    metadataPath = metadataFiles[0].FullName;
                }
            }
           

            MetaData meta = new MetaData();
            // meta is only filled here; the position it returns places the MergeRoot model.
            var projectPoint = readMetadata(ref meta, metadataPath);

            string modelFormat = string.Empty;
            LfpRange range = new LfpRange();
            var modelFormats = new List<string>() { ".osgb", ".osg", ".lob" };
            foreach (var v in modelFormats)
            {
                // Only MergeRoot/MergeRoot.<format> is measured and listed. Its single node path
                // is relative to the data folder.
                if (File.Exists(Path.Combine(dataFolderPath, "MergeRoot", "MergeRoot" + v)))
                {
                    modelFormat = v;
                    //确定第一个的位置
                    computeBounds(Path.Combine(dataFolderPath, "MergeRoot", "MergeRoot" + v), projectPoint, range, true);
                    break;
                }
            }

            lfp.NodeList.Add("MergeRoot/MergeRoot" + modelFormat);

            lfp.Range.West = range.West;
            lfp.Range.East = range.East;
            lfp.Range.South = range.South;
            lfp.Range.North = range.North;
            lfp.Range.MinZ = range.MinZ;
            lfp.Range.MaxZ = range.MaxZ;
            lfp.Scale = "1,1,1";
            lfp.Rotation = "0,0,0";
            lfp.Position = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", projectPoint.X, projectPoint.Y, projectPoint.Z);
            lfp.Name = new DirectoryInfo(dataFolderPath).Name;

            // Unlike the other .lfp builders, the default save location is inside the data folder.
            // This method raises no events.
            if (string.IsNullOrEmpty(savePath))
            {
                savePath = Path.Combine(dataFolderPath, lfp.Name + ".lfp"); 
            }
            XmlHelper.WriteXml<XmlLfp>(lfp, savePath);
        }

        public void MergeOsgbRootNode(string srcFilePath, string destFilePath, int textureW, int textureH, int TraingleNum, string savePath = "")
        {
            try
            {
                // Created inside the try; the finally block checks for null before cleaning up.
                mergeRootNode = new GSOMergeRootNode();
                // Input, output, texture size and triangle count are all set before Process.
                mergeRootNode.ForceMerge = true;
                mergeRootNode.ImputFilePath = srcFilePath;
                mergeRootNode.SaveFilePath = destFilePath;
                mergeRootNode.TextureWidth = textureW;
                mergeRootNode.TextureHeight = textureH;
                mergeRootNode.TraingleNum = TraingleNum;
                mergeRootNode.BIDGetProgressInfoEvent += BIDGetProgressInfoEvent;
                // Process is set last, after the progress handler is attached. Success is then
                // reported with savePath, which is empty unless the caller gives one.
                mergeRootNode.Process = true;

                successEventHandler?.Invoke(null, new DataProcessingSucessEventArgs { FilePath = new List<string>() { savePath } });
            }
            catch (Exception e)
            {
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "处理失败，请检查数据！" });
            }
            finally
            {
                if (mergeRootNode != null)
                {
                    mergeRootNode.BIDGetProgressInfoEvent -= BIDGetProgressInfoEvent;
                    mergeRootNode.Escape = true;
                    mergeRootNode.Dispose();
                    mergeRootNode = null;
                }
            }
        }
        /// <summary>
        /// 读取metadata.xml 数据
        /// </summary>
        /// <param name="metadataPath"></param>
        /// <returns></returns>
        public GSOPoint3d readMetadata(ref MetaData metaData, string metadataPath)
        {
            // The point starts at the origin, and it is only replaced where an SRS branch below
            // converts coordinates.
            GSOPoint3d point = new GSOPoint3d(0, 0, 0);
            string srsOrigin = "";
            string srs = "";
            var metaDataXml = XmlHelper.ReadXml<XmlMetadata>(metadataPath);
            // An unreadable file or a blank SRS or origin returns Empty and leaves the caller's
            // metaData untouched.
            if (metaDataXml == null)
                return GSOPoint3d.Empty;
            srs = metaDataXml.SRS;
            srsOrigin = metaDataXml.SRSOrigin;

            if (string.IsNullOrWhiteSpace(srs) || string.IsNullOrWhiteSpace(srsOrigin))
            {
                return GSOPoint3d.Empty;
            }

            var x = 0.0;
            var y = 0.0;
            var z = 0.0;
            // From here on, the caller's metaData is replaced by a fresh object.
            metaData = new MetaData();
            // For ENU data, the first value after the prefix becomes Y and the second becomes X.
            // For example, "ENU:30.5,120.1" with origin "0,0,12" gives X=120.1, Y=30.5 and Z=12. Z
            // is read only when the origin has exactly three parts, and metaData ends up null.
            if (srs.StartsWith("ENU:"))
            {
                var tempSrs = srs.Replace("ENU:", "");
                var tempSrsArr = tempSrs.Split(new char[] { ',' });
                for (int i = 0; i < tempSrsArr.Length; i++)
                {
                    if (i == 0)
                    {
                        double.TryParse(tempSrsArr[i], out y);
                    }
                    else if (i == 1)
                    {
                        double.TryParse(tempSrsArr[i], out x);
                    }
                }

                var originArr = srsOrigin.Split(new char[] { ',' });
                if (originArr.Length == 3)
                {
                    double.TryParse(originArr[2], out z);
                }

                point.X = x;
                point.Y = y;
                point.Z = z;

                metaData = null;
            }
            else
            {
                // Origin components are read as x, y, z. TryParse uses the current culture, and a
                // failed parse leaves that component at 0.
                var originArr = srsOrigin.Split(new char[] { ',' });
                for (int i = 0; i < originArr.Length; i++)
                {
                    if (i == 0)
                    {
                        double.TryParse(originArr[i], out x);
                    }
                    else if (i == 1)
                    {
                        double.TryParse(originArr[i], out y);
                    }
                    else if (i == 2)
                    {
                        double.TryParse(originArr[i], out z);
                    }
                }

               

                metaData.OriginX = x; metaData.OriginY = y; metaData.OriginZ = z;
               
                if (srs.StartsWith("EPSG:"))
                {
                    // The part after '+' is dropped before parsing, so "EPSG:1234+5678" yields
                    // code 1234. A code that does not parse leaves no project info and the point
                    // at 0,0,0.
                    var tempSrs = srs.Replace("EPSG:", "");
                    //去除WKT转换数据
                    if(tempSrs.Contains("+"))
                    {
                        tempSrs = tempSrs.Substring(0, tempSrs.IndexOf('+'));
                    }
                    int epsgCode = 0;
                    if (int.TryParse(tempSrs, out epsgCode))
                    {
                        ProjectInfo meta = new ProjectInfo();
                        meta.Type = "EPSG";
                        meta.Param = epsgCode.ToString();
                        metaData.Project = meta;


                        // The origin is given in the EPSG projection and is converted to lon/lat
                        // for the returned point.
                        GSOPoint2d lonlat = UtilityBuilder.XYZ_2_Latlon(x, y, epsgCode);

                        point.X = lonlat.X;
                        point.Y = lonlat.Y;
                        point.Z = z;
                    }
                }
                else if (srs.StartsWith("PROJCS") || srs.StartsWith("GEOGCS"))
                {
                    // The WKT is written to a .prj beside metadata.xml in the system default
                    // encoding, overwriting any file of that name. It is then used for the lon/lat
                    // conversion.
                    var prjPath = Path.ChangeExtension(metadataPath, ".prj");
                    File.WriteAllText(prjPath, srs, System.Text.Encoding.Default);
                    ProjectInfo meta = new ProjectInfo();
                    meta.Type = "prjfile";
                    meta.Param = prjPath;
                    metaData.Project = meta;

                    GSOPoint2d lonlat = UtilityBuilder.XYZ_2_Latlon(x, y, prjPath);
                    point.X = lonlat.X;
                    point.Y = lonlat.Y;
                    point.Z = z;
                }
                else if (srs.Equals("LOCAL"))
                {
                    // LOCAL data gets project info only, with no conversion, so the returned point
                    // stays 0,0,0. Any other SRS text leaves it there too.
                    ProjectInfo meta = new ProjectInfo();
                    meta.Type = "LOCAL";
                    metaData.Project = meta;
                }
            }

            return point;
        }

        /// <summary>
        /// 计算模型范围
        /// </summary>
        /// <param name="modelFilePath">lob模型文件路径</param>
        /// <returns></returns>
        private void computeBounds(string modelFilePath, GSOPoint3d position, LfpRange lfpRange, bool isSetValue = false)
        {
            // Loading is requested synchronously at the given position so the bounds can be read
            // right after Load.
            GSOGeoModel geoModel = new GSOGeoModel();
            geoModel.Position = position;
            geoModel.OriginPoint = new GSOPoint3d(0, 0, 0);
            geoModel.FilePath = modelFilePath;
            geoModel.IsAsynLoaded = false;
            geoModel.Load();
            if (isSetValue)
            {
                // Initializes the horizontal range from this model. For example, a model height of
                // 10 plus a position Z of 5 sets both MinZ and MaxZ to 15.
                lfpRange.West = geoModel.Bounds.Left;
                lfpRange.East = geoModel.Bounds.Right;
                lfpRange.South = geoModel.Bounds.Bottom;
                lfpRange.North = geoModel.Bounds.Top;
                //MinZ和MinZ是模型本身坐标的高度 传过来的position 是用来去校准模型高程的 并非模型本身高度
                lfpRange.MinZ = geoModel.ProCoordPos.Z + position.Z;
                lfpRange.MaxZ = geoModel.ProCoordPos.Z + position.Z;
            }
            else
            {
                if (lfpRange.West > geoModel.Bounds.Left)
                {
                    lfpRange.West = geoModel.Bounds.Left;
                }
                if (lfpRange.East < geoModel.Bounds.Right)
                {
                    lfpRange.East = geoModel.Bounds.Right;
                }
                if (lfpRange.North < geoModel.Bounds.Top)
                {
                    lfpRange.North = geoModel.Bounds.Top;
                }
                if (lfpRange.South > geoModel.Bounds.Bottom)
                {
                    lfpRange.South = geoModel.Bounds.Bottom;
                }


                // Each later model contributes a single height. Continuing the example, a second
                // model at 20 raises MaxZ to 20 and keeps MinZ at 15.
                var z = geoModel.ProCoordPos.Z + position.Z;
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

        #endregion

        /// <summary>
        /// 转换矢量转换lcad
        /// </summary>
        /// <param name="erroInfo"></param>
        /// <returns></returns>
        private string TranslateLCADConvetorErroInfo(string erroInfo)
        {
            // Only the codes BoundsError and NoneFeatures get specific messages. Empty, null or
            // any other code falls back to the generic import-failed message.
            string resultInfo = string.Empty;
            if(erroInfo == string.Empty)
            {
                resultInfo = "数据导入失败！";
            }
            else
            {
                if(erroInfo == "BoundsError")
                {
                    resultInfo = "范围不正确，请检查坐标系信息是否设置正确！";
                }
                else if(erroInfo == "NoneFeatures")
                {
                    resultInfo = "没读取到要素，数据可能有问题或系统不支持！";
                }
                else
                {
                    resultInfo = "数据导入失败！";
                }
            }
            return resultInfo;
        }

        #region 多路影像合并
        /// <summary>
        /// 多路影像合并
        /// </summary>
        /// <param name="srcFilePath"></param>
        /// <param name="destFilePath"></param>
        /// <param name="importParam"></param>
        public void BatchMergeRaster(List<string> srcFilePath, string destFilePath, BatchRasterImportParam importParam)
        {
            // The merger is kept in a local so that catch and finally still reach the object even
            // after Escape has cleared the field.
            var merger = new GSOBatchMergeRaster();
            batchMergeRaster = merger;
            try
            {
                batchMergeRaster.AddProcessMergeData(srcFilePath, "");
                batchMergeRaster.SaveFilePath = destFilePath;
                // Only RGB no-value filtering is used here, taking its threshold and RGB values
                // from the import parameters.
                if (importParam.IsUseValueFilter)
                {
                    //影像数据中RGB
                    batchMergeRaster.NoValueFilterMode(Enum_NoValueFilterMode.RGB);
                    batchMergeRaster.Threshold = importParam.ThresholdValue;
                    batchMergeRaster.SetFilterParament(importParam.RGBValue);
                }
                batchMergeRaster.BIDGetProgressInfoEvent += BIDGetProgressInfoEvent;
                // The raster import storage types map onto merge storage types: multiple layers
                // become layered storage, and anything else becomes one-layer storage.
                if (importParam.StorageType == EnumStorageType.MultipleLayers)
                {
                    batchMergeRaster.StorageType = EnumMergeStorageType.LayeredStorage;
                }
                else
                {
                    batchMergeRaster.StorageType = EnumMergeStorageType.OneLayeredStorage;
                }

                // Terrain rasters are merged into terrain output, and every other import type is
                // merged as an image.
                if (importParam.ImportType == Enum_ImportType.TerrainRaster)
                {
                    batchMergeRaster.MergeToLRPTerrain();
                }
                else
                {
                    batchMergeRaster.MergeToImage();
                }
                
                successEventHandler?.Invoke(this, new DataProcessingSucessEventArgs { FilePath = new List<string>() { destFilePath } });
            }
            catch (Exception e)
            {
                // The stop flag is raised on failure before the error is reported.
                merger.Escape = true;
                errorEventHandler?.Invoke(this, new DataProcessingErrorEventArgs { ErrorInfo = "处理失败，请检查数据！" });
            }
            finally
            {
                // Dispose runs on every path, and the field is cleared afterwards so Escape no
                // longer reaches the disposed object.
                merger.Dispose();
                batchMergeRaster = null;
            }
        }
        #endregion
    }
}
