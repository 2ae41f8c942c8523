/*
 * Archives the resource folder that sits beside the workspace file and shares its base name, such
 * as folder proj next to proj.xml. CheckFile lists every file in that folder tree, plus the
 * workspace file itself, into fileResults. DoArchive uses that list's count as its progress total,
 * so CheckFile must run first. DoArchive then copies the folder tree into a folder of the same
 * name under ArchiveDir and raises a progress event per file. Copy errors are logged and make the
 * result false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GarneVex.ProjectArchive.Classes
{
    public class ProjectResourceArchive : BaseArchive
    {
        /// <summary>
        /// Filled by CheckFile and read by DoArchive and CopyFolder as the progress total.
        /// </summary>
        List<CheckFileResult> fileResults = new List<CheckFileResult>();
        /// <summary>
        /// Number of files copied so far, reported as progress.
        /// </summary>
        private int current = 0;
        /// <summary>
        /// Set by CopyFolder when a copy throws; DoArchive clears it before copying and returns its
        /// negation.
        /// </summary>
        private bool copyFailed = false;
        public ProjectResourceArchive(string archiveDir) : base(archiveDir)
        {
        }

        public override List<CheckFileResult> CheckFile()
        {
            try
            {
                // Cleared so that repeated checks do not list the same files twice.
                fileResults.Clear();
                string workPath = WorkSpace.WorkPath;
                string workRoot = Path.Combine(Path.GetDirectoryName(workPath), Path.GetFileNameWithoutExtension(workPath));
                if (Directory.Exists(workRoot))
                {
                    List<CheckFileResult> results = GetAllFile(workRoot);
                    fileResults.AddRange(results);
                }
                CheckFileResult fileResult = new CheckFileResult();
                fileResult.FilePath = workPath;
                if (File.Exists(workPath))
                {
                    FileInfo info = new FileInfo(workPath);
                    fileResult.IsExist = true;
                    fileResult.FileSize = info.Length;
                }
                else
                {
                    fileResult.IsExist = false;
                }
                // The workspace file is added last, so the total is one more than the folder's
                // files; DoArchive copies only the folder, so with 4 files progress ends at 4 of
                // 5.
                fileResults.Add(fileResult);

                return fileResults;
            }
            catch (Exception ex)
            {
                Core.VelviVio.Instance.LogManager.Logger.Error(ex);
                // Returns the list as filled so far, which is empty if the folder scan failed.
                return fileResults;
            }
        }

        private List<CheckFileResult> GetAllFile(string projectDir)
        {
            List<CheckFileResult> result = new List<CheckFileResult>();
            // Each file found is recorded as existing with its current length, and folders are
            // walked depth first.
            string[] files = Directory.GetFiles(projectDir);
            foreach (string fileName in files)
            {
                FileInfo info = new FileInfo(fileName);
                CheckFileResult fileResult = new CheckFileResult()
                {
                    FilePath = fileName,
                    IsExist = true,
                    FileSize = info.Length
                };
                result.Add(fileResult);
            }
            string[] dirs = Directory.GetDirectories(projectDir);
            foreach (string dirName in dirs)
            {
                List<CheckFileResult> results = GetAllFile(dirName);
                result.AddRange(results);
            }
            return result;
        }

        public override bool DoArchive()
        {
            if (isStop)
            {
                return false;
            }
            OnDoArchiveStart(new ArchiveArgs()
            {
                Total = fileResults.Count,
                ArchiveName = "项目资源文件",
                Current = current,
                DataArchive = null
            });
            DoArchiving = true;
            //先拷贝资源目录
            string targetDir = Path.Combine(ArchiveDir, Path.GetFileNameWithoutExtension(WorkSpace.WorkPath));
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            string workRoot = Path.Combine(Path.GetDirectoryName(WorkSpace.WorkPath), Path.GetFileNameWithoutExtension(WorkSpace.WorkPath));
            // Reset here so that an earlier run's failure does not carry over.
            copyFailed = false;
            // A missing source folder copies nothing and still ends with the end event and a true
            // result.
            CopyFolder(workRoot, targetDir);
            DoArchiving = false;
            // A stop during the copy also reaches this line, so the end event follows and the
            // result is true unless a copy failed.
            OnDoArchiveEnd();
            return !copyFailed;
        }

        public void CopyFolder(string sourceFolder, string destFolder)
        {
            try
            {
                if (Directory.Exists(sourceFolder))
                {
                    if (!Directory.Exists(destFolder))
                    {
                        Directory.CreateDirectory(destFolder);
                    }
                    // 复制文件到目标文件夹
                    string[] files = Directory.GetFiles(sourceFolder);
                    foreach (string file in files)
                    {
                        // isStop is checked before each file and each subfolder, which leaves a
                        // partial copy when it is set.
                        if (isStop)
                        {
                            return;
                        }
                        string name = Path.GetFileName(file);
                        string dest = Path.Combine(destFolder, name);
                        File.Copy(file, dest, true);
                        current++;
                        OnDoArchiveChanged(new ArchiveArgs()
                        {
                            Total = fileResults.Count,
                            ArchiveName = "项目资源文件",
                            Current = current,
                            DataArchive = null
                        });
                    }
                    // 遍历子文件夹
                    string[] folders = Directory.GetDirectories(sourceFolder);
                    foreach (string folder in folders)
                    {
                        if (isStop)
                        {
                            return;
                        }
                        string name = Path.GetFileName(folder);
                        string dest = Path.Combine(destFolder, name);
                        // 递归复制子文件夹
                        CopyFolder(folder, dest);
                    }
                }
            }
            catch (Exception ex)
            {
                Core.VelviVio.Instance.LogManager.Logger.Error(ex);
                // The error is kept in copyFailed instead of thrown; when it happens in a
                // subfolder, only that recursive call ends, and the parent goes on with its
                // remaining subfolders.
                copyFailed = true;
            }
        }
    }
}
