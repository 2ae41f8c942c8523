// Program D's archivers of feature files, missing from DalnoLin.ProjectArchive: written from DataArchiveFactory and from the two actions
// that archive a saved KML (OnAfterSaveArchiveCtrlAction, OnTempKMLArchiveCtrlAction), on the core's dataset
// archive (LayerMethEx.SaveAs), which copies a dataset's resources into "<name>_Resc" and points the features there.
using System;
using System.Collections.Generic;
using System.IO;
using GeoScene.Engine;
using DalnoLin.Core;
using DalnoLin.Core.Scene.Layer;

namespace DalnoLin.ProjectArchive.Classes.DataArchive
{
    /// <summary>
    /// A feature file with the "&lt;name&gt;_Resc" folder of its resources (icons, models, pop-up files) when there is
    /// one; the folder keeps its name in the target, so the file's relative paths still hold.
    /// </summary>
    public class KmlArchive : BaseDataArchive
    {
        public KmlArchive(string filePath) : base(filePath)
        {
        }

        public override void InitDataFiles()
        {
            var rescDir = RescDirPath(Path.GetDirectoryName(FilePath));
            if (rescDir != null && Directory.Exists(rescDir))
            {
                DataDirs.Add(rescDir);
            }
        }

        /// <summary>
        /// The resource folder of this file in dir, e.g. D:\p\roads.kml gives D:\p\roads_Resc.
        /// </summary>
        protected string RescDirPath(string dir)
        {
            if (string.IsNullOrEmpty(dir)) return null;
            return Path.Combine(dir, Path.GetFileNameWithoutExtension(FilePath) + "_Resc");
        }
    }

    /// <summary>
    /// A local geodatabase (.lgd) with the "&lt;name&gt;_Resc" folder of its resources.
    /// </summary>
    public class LgdArchive : KmlArchive
    {
        public LgdArchive(string filePath) : base(filePath)
        {
        }
    }

    /// <summary>
    /// Gathers the resources of a saved KML into its "&lt;name&gt;_Resc" folder and rewrites it to point there, and
    /// then drops from that folder what the KML no longer uses.
    /// </summary>
    public class KmlArchiveAfterSave : KmlArchive
    {
        /// <summary>
        /// Full paths of the files the last archive put into the resource folder.
        /// </summary>
        private readonly HashSet<string> archivedFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// True once an archive went through; CleanExtraFiles deletes nothing before that.
        /// </summary>
        private bool archived = false;

        public KmlArchiveAfterSave(string filePath) : base(filePath)
        {
        }

        /// <summary>
        /// Writes the KML into targetDir with its resources in "&lt;name&gt;_Resc" there. A different file already at
        /// the target is kept unless isOverWrite; the KML in its own folder is always rewritten.
        /// </summary>
        public void DoArchiveAfterSave(string targetDir, bool isOverWrite)
        {
            archived = false;
            archivedFiles.Clear();
            if (!File.Exists(FilePath) || string.IsNullOrEmpty(targetDir)) return;
            var targetPath = Path.Combine(targetDir, FileName);
            bool samePath = string.Equals(Path.GetFullPath(targetPath), Path.GetFullPath(FilePath), StringComparison.OrdinalIgnoreCase);
            if (!samePath && File.Exists(targetPath) && !isOverWrite) return;
            try
            {
                using (var dataManager = new GSODataManager())
                {
                    if (!(dataManager.AddFileDataset(FilePath) is GSOFeatureDataset dataset)) return;
                    Exception error = null;
                    dataset.SaveAs(targetPath, a =>
                    {
                        if (a.Status == ProcessStatus.Exception) error = a.Ex;
                    }, true, RescDirPath(targetDir), f =>
                    {
                        if (!string.IsNullOrEmpty(f.FileInfo?.NewPath)) archivedFiles.Add(Path.GetFullPath(f.FileInfo.NewPath));
                    });
                    if (error != null)
                    {
                        OnDataArchiveError(error.Message);
                        GarneVex.Instance.LogManager.Logger.Error(error);
                        return;
                    }
                }
                archived = true;
            }
            catch (Exception ex)
            {
                OnDataArchiveError(ex.Message);
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Deletes from the resource folder the files the last archive did not put there, then the folders left
        /// empty. Does nothing unless DoArchiveAfterSave went through.
        /// </summary>
        public void CleanExtraFiles(string rescDir)
        {
            if (!archived || string.IsNullOrEmpty(rescDir) || !Directory.Exists(rescDir)) return;
            foreach (var file in Directory.GetFiles(rescDir, "*", SearchOption.AllDirectories))
            {
                if (!archivedFiles.Contains(Path.GetFullPath(file)))
                {
                    File.Delete(file);
                }
            }
            DeleteEmptyFolders(rescDir);
        }

        private static void DeleteEmptyFolders(string dir)
        {
            foreach (var sub in Directory.GetDirectories(dir))
            {
                DeleteEmptyFolders(sub);
            }
            if (Directory.GetFileSystemEntries(dir).Length == 0)
            {
                Directory.Delete(dir);
            }
        }
    }
}
