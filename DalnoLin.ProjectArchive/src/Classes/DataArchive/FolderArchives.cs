// Program D's archivers of data kept as a folder beside a local index file, missing from DalnoLin.ProjectArchive: written from
// DataArchiveFactory, after program G's JsonArchive (GarneVex.ProjectArchive.Classes), which copies the whole folder of a local 3D tiles set.
using System;
using System.IO;
using DalnoLin.Core;

namespace DalnoLin.ProjectArchive.Classes.DataArchive
{
    /// <summary>
    /// An index file whose data lies in its folder: the whole folder is archived, its contents straight into the
    /// target folder, so the index stays beside the data it names by relative paths.
    /// </summary>
    public abstract class FolderDataArchive : BaseDataArchive
    {
        protected FolderDataArchive(string filePath) : base(filePath)
        {
        }

        public override void InitDataFiles()
        {
            var dir = Path.GetDirectoryName(FilePath);
            if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
            {
                DataDirs.Add(dir);
            }
        }

        public override void DoArchive(string targetDirPath, string targetLayerPath = "")
        {
            try
            {
                _totalFiles = 0;
                _currentCount = 0;
                foreach (var dataDir in DataDirs)
                {
                    _totalFiles += CountFilesInFolder(dataDir);
                }
                OnDataArchiveStart(_totalFiles);
                foreach (var dataDir in DataDirs)
                {
                    if (IsStop) return;
                    CopyFolder(dataDir, targetDirPath);
                }
                OnDataArchiveEnd();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
                OnDataArchiveError(ex.Message);
            }
        }
    }

    /// <summary>
    /// A local pyramid index (.lfp) with the tiles in its folder.
    /// </summary>
    public class LfpArchive : FolderDataArchive
    {
        public LfpArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// A local 3D tiles set of a BIM model (.json) with its tiles.
    /// </summary>
    public class BIMJsonArchive : FolderDataArchive
    {
        public BIMJsonArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// A local 3D tiles set of a point cloud (.json) with its tiles.
    /// </summary>
    public class PointCloudJsonArchive : FolderDataArchive
    {
        public PointCloudJsonArchive(string filePath) : base(filePath)
        {
        }
    }
}
