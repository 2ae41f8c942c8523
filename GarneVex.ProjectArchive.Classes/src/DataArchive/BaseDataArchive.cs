/*
 * Copies one layer's data file, plus its related files and folders, into a target archive folder
 * and raises progress events along the way. A subclass fills DataFiles or DataDirs in
 * InitDataFiles, which the constructor calls. The caller then sets TargetDir and Tpz before
 * calling DoArchive. DoArchive counts every file up front into _totalFiles, then copies the main
 * file, each DataFiles entry, and each DataDirs folder through CopyFolder, raising _currentCount
 * after each copy. IsStop is checked between copies, and DoArchive logs failures and reports them
 * through DataArchiveError instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;

using GarneVex.Core;
using GarneVex.Core.Interface.WorkSpace.Tpz;

namespace GarneVex.ProjectArchive.Classes.DataArchive
{
    public abstract class BaseDataArchive
    {
        private string _filePath;
        /// <summary>
        /// 是否终止
        /// </summary>
        public bool IsStop { get; set; } = false;
        /// <summary>
        /// 数据文件
        /// </summary>
        public BaseDataArchive(string filePath)
        {
            _filePath = filePath;
            // Both lists are created before InitDataFiles runs, because a subclass override adds
            // to them while this base constructor is still running.
            DataFiles = new List<string>();
            DataDirs = new List<string>();
            // InitDataFiles is virtual, so the subclass override runs here, before the subclass
            // constructor body; an override can rely only on FilePath and the two lists.
            InitDataFiles();
        }
        public string FilePath
        {
            get
            {
                return _filePath;
            }
        }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName
        {
            get
            {
                return Path.GetFileName(_filePath);
            }
        }
        /// <summary>
        /// 目标归档目录
        /// </summary>
        public string TargetDir { get; set; }
        /// <summary>
        /// 与归档数据相关的文件
        /// </summary>
        public List<string> DataFiles { get; set; }
        /// <summary>
        /// 用于携带诸如Cesium-Uri的json文件，应放在一个目录下
        /// </summary>
        public List<string> DataDirs { get; set; }
        /// <summary>
        /// 图层信息
        /// </summary>
        public ITpz Tpz { get; set; }

        /// <summary>
        /// Shared by DoArchive, CopyFolder and the On* methods: the expected file count and the
        /// number copied so far in the current run, both reset by DoArchive.
        /// </summary>
        public long _totalFiles = 0;
        public long _currentCount = 0;

        /// <summary>
        /// 初化始数据文件目录
        /// </summary>
        public virtual void InitDataFiles()
        {
        }
        /// <summary>
        /// 获取目标文件的大小
        /// </summary>
        /// <returns></returns>
        public long GetDataSize()
        {
            // Sums the byte length of the main file, each existing DataFiles entry and every file
            // found recursively under each DataDirs folder; missing files add nothing, but each
            // DataDirs folder must exist, since Directory.GetFiles throws for a missing folder.
            long totalFiles = 0;
            if (File.Exists(FilePath))
            {
                FileInfo fileInfo = new FileInfo(FilePath);
                totalFiles += fileInfo.Length;
            }
            foreach (var item in DataFiles)
            {
                if (File.Exists(item))
                {
                    FileInfo fileInfo = new FileInfo(item);
                    totalFiles += fileInfo.Length;
                }
            }
            foreach (var item in DataDirs)
            {
                List<string> files = GetAllFile(item);
                foreach (var file in files)
                {
                    if (File.Exists(file))
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        totalFiles += fileInfo.Length;
                    }
                }
            }
            return totalFiles;
        }

        /// <summary>
        /// 获取文件
        /// </summary>
        /// <returns></returns>
        private List<string> GetAllFile(string dir)
        {
            // Collects paths depth first: the folder's own files, then the files of each subfolder
            // in the order Directory.GetDirectories returns them.
            List<string> result = new List<string>();

            string[] files = Directory.GetFiles(dir);
            foreach (var file in files)
            {
                result.Add(file);
            }
            string[] dirs = Directory.GetDirectories(dir);
            foreach (var folder in dirs)
            {
                List<string> fileResults = GetAllFile(folder);
                result.AddRange(fileResults);
            }
            return result;
        }

        /// <summary>
        /// 获取文件数量
        /// </summary>
        /// <returns></returns>
        public int CountFilesInFolder(string folderPath)
        {
            // Counts the same files CopyFolder copies, so each file adds one to the total and one
            // progress step.
            int count = 0;
            // 计算文件数量
            string[] files = Directory.GetFiles(folderPath);
            count += files.Length;
            // 递归统计子文件夹中的文件数量
            string[] subFolders = Directory.GetDirectories(folderPath);
            foreach (string subFolder in subFolders)
            {
                count += CountFilesInFolder(subFolder);
            }
            return count;
        }
        /// <summary>
        ///拷贝目录
        /// </summary>
        /// <param name="sourceFolder">源文件夹路径</param>
        /// <param name="destFolder">目标文件夹路径</param>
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
                        // IsStop is checked before each file and each subfolder, so a stop leaves
                        // a partial copy behind and returns without further events.
                        if (IsStop)
                        {
                            return;
                        }
                        string name = Path.GetFileName(file);
                        string dest = Path.Combine(destFolder, name);
                        File.Copy(file, dest, true);
                        _currentCount++;
                        // Each copied file, which overwrites any file of that name at the
                        // destination, advances the shared counter and raises DataArchiveChanged.
                        OnDataArchiveChanged(_currentCount);
                    }

                    // 遍历子文件夹
                    string[] folders = Directory.GetDirectories(sourceFolder);
                    foreach (string folder in folders)
                    {
                        if (IsStop)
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
                // An error stops this folder's copy; it is logged and passed on to the caller.
                VelviVio.Instance.LogManager.Logger.Error(ex);
                throw;
            }
        }
        /// <summary>
        /// 数据归档
        /// </summary>
        public virtual void DoArchive()
        {
            try
            {
                // The total is one for the main file, plus each DataFiles entry, plus every file
                // under each DataDirs folder; map.tif with map.prj and map.tfw and no folders
                // gives 1 + 2 = 3.
                _totalFiles = 0;
                _currentCount = 0;
                _totalFiles++;
                _totalFiles += DataFiles.Count;
                foreach (var item in DataDirs)
                {
                    _totalFiles += CountFilesInFolder(item);
                }
                OnDataArchiveStart(_totalFiles);
                string path = Path.Combine(TargetDir, FileName);
                // The main file goes straight into TargetDir under its own name, replacing any
                // file already there; TargetDir must be set, since Path.Combine throws on a null
                // part.
                File.Copy(FilePath,path,true);
                //归档图层信息path文件
                Tpz.DataPath = path;
                _currentCount++;
                OnDataArchiveChanged(_currentCount);
                foreach (var item in DataFiles)
                {
                    // A stop here leaves the method without raising DataArchiveEnd.
                    if (IsStop)
                    {
                        return;
                    }
                    // Data files are flattened into TargetDir by file name alone, so two entries
                    // with the same name leave only the later copy.
                    string filePath = Path.Combine(TargetDir, Path.GetFileName(item));
                    File.Copy(item, filePath, true);
                    _currentCount++;
                    OnDataArchiveChanged(_currentCount);
                }
                foreach (var item in DataDirs)
                {
                    if (IsStop)
                    {
                        return;
                    }
                    DirectoryInfo dirInfo = new DirectoryInfo(item);
                    // Each folder keeps its own name under TargetDir, and CopyFolder rebuilds its
                    // tree inside it.
                    string dirPath = Path.Combine(TargetDir, dirInfo.Name);
                    CopyFolder(item, dirPath);
                }
                OnDataArchiveEnd();
            }
            catch (Exception ex)
            {
                // Errors such as a missing source file are logged and reported through
                // DataArchiveError.
                VelviVio.Instance.LogManager.Logger.Error(ex);
                OnDataArchiveError(ex.Message);
            }
        }


        /// <summary>
        /// 数据归档开始事件
        /// </summary>
        public event EventHandler<DataArchiveArgs> DataArchiveStart;
        /// <summary>
        /// 数据归档事件
        /// </summary>
        public event EventHandler<DataArchiveArgs> DataArchiveChanged;
        /// <summary>
        /// 数据归档完成触发
        /// </summary>
        public event EventHandler<DataArchiveArgs> DataArchiveEnd;
        /// <summary>
        /// 数据归档错误触发
        /// </summary>
        public event EventHandler<DataArchiveArgs> DataArchiveError;


        public void OnDataArchiveStart(long totalFiles)
        {
            // Stores the total before notifying, so later change and end events report against it;
            // the start event itself always reports CurrentCount 0.
            _totalFiles = totalFiles;
            DataArchiveStart?.Invoke(this, new DataArchiveArgs()
            {
                LayerName = FileName,
                CurrentCount = 0,
                TotalFiles = totalFiles,
            });
        }
        public void OnDataArchiveChanged(long currentCount)
        {
            _currentCount = currentCount;
            // The count is held one below the total: with a total of 3, the third copy passes 3,
            // which is not less than 3, so 2 is stored and reported, and the full count is left to
            // DataArchiveEnd.
            if (!(_currentCount < _totalFiles))
            {
                _currentCount--;
            }
            DataArchiveChanged?.Invoke(this, new DataArchiveArgs()
            {
                LayerName = FileName,
                CurrentCount = _currentCount,
                TotalFiles = _totalFiles,
            });
        }
        public void OnDataArchiveEnd()
        {
            // CurrentCount equals the total here, so progress shows as complete.
            DataArchiveEnd?.Invoke(this, new DataArchiveArgs()
            {
                LayerName = FileName,
                TotalFiles = _totalFiles,
                CurrentCount = _totalFiles
            });
        }
        public void OnDataArchiveError(string messages)
        {
            // Like the end event, this reports CurrentCount equal to the total and carries the
            // exception message in ErrorMesssage.
            DataArchiveError?.Invoke(this, new DataArchiveArgs()
            {
                LayerName = FileName,
                TotalFiles = _totalFiles,
                CurrentCount = _totalFiles,
                ErrorMesssage = messages
            });
        }

    }
}
