/*
 * Archives a 3D tiles json. InitDataFiles loads it as a Txe3DTilesLayer and, when its base path
 * does not start with "http", queues the json's folder. DoArchive then either falls back to the
 * base copy for web tilesets or copies each queued folder into TargetDir, raising progress events.
 * InitDataFiles must run before DoArchive, because it sets isHttp and DataDirs. JsonFile, Root,
 * Children and Content model only the uri fields that the factory's online check reads.
 */
using System;
using System.Collections.Generic;

using DalnoLin.Scene;

namespace GarneVex.ProjectArchive.Classes.DataArchive.LayerArchive
{
    /// <summary>
    /// A 3D tiles json; when local, its whole containing folder is archived.
    /// </summary>
    public class JsonArchive : BaseDataArchive
    {
        /// <summary>
        /// Set by InitDataFiles and read by DoArchive. It stays false until then, so an archive
        /// that was never initialised takes the local-folder path.
        /// </summary>
        bool isHttp = false;
        public JsonArchive(string filePath) : base(filePath)
        {
        }
        public override void InitDataFiles()
        {
            base.InitDataFiles();
            Txe3DTilesLayer layer = new Txe3DTilesLayer(FilePath);
            isHttp = false;
            // An empty BasePath leaves isHttp false, so the tileset is treated as local. The test
            // is a plain prefix match, so "https" also counts as web.
            if (!string.IsNullOrEmpty(layer.BasePath))
                isHttp = layer.BasePath.StartsWith("http");
            if (!isHttp)
            {
                string dirName = System.IO.Path.GetDirectoryName(FilePath);
                DataDirs.Add(dirName);
            }
        }
        public override void DoArchive()
        {
            try
            {
                if (isHttp)
                {
                    base.DoArchive();
                }
                else
                {
                    // The counters are reset so a repeated DoArchive starts its progress from
                    // zero. The total is summed over every folder before OnDataArchiveStart, so
                    // progress has its full size up front.
                    _totalFiles = 0;
                    _currentCount = 0;
                    //归档图层信息path文件
                    Tpz.DataPath = System.IO.Path.Combine(TargetDir, FileName);
                    foreach (var item in DataDirs)
                    {
                        _totalFiles += CountFilesInFolder(item);
                    }
                    OnDataArchiveStart(_totalFiles);
                    foreach (var item in DataDirs)
                    {
                        // A stop request is checked only between folders, and returning here skips
                        // OnDataArchiveEnd.
                        if (IsStop)
                        {
                            return;
                        }
                        // The folder's contents go straight into TargetDir, not into a subfolder,
                        // so the json stays beside its tiles.
                        CopyFolder(item, TargetDir);
                    }
                    OnDataArchiveEnd();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported through OnDataArchiveError instead of being
                // rethrown, so a failed copy ends this archive without OnDataArchiveEnd.
                GarneVex.Core.VelviVio.Instance.LogManager.Logger.Error(ex);
                OnDataArchiveError(ex.Message);
            }
        }
    }

    public class JsonFile
    {
        public Root root { get; set; }
    }

    public class Root
    {
        public Content content { get; set; }
        public List<Children> children { get; set; }
    }

    public class Children
    {
        public Content content { get; set; }
    }

    public class Content
    {
        public string uri { get; set; }
    }
}
