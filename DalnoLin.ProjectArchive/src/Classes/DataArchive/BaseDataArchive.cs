/*
 * Copies one image data file, plus its companion files and folders, into a target directory and
 * reports progress through four events. The constructor stores the path, creates empty DataFiles
 * and DataDirs lists, then calls the virtual InitDataFiles so derived classes can fill them.
 * DoArchive first counts every file it will copy into _totalFiles. It then copies the main file,
 * each companion file and each folder through the recursive CopyFolder, raising a change event
 * after every file. _totalFiles and _currentCount are shared by DoArchive, CopyFolder and the On*
 * methods, and IsStop is checked between copies to return early.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.ProjectArchive.Classes.DataArchive
{
    public abstract class BaseDataArchive
    {
        /// <summary>
        /// Full path of the main data file, fixed at construction and read through FilePath and
        /// FileName.
        /// </summary>
        private string _filePath;

        public BaseDataArchive(string filePath)
        {
            _filePath= filePath;
            DataFiles = new List<string>();
            DataDirs = new List<string>();
            // The lists are created before this call so an override can add entries to them
            // straight away instead of finding them null.
            InitDataFiles();
        }

        /// <summary>
        /// All four events carry FileName as LayerName; Start and Changed fire from DoArchive and
        /// CopyFolder, and exactly one of End or Error ends a run that is not stopped.
        /// </summary>
        public event EventHandler<DataArchiveArgs> DataArchiveStart;
        public event EventHandler<DataArchiveArgs> DataArchiveChanged;
        public event EventHandler<DataArchiveArgs> DataArchiveEnd;
        public event EventHandler<DataArchiveArgs> DataArchiveError;
        

        /// <summary>
        /// 影像数据的路径
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
        }

        /// <summary>
        /// 影像数据的文件名
        /// </summary>
        public string FileName
        {
            // This name is used both as the copy's name in the target folder and as the layer name
            // in every event.
            get { return Path.GetFileName(_filePath); }
        }

        /// <summary>
        /// 影像数据的附属文件文件路径
        /// </summary>
        public List<string> DataFiles { get; set; }

        /// <summary>
        /// 影像数据的附属数据文件夹路径
        /// </summary>
        public List<string> DataDirs { get; set; }

        /// <summary>
        /// 影像数据的GL图层
        /// </summary>
        public GlobeLayer GlobeLayer { get; set; }

        /// <summary>
        /// 获取数据包含的文件，目录结果
        /// </summary>
        public virtual void InitDataFiles()
        {
           
        }

        /// <summary>
        /// 获取数据大小
        /// </summary>
        /// <returns></returns>
        public long GetDataSize()
        {
            // Sums bytes from the main file, each companion file and every file found recursively
            // under each folder; files that no longer exist are skipped.
            long size = 0;
            //需要打包的文件
            if (File.Exists(FilePath))
            {
                FileInfo fi = new FileInfo(FilePath);
                size += fi.Length;
            }
            //需要打包的文件
            foreach (var dataFile in DataFiles)
            {
                if (File.Exists(dataFile))
                {
                    FileInfo fi = new FileInfo(dataFile);
                    size += fi.Length;
                }
            }
            //需要打包的目录
            foreach (var dataDir in DataDirs)
            {
                // Directory.GetFiles throws for a folder that does not exist, so a missing entry
                // in DataDirs makes this method throw rather than skip it.
                var files=GetAllFile(dataDir);
                foreach (var dataFile in files)
                {
                    if (File.Exists(dataFile))
                    {
                        FileInfo fi = new FileInfo(dataFile);
                        size += fi.Length;
                    }
                }
            }

            return size;
        }

        /// <summary>
        /// 执行归档
        /// </summary>
        /// <param name="targetDirPath"></param>
        public virtual void DoArchive(string targetDirPath, string targetLayerPath = "")
        {
            // The total is 1 for the main file, plus DataFiles.Count, plus the recursive file
            // count of each folder; for example, two companion files and a folder holding 3 files
            // and a subfolder with 2 give 1 + 2 + 5 = 8.
            try
            {
                _totalFiles = 0;
                _currentCount = 0;
                //数据文件
                _totalFiles++;
                //数据文件附属文件
                _totalFiles += DataFiles.Count;
                //统计数据文件附属数据文件夹里面的全部文件
                foreach (var dataDir in DataDirs)
                {
                    _totalFiles += CountFilesInFolder(dataDir);
                }

                OnDataArchiveStart(_totalFiles);

                //执行影像文件复制
                var tempTargetPath = Path.Combine(targetDirPath, FileName);
                // The main file is copied before any IsStop check, overwriting a file of the same
                // name already in the target folder.
                File.Copy(FilePath, tempTargetPath, true);
                _currentCount++;
                OnDataArchiveChanged(_currentCount);

                //执行影像附属数据文件复制
                foreach (var dataFile in DataFiles)
                {
                    // Returning here raises neither DataArchiveEnd nor DataArchiveError, so
                    // listeners only see the last progress value.
                    if (IsStop) return;
                    var fileName= Path.GetFileName(dataFile);

                    // Companion files are flattened into targetDirPath by file name alone, so two
                    // with the same name from different folders overwrite one another.
                    tempTargetPath = Path.Combine(targetDirPath, fileName);
                    File.Copy(dataFile, tempTargetPath, true);
                    _currentCount++;
                    OnDataArchiveChanged(_currentCount);
                }

                //执行影像附属数据目录复制
                foreach (var dataDir in DataDirs)
                {
                    if (IsStop) return;
                    var di=new DirectoryInfo(dataDir);
                    // Each folder is recreated under the target using only its last path segment
                    // as its name.
                    var tempTargetDir = Path.Combine(targetDirPath, di.Name);

                    // CopyFolder logs and passes on its exceptions, so a failure inside a folder
                    // stops the archive and DataArchiveError is raised instead of DataArchiveEnd.
                    CopyFolder(dataDir, tempTargetDir);
                }

                OnDataArchiveEnd();
            }
            catch (Exception ex)
            {
                // Any failure from counting, copying or CopyFolder ends up here, is logged, and
                // its message is passed to DataArchiveError.
                GarneVex.Instance.LogManager.Logger.Error(ex);
                OnDataArchiveError(ex.Message);
            }
        }

        /// <summary>
        /// 复制文件夹
        /// </summary>
        /// <param name="sourceFolder"></param>
        /// <param name="destFolder"></param>
        public void CopyFolder(string sourceFolder, string destFolder)
        {
            // A missing source folder is silently skipped. Top-level files are copied before
            // subfolders are recursed into, and each file bumps _currentCount, so the progress
            // matches the count from CountFilesInFolder.
            try
            {
                // 检查源文件夹是否存在
                if (Directory.Exists(sourceFolder))
                {
                    // 如果目标文件夹不存在，则创建目标文件夹
                    if (!Directory.Exists(destFolder))
                    {
                        Directory.CreateDirectory(destFolder);
                    }

                    // 获取源文件夹中的所有文件
                    string[] files = Directory.GetFiles(sourceFolder);

                    // 复制文件
                    foreach (string file in files)
                    {
                        // A return here leaves only this level, but every enclosing level checks
                        // IsStop in its own loop, so the whole copy stops.
                        if (IsStop) return;
                        // 构建目标文件路径
                        string tempDestFile = Path.Combine(destFolder, Path.GetFileName(file));
                        // 复制文件
                        File.Copy(file, tempDestFile, true);
                        _currentCount++;
                        OnDataArchiveChanged(_currentCount);
                    }

                    // 获取源文件夹中的子文件夹
                    string[] subDirectories = Directory.GetDirectories(sourceFolder);

                    // 递归调用方法复制子文件夹
                    foreach (string subDirectory in subDirectories)
                    {
                        if (IsStop) return;
                        // 构建目标子文件夹路径
                        string tempDestSubDirectory = Path.Combine(destFolder, Path.GetFileName(subDirectory));
                        // 递归调用方法复制子文件夹
                        CopyFolder(subDirectory, tempDestSubDirectory);
                    }
                }
            }
            catch (Exception ex)
            {
                // Each recursion level logs and rethrows, so one nested failure is logged once per
                // level and again in DoArchive.
                GarneVex.Instance.LogManager.Logger.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// 统计文件夹内的文件数量
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public int CountFilesInFolder(string folderPath)
        {
            // Counts files in this folder and all subfolders recursively; the folders themselves
            // are not counted.
            int fileCount = 0;

            // 获取当前文件夹中的所有文件并累加文件数量
            string[] files = Directory.GetFiles(folderPath);
            fileCount += files.Length;

            // 获取当前文件夹中的子文件夹
            string[] subdirectories = Directory.GetDirectories(folderPath);

            // 遍历所有子文件夹，递归地统计每个子文件夹中的文件数量并累加
            foreach (string subdirectory in subdirectories)
            {
                fileCount += CountFilesInFolder(subdirectory);
            }

            return fileCount;
        }

        /// <summary>
        /// 获取文件夹下的所有文件
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        private List<string> GetAllFile(string dir)
        {
            // Files come out depth-first: this folder's files first, then each subfolder's full
            // list in the order Directory.GetDirectories returns.
            List<string> allFiles = new List<string>();

            // 获取当前文件夹中的所有文件并累加到文件列表中
            string[] files = Directory.GetFiles(dir);
            foreach (var file in files)
            {
                allFiles.Add(file);
            }

            string[] subdirectories = Directory.GetDirectories(dir);

            // 遍历所有子文件夹，递归地获取文件名列表并合并
            foreach (string subdirectory in subdirectories)
            {
                List<string> subDirFiles = GetAllFile(subdirectory);
                allFiles.AddRange(subDirFiles);
            }

            return allFiles;
        }

        /// <summary>
        /// 获取在指定文件path中，名字和指定文件名称相同的文件
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="fileNameWithoutExtension"></param>
        /// <returns></returns>
        public string[] GetSameNameFilesWithoutExtension(string folderPath, string fileNameWithoutExtension)
        {
            
            // 获取文件夹中的所有文件
            string[] allFiles = Directory.GetFiles(folderPath);

            // 使用 Linq 联合查询获取文件名相同且类型不同的文件列表
            List<string> filteredFiles = allFiles.Where(file => Path.GetFileNameWithoutExtension(file).Equals(fileNameWithoutExtension, StringComparison.OrdinalIgnoreCase)).ToList();

            // 如果待匹配名称的文件位于和当前所指向的影像文件相同的目录，则移除当前所指向的影像文件地址
            if (filteredFiles.Contains(FilePath))
            {
                // Names are matched ignoring case, but this removal compares full path strings
                // exactly. For "a.tif" beside "A.tfw" and "a.ovr", the result is those two, with
                // FilePath dropped only when spelled as GetFiles returns it.
                filteredFiles.Remove(FilePath);
            }

            
            // An array that is empty when no other file shares the name.
            return filteredFiles.ToArray();
        }

        /// <summary>
        /// 开始归档
        /// </summary>
        /// <param name="totalFiles"></param>
        public void OnDataArchiveStart(long totalFiles)
        {
            // Stores the total that later progress values are clamped against, and reports a count
            // of 0.
            _totalFiles = totalFiles;
            DataArchiveStart?.Invoke(this, 
                new DataArchiveArgs() { LayerName = FileName, CurrentCount = 0, TotalFiles = totalFiles });
        }

        /// <summary>
        /// 归档进度条发生变化
        /// </summary>
        /// <param name="currentCount"></param>
        public void OnDataArchiveChanged(long currentCount)
        {
            _currentCount = currentCount;
            // A count that reaches the total is reported as total minus one and stored that way.
            // With a total of 8, the eighth copy reports 7, so only DataArchiveEnd shows full
            // progress.
            if (_currentCount >= _totalFiles) _currentCount = _currentCount - 1;
            DataArchiveChanged?.Invoke(this,
                new DataArchiveArgs() { LayerName = FileName, CurrentCount = _currentCount, TotalFiles = _totalFiles });
        }

        /// <summary>
        /// 结束归档
        /// </summary>
        public void OnDataArchiveEnd()
        {
            // Reports CurrentCount equal to TotalFiles, marking completion regardless of the last
            // clamped value.
            DataArchiveEnd?.Invoke(this,
                new DataArchiveArgs() { LayerName = FileName, TotalFiles = _totalFiles, CurrentCount = _totalFiles});
        }

        /// <summary>
        /// 归档错误
        /// </summary>
        public void OnDataArchiveError(string messages)
        {
            // Also reports a full count, so listeners tell an error apart from completion only by
            // the event raised and the message.
            DataArchiveError?.Invoke(this,
                new DataArchiveArgs()
                    { LayerName = FileName, TotalFiles = _totalFiles, CurrentCount = _totalFiles, ErrorMesssage = messages });
        }

        /// <summary>
        /// Set from outside to stop copying. DoArchive never clears it, so while it stays true a
        /// later run copies only the main file.
        /// </summary>
        public bool IsStop { get; set; } = false;

        /// <summary>
        /// Reset to zero at the start of each DoArchive and updated by it, CopyFolder and the On*
        /// methods.
        /// </summary>
        public long _totalFiles, _currentCount;
    }
}
