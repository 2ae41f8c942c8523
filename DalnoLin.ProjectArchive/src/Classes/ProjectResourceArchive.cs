/*
 * Archives the project itself: the folder that sits beside the workspace file and shares its name,
 * plus a rewritten copy of the workspace file. CheckFile lists every file under that folder
 * recursively, then adds the workspace file, and that count becomes the progress total. DoArchive
 * copies the folder tree into targetPath with CopyFolder, raising one progress event per file. It
 * then reloads the workspace XML, sets its favorites and layer folder from the passed
 * configuration and saves it into targetPath. The copyFailed flag, set by CopyFolder on any
 * exception, decides the return value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GarneVex.CommonTools.Xml;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.ProjectArchive.Classes
{
    public class ProjectResourceArchive : BaseArchive
    {
        /// <summary>
        /// Kept between calls so DoArchive can use its count as the progress total; without a prior
        /// CheckFile the total is 0 or left over from an earlier check.
        /// </summary>
        List<CheckFileResult> fileResults = new List<CheckFileResult>();
        /// <summary>
        /// Not reset in this class, so a second DoArchive on the same instance keeps counting from
        /// the previous run.
        /// </summary>
        int current = 0;
        bool copyFailed = false;

        public override List<CheckFileResult> CheckFile(List<GlobeLayer> globeLayers)
        {
            try
            {
                this.fileResults.Clear();

                var tarPath = this.WorkSpace.RealWorkPath;
                // The project folder is the workspace path without its extension, e.g.
                // D:\proj\Plan.ext gives D:\proj\Plan.
                string workPlanPath = Path.Combine(Path.GetDirectoryName(tarPath), Path.GetFileNameWithoutExtension(tarPath));

                if (Directory.Exists(workPlanPath))
                {
                    var files = this.GetAllFile(workPlanPath);
                    this.fileResults.AddRange(files);
                }

                // The workspace file is always appended last, with IsExist false and size 0 when
                // it is missing.
                CheckFileResult fileResult = new CheckFileResult() { FilePath = tarPath }; ;
                if (File.Exists(tarPath))
                {
                    FileInfo fileInfo = new FileInfo(tarPath);
                    fileResult.IsExist = true;
                    fileResult.FileSize = fileInfo.Length;
                }
                else
                {
                    fileResult.IsExist = false;
                }

                this.fileResults.Add(fileResult);
                return this.fileResults;
            }
            catch (Exception e)
            {
                GarneVex.Instance.LogManager.Logger.Error(e);
                return fileResults;
            }

        }

        /// <summary>
        /// Depth-first: a folder's files come before those of its subfolders, each marked as
        /// existing with its byte length; folders themselves add no entries.
        /// </summary>
        List<CheckFileResult> GetAllFile(string projectDir)
        {
            List<CheckFileResult> fileResults = new List<CheckFileResult>();
            //添加文件
            string[] files = Directory.GetFiles(projectDir);
            foreach (var file in files)
            {
                FileInfo fileInfo = new FileInfo(file);

                CheckFileResult checkFileResult = new CheckFileResult() { FilePath = file, IsExist = true, FileSize = fileInfo.Length };
                fileResults.Add(checkFileResult);
            }

            //添加文件夹
            string[] directorys = Directory.GetDirectories(projectDir);
            foreach (var dir in directorys)
            {
                var checkFileResults = GetAllFile(dir);
                fileResults.AddRange(checkFileResults);
            }

            return fileResults;
        }

        public override bool DoArchive(GlobeLayers layersConfig, List<GlobeLayer> globeLayers, string targetPath)
        {
            if (isStop)
            {
                return false;
            }

            // On a first run a full copy ends with Current equal to Total, e.g. 5 folder files
            // plus the workspace file give 6 of 6.
            this.OnDoArchiveStart(new ArchiveArgs()
            {
                Total = this.fileResults.Count,
                ArchiveName = "项目资源文件",
                Current = this.current,
                DataArchive = null
            });

            this.DoArchiving = true;

            //拷贝文件到工程目录
            var projectDir = Path.Combine(targetPath, Path.GetFileNameWithoutExtension(this.WorkSpace.RealWorkPath));
            // The copy goes to targetPath plus the workspace name without its extension, mirroring
            // the folder beside the source workspace.
            if (!Directory.Exists(projectDir))
            {
                Directory.CreateDirectory(projectDir);
            }

            string workPlanPath = Path.Combine(Path.GetDirectoryName(this.WorkSpace.RealWorkPath), Path.GetFileNameWithoutExtension(this.WorkSpace.RealWorkPath));
            //拷贝文件夹
            this.copyFailed = false;
            // copyFailed is cleared just before this call so only this run's errors count; a
            // missing source folder copies nothing and is not an error.
            this.CopyFolder(workPlanPath, projectDir);
            // A stop during the copy skips the workspace file and DoArchiveEnd.
            if (this.isStop)
            {
                this.DoArchiving = false;
                return false;
            }

            {
                //workplan文件
                var worpkFile = Path.Combine(targetPath, Path.GetFileName(this.WorkSpace.RealWorkPath));
                // The workspace is read again from its source path; Favorites and LayerFolder on
                // its GlobeLayers node are set from the passed configuration, and the result is
                // saved into targetPath under the workspace file's name.
                XmlConfigNodeMgr xmlConfigNodeMgr = new XmlConfigNodeMgr();
                xmlConfigNodeMgr.RootName = "GlobeWorkSpace";
                xmlConfigNodeMgr.Version = "1.0";
                xmlConfigNodeMgr.Encoding = "GB18030";
                xmlConfigNodeMgr.Path = this.WorkSpace.RealWorkPath;
                xmlConfigNodeMgr.Open(0);
                var globeLayersR = xmlConfigNodeMgr.GetXmlConfig<GlobeLayers>("GlobeLayers");
                // If the GlobeLayers node cannot be read, no workspace copy is written and no
                // progress is raised, yet the return value still depends only on copyFailed.
                if (globeLayersR != null)
                {
                    globeLayersR.Favorites = layersConfig.Favorites;
                    globeLayersR.LayerFolder = layersConfig.LayerFolder;
                    xmlConfigNodeMgr.Save(worpkFile);
                    this.current++;

                    this.OnDoArchiveChanged(new ArchiveArgs()
                    {
                        Total = this.fileResults.Count,
                        ArchiveName = "项目资源文件",
                        Current = this.current,
                        DataArchive = null
                    });
                }
            }

            this.DoArchiving = false;
            this.OnDoArchiveEnd();
            return !this.copyFailed;
        }

        /// <summary>
        /// 复制文件夹
        /// </summary>
        /// <param name="sourceFolder"></param>
        /// <param name="destFolder"></param>
        public void CopyFolder(string sourceFolder, string destFolder)
        {
            // An exception is logged and ends this folder and the ones below it; DoArchive then
            // returns false.
            try
            {
                if (Directory.Exists(sourceFolder))
                {

                    // 如果目标文件夹不存在，则创建之
                    if (!Directory.Exists(destFolder))
                    {
                        Directory.CreateDirectory(destFolder);
                    }

                    // 创建数组保存源文件夹下的文件名
                    string[] files = Directory.GetFiles(sourceFolder);

                    // 遍历所有的文件
                    foreach (string file in files)
                    {
                        // Stop is checked before each file and each subfolder, so after a stop
                        // only the file already being copied finishes.
                        if (isStop)
                        {
                            return;
                        }
                        string srcFileName = Path.GetFileName(file);
                        string srcFilePath = Path.Combine(destFolder, srcFileName);
                        // Files already in the destination are overwritten.
                        File.Copy(file, srcFilePath, true);
                        // Each copied file advances the shared counter, matching one entry counted
                        // by GetAllFile.
                        this.current++;

                        this.OnDoArchiveChanged(new ArchiveArgs()
                        {
                            Total = this.fileResults.Count,
                            ArchiveName = "项目资源文件",
                            Current = this.current,
                            DataArchive = null
                        });
                    }

                    string[] folders = Directory.GetDirectories(sourceFolder);
                    foreach (string folder in folders)
                    {
                        if (isStop)
                        {
                            return;
                        }
                        string srcFileName = Path.GetFileName(folder);
                        string srcFilePath = Path.Combine(destFolder, srcFileName);
                        // Recursion keeps the relative layout, e.g. source\a\b.txt lands at
                        // dest\a\b.txt.
                        CopyFolder(folder, srcFilePath);
                    }

                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
                this.copyFailed = true;
            }
        }
    }
}
