/*
 * Archives the data files behind globe layers, plus the favorites file, into a target folder.
 * CheckFile must run first: it builds one BaseDataArchive per existing layer file through
 * DataArchiveFactory, hooks their progress events and records a CheckFileResult for each layer
 * with loaded data. DoArchive then walks that stored list, copying each file into a folder derived
 * from the target path and the layer's own data path, and archives the favorites last. Progress
 * from each handler is rewrapped as ArchiveArgs whose total is the layer count plus one for the
 * favorites.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;
using DalnoLin.ProjectArchive.Classes.DataArchive;

namespace DalnoLin.ProjectArchive.Classes
{
    public class LayerArchive : BaseArchive
    {
        /// <summary>
        /// Filled by CheckFile and consumed by DoArchive; each CheckFile clears it before
        /// rebuilding.
        /// </summary>
        List<BaseDataArchive> baseDatas = new List<BaseDataArchive>();

        /// <summary>
        /// Null when no favorites file exists or its type is unknown; it is only reassigned when
        /// the favorites file exists, so an earlier handler stays if a later CheckFile finds no
        /// file.
        /// </summary>
        BaseDataArchive favbaseData;

        /// <summary>
        /// Step index reported in progress events; DoArchive resets it to 0, then raises it before
        /// each layer and once more before the favorites.
        /// </summary>
        int current = 0;
        public override List<CheckFileResult> CheckFile(List<GlobeLayer> globeLayers)
        {
            var fileResults = new List<CheckFileResult>();
            try
            {
                baseDatas.Clear();

                foreach (var item in globeLayers)
                {
                    CheckFileResult fileResult = new CheckFileResult()
                    {
                        FilePath = item.DataPath
                    };

                    // Layers without loaded data get no result entry at all, while loaded layers
                    // whose file is missing get one with IsExist false.
                    if (item.LayerHandle?.Data != null)
                    {


                        if (System.IO.File.Exists(item.DataPath))
                        {
                            BaseDataArchive baseData;
                            // GSOLayer layers pass their Type so the factory can tell point cloud
                            // .json from BIM .json; any other layer object gets the default type.
                            if (item.LayerHandle.Data is GeoScene.Globe.GSOLayer extLayer)
                            {
                                baseData = DataArchiveFactory.GetBaseDataArchiveByPath(item.DataPath, extLayer.Type);
                            }
                            else
                            {
                                baseData = DataArchiveFactory.GetBaseDataArchiveByPath(item.DataPath);
                            }



                            // An existing file of unsupported type is still reported as existing,
                            // but with size 0 and no handler, so DoArchive skips it.
                            if (baseData != null)
                            {
                                baseData.GlobeLayer = item;
                                baseDatas.Add(baseData);

                                baseData.DataArchiveStart += BaseData_DataArchiveStart;
                                baseData.DataArchiveChanged += BaseData_DataArchiveChanged;
                                baseData.DataArchiveEnd += BaseData_DataArchiveEnd;
                            }

                            fileResult.IsExist = true;
                            if (baseData != null)
                            {
                                fileResult.FileSize = baseData.GetDataSize();
                            }
                        }
                        else
                        {
                            fileResult.IsExist = false;
                        }


                        fileResults.Add(fileResult);


                    }
                }

                //收藏夹数据
                var favorites = this.WorkSpace.GlobeLayersConfig.Favorites;
                // The favorites are located by LayerHandle.Name used as a file path; a known file
                // type adds one more result and becomes the final archive step.
                if (System.IO.File.Exists(favorites.LayerHandle.Name))
                {
                    this.favbaseData = DataArchiveFactory.GetBaseDataArchiveByPath(favorites.LayerHandle.Name);
                    if (favbaseData != null)
                    {
                        fileResults.Add(new CheckFileResult() { IsExist = true, FilePath = favorites.LayerHandle.Name, FileSize = favbaseData.GetDataSize() });
                        favbaseData.DataArchiveStart += BaseData_DataArchiveStart;
                        favbaseData.DataArchiveChanged += BaseData_DataArchiveChanged;
                        favbaseData.DataArchiveEnd += BaseData_DataArchiveEnd;
                        favbaseData.GlobeLayer = favorites;
                    }

                }

                return fileResults;
            }
            catch (Exception e)
            {
                // Any exception is logged and the results gathered so far are returned, so the
                // list may be partial.
                GarneVex.Instance.LogManager.Logger.Error(e);
                return fileResults;
            }

        }

        /// <summary>
        /// Besides raising isStop, this passes the signal to the data handler that is currently
        /// copying so it can end its own file set early.
        /// </summary>
        public override void Stop()
        {
            this.isStop = true;
            if (this.DoArchiving)
            {
                if (this.currentData != null)
                    this.currentData.IsStop = true;
                while (!this.DoArchiving)
                {
                    Thread.Sleep(2000);
                    break;
                }
            }
        }

        /// <summary>
        /// The handler DoArchive is working on, kept so that Stop can reach it.
        /// </summary>
        BaseDataArchive currentData;

        public override bool DoArchive(GlobeLayers layersConfig, List<GlobeLayer> globeLayers, string targetPath)
        {
            this.current = 0;
            // Total is baseDatas.Count + 1 even when there is no favorites handler, e.g. 3 layers
            // report a total of 4.
            this.OnDoArchiveStart(new ArchiveArgs()
            {
                ArchiveName = "图层归档",
                Current = this.current,
                Total = this.baseDatas.Count + 1,
                DataArchive = null
            });

            this.DoArchiving = true;

            foreach (var item in baseDatas)
            {
                this.currentData = item;
                //打包数据
                this.current++;
                // PathWrap builds a target file path from targetPath and the layer's DataPath;
                // only its directory goes to the handler, with an empty second argument.
                string tarPath = global::GarneVex.CommonTools.PathWrap.GetFullPathName(targetPath, item.GlobeLayer.DataPath);
                string tarDir = Path.GetDirectoryName(tarPath);
                item.DoArchive(tarDir, "");
                // Stop is checked only between layers, after the current layer's DoArchive
                // returns; an early stop skips the favorites and DoArchiveEnd.
                if (this.isStop)
                {
                    this.DoArchiving = false;
                    return false;
                }
            }

            // Counts the favorites step, which is archived straight into targetPath rather than a
            // derived folder; its outcome does not change the return value.
            this.current++;

            //打包数据
            this.favbaseData?.DoArchive(targetPath, "");



            this.DoArchiving = false;
            this.OnDoArchiveEnd();
            return true;
        }

        /// <summary>
        /// The three handlers forward a layer's start, change and end in the same way, as
        /// DoArchiveChanged with the current step and the layer's DataArchiveArgs; only DoArchive
        /// raises DoArchiveStart and DoArchiveEnd.
        /// </summary>
        private void BaseData_DataArchiveStart(object sender, DataArchiveArgs e)
        {
            this.OnDoArchiveChanged(new ArchiveArgs()
            {
                ArchiveName = "图层归档",
                Current = this.current,
                Total = this.baseDatas.Count + 1,
                DataArchive = e
            });
        }

        private void BaseData_DataArchiveChanged(object sender, DataArchiveArgs e)
        {
            this.OnDoArchiveChanged(new ArchiveArgs()
            {
                ArchiveName = "图层归档",
                Current = this.current,
                Total = this.baseDatas.Count + 1,
                DataArchive = e
            });
        }

        private void BaseData_DataArchiveEnd(object sender, DataArchiveArgs e)
        {
            this.OnDoArchiveChanged(new ArchiveArgs()
            {
                ArchiveName = "图层归档",
                Current = this.current,
                Total = this.baseDatas.Count + 1,
                DataArchive = e
            });
        }
    }
}
