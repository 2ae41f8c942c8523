/*
 * Static file-system helpers: a Win32 probe for whether a file can be opened read-write, MD5
 * hashing, recursive delete and copy of folder trees, whole-file text and byte reads and writes,
 * recursive attribute changes, checks for write permission and free disk space, numbered file-name
 * generation, size formatting, and showing a path in Explorer. The methods share no state beyond
 * constants, and the recursive ones call themselves once per subfolder. Several rely on Windows
 * through kernel32 and explorer.exe.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 文件处理类
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// These flags ask _lopen for read-write access while denying no sharing to others, so a
        /// conflicting handle held elsewhere makes the open fail.
        /// </summary>
        const int OF_READWRITE = 2;
        const int OF_SHARE_DENY_NONE = 0x40;
        static readonly IntPtr HFILE_ERROR = new IntPtr(-1);

        #region 特定函数

        [DllImport("kernel32.dll")]
        static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        [DllImport("kernel32.dll")]
        static extern bool CloseHandle(IntPtr hObject);

        #endregion

        /// <summary>
        /// 判断文件是否被另外的程序打开
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool IsOccupied(string filename)
        {
            // _lopen returns HFILE_ERROR on any failure, so a missing path or missing permission
            // also reports true, not only a file held by another process.
            IntPtr vHandle = _lopen(filename, OF_READWRITE | OF_SHARE_DENY_NONE);
            if (vHandle == HFILE_ERROR)
            {
                return true;
            }
            // The probe handle is closed at once, so the check itself leaves the file free.
            CloseHandle(vHandle);
            return false;
        }

        /// <summary>
        /// 获取文件的MD5值
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetMD5HashFromFile(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The file is opened for reading only. Any failure returns the empty string.
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                MD5 md5 = new MD5CryptoServiceProvider();
                // ComputeHash reads the stream to its end. The 16-byte digest becomes a
                // 32-character hex string below.
                byte[] retVal = md5.ComputeHash(fs);
                fs.Close();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // Each byte is appended as two lowercase hex digits, the usual MD5 format.
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                return sb.ToString();
            }
        }

        /// <summary>
        /// 删除文件夹及下级目录文件方法
        /// </summary>
        /// <param name="path"></param>
        public static void DeleteFiles(string path)
        {
            try
            {
                // A missing folder is a silent no-op. Files are deleted directly and subfolders
                // are emptied by recursion, so the final non-recursive Directory.Delete finds the
                // folder empty. Any failure reaches the caller.
                if (!Directory.Exists(path)) return;
                //获取到下一级文件列表
                foreach (string d in Directory.GetFileSystemEntries(path))
                {
                    //判断是不是文件
                    if (File.Exists(d))
                    {
                        File.Delete(d);
                    }
                    else if (Directory.Exists(d))
                    {
                        //递归
                        DeleteFiles(d);
                    }
                }
                //最后把自己删除
                Directory.Delete(path);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除当前文件夹及其中的所有文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool DeleteDir(string path)
        {
            // Becomes false when a file in this folder, or the folder itself, cannot be deleted.
            // The recursive call's result is not combined, so a failure inside a subfolder shows
            // only if the final Directory.Delete also fails.
            bool allDeleted = true;
            // A missing path makes the listing throw DirectoryNotFoundException, which reaches the
            // caller.
            try
            {
                //获取子下级文件夹 文件列表
                foreach (string d in Directory.GetFileSystemEntries(path))
                {
                    if (File.Exists(d))
                    {
                        try
                        {
                            File.Delete(d);
                        }
                        catch (Exception e)
                        {
                            allDeleted = false;
                        }

                    }
                    else if (Directory.Exists(d))
                    {
                        //递归遍历子文件夹
                        DeleteDir(d);
                    }
                }
                // The recursive flag lets this delete remove anything the loop left behind, such
                // as a subfolder whose files failed earlier.
                try
                {
                    //最后删除当前文件夹
                    Directory.Delete(path, true);
                }
                catch (Exception e)
                {
                    allDeleted = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return allDeleted;
        }

        /// <summary>
        /// 读取文本文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string ReadFileToStr(string filePath)
        {
            // A missing file gives null, while an existing empty file gives an empty string.
            if (!File.Exists(filePath))
            {
                return null;
            }

            string str = "";
            using (FileStream fileStream = File.OpenRead(filePath))
            {

                // StreamReader detects a byte-order mark and otherwise decodes as UTF-8.
                StreamReader streamReader = new StreamReader(fileStream);
                str = streamReader.ReadToEnd();

                streamReader.Close();
                fileStream.Close();
            }

            return str;

        }


        /// <summary>
        /// 读取文本文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string ReadFileToStr(string filePath, Encoding encoding)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }

            string str = "";
            using (FileStream fileStream = File.OpenRead(filePath))
            {

                // The given encoding is used when the file has no byte-order mark; a mark, if
                // present, still decides the encoding.
                StreamReader streamReader = new StreamReader(fileStream, encoding);
                str = streamReader.ReadToEnd();

                streamReader.Close();
                fileStream.Close();
            }

            return str;

        }



        /// <summary>
        /// 复制文件夹（及文件夹下所有子文件夹和文件）
        /// </summary>
        /// <param name="sourceFolder">复制源，精确到文件夹名</param>
        /// <param name="destFolder">目标文件夹</param>
        public static void CopyFolder(string sourceFolder, string destFolder)
        {
            try
            {
                // A missing source is a silent no-op. The destination folders are created as they
                // are needed.
                if (!Directory.Exists(sourceFolder)) return;
                // 如果目标路径不存在,则创建目标路径
                if (!Directory.Exists(destFolder))
                {
                    Directory.CreateDirectory(destFolder);
                }
                // 得到原文件根目录下的所有文件
                string[] files = Directory.GetFiles(sourceFolder);
                foreach (string file in files)
                {
                    string name = Path.GetFileName(file);
                    string dest = Path.Combine(destFolder, name);
                    // Existing destination files are overwritten. Files present only in the
                    // destination are left in place.
                    File.Copy(file, dest, true);//复制文件
                }
                // 得到原文件根目录下的所有文件夹
                string[] folders = Directory.GetDirectories(sourceFolder);
                foreach (string folder in folders)
                {
                    string name = Path.GetFileName(folder);
                    string dest = Path.Combine(destFolder, name);
                    CopyFolder(folder, dest);//构建目标路径,递归复制文件
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 复制文件夹（及文件夹下所有子文件夹和文件）
        /// </summary>
        /// <param name="sourceFolder">复制源，精确到文件夹名</param>
        /// <param name="destFolder">目标文件夹</param>
        public static void CopyFolderWrite(string sourceFolder, string destFolder)
        {
            try
            {
                if (!Directory.Exists(sourceFolder)) return;
                // 如果目标路径不存在,则创建目标路径
                if (!Directory.Exists(destFolder))
                {
                    Directory.CreateDirectory(destFolder);
                }
                // 得到原文件根目录下的所有文件
                string[] files = Directory.GetFiles(sourceFolder);
                foreach (string file in files)
                {
                    string name = Path.GetFileName(file);
                    string dest = Path.Combine(destFolder, name);
                    // The destination is deleted and then rewritten from the source bytes instead
                    // of using File.Copy, so it is a new file rather than a copy carrying the
                    // source's attributes.
                    if (File.Exists(dest))
                    {
                        File.Delete(dest);
                    }

                    using (FileStream fsDest = File.Open(dest, FileMode.OpenOrCreate))
                    {
                        using (FileStream fsSource = File.Open(file, FileMode.Open))
                        {
                            // The whole source file is buffered in memory, so a large file needs
                            // the same amount of memory.
                            byte[] buffer = new byte[fsSource.Length];
                            fsSource.Read(buffer, 0, buffer.Length);
                            fsDest.Write(buffer, 0, buffer.Length);
                        }
                    }



                }
                // 得到原文件根目录下的所有文件夹
                string[] folders = Directory.GetDirectories(sourceFolder);
                foreach (string folder in folders)
                {
                    string name = Path.GetFileName(folder);
                    string dest = Path.Combine(destFolder, name);
                    CopyFolderWrite(folder, dest);//构建目标路径,递归复制文件
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 二进制数据转换为文件输出
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="savepath"></param>
        public static void Bytes2File(byte[] buff, string savepath)
        {
            // The old file is removed first because FileMode.CreateNew below throws if the path
            // still exists.
            if (File.Exists(savepath))
            {
                File.Delete(savepath);
            }

            string filePath = Path.GetDirectoryName(savepath);
            // A bare file name has an empty directory part, so nothing is created and the file
            // goes to the current directory.
            if (!string.IsNullOrEmpty(filePath) && !Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            FileStream fs = new FileStream(savepath, FileMode.CreateNew);
            BinaryWriter w = new BinaryWriter(fs);
            w.Write(buff, 0, buff.Length);
            w.Close();
            fs.Close();
        }

        /// <summary>
        /// 将字符串写入文件（如文件不存在，会生成新的文件）
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="content"></param>
        public static void WriteStrToFile(string filePath, string content)
        {
            // filePath must contain a directory part. For a bare name the directory is empty, and
            // CreateDirectory rejects it.
            string dirPath = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            // Encoding.UTF8.GetBytes emits no byte-order mark. File.Create truncates an existing
            // file, so the content replaces it entirely.
            byte[] info = System.Text.Encoding.UTF8.GetBytes(content);
            using (FileStream fsWrite = File.Create(filePath))
            {
                fsWrite.Write(info, 0, info.Length);
            }
        }

        /// <summary>
        /// 对文件夹和里面的文件，设置属性
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="attribute"></param>
        public static void ChangeDirectoryAttribute(DirectoryInfo directory, FileAttributes attribute)
        {
            // 设置文件夹属性，只保留 Directory 标志位
            directory.Attributes = attribute & FileAttributes.Directory;

            // Only the Directory bit of attribute reaches each folder, so folders never get flags
            // such as ReadOnly or Hidden from it, while the files below receive attribute exactly
            // as given.
            var allSubdirectories = directory.GetDirectories().ToList();

            var allFiles = directory.GetFiles().ToList();

            // 同一文件夹内的文件操作，可用传入的 attribute
            foreach (var file in allFiles)
            {
                file.Attributes = attribute;
            }

            // 递归调用，以操作子文件夹及文件
            foreach (var subdirectory in allSubdirectories)
            {
                // The recursion applies the same rule at every depth, handling a folder's files
                // before descending.
                ChangeDirectoryAttribute(subdirectory, attribute);
            }
        }

        /// <summary>
        /// 判断当前用户是否有指定文件夹的写权限
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public static bool CanWriteToFolder(string folderPath)
        {
            try
            {
                // The probe name is fixed, so an existing file called .write_test in the folder is
                // overwritten and then deleted.
                string tempFilePath = Path.Combine(folderPath, ".write_test");
                // Creating and closing an empty file is the actual test. A missing folder ends in
                // the general catch and also returns false.
                using (var _ = File.Create(tempFilePath)) { }
                File.Delete(tempFilePath);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("发生错误: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 检查当前磁盘是否大于指定大小  防止塞满磁盘
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="limitSpcae"></param>
        /// <returns></returns>
        public static bool CheckDriverFreeSpace(string filePath, double limitSpcae)
        {
            bool enoughSpace = true;
            // The drive name is the text before the first colon, so "D:\data\a.txt" gives "D". A
            // path without a colon passes its whole text to DriveInfo.
            var localDriveInfo = new DriveInfo(filePath.Split(new char[] { ':' })[0]);
            // limitSpcae is compared in bytes against TotalFreeSpace, which ignores per-user
            // quotas. A limit equal to the free space already counts as not enough.
            if (limitSpcae >= localDriveInfo.TotalFreeSpace)
            {
                enoughSpace = false;
            }
            return enoughSpace;
        }

        /// <summary>
        /// 自动递增文件名（检查目录下已存在文件）
        /// </summary>
        /// <param name="workPath"></param>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static string GetAutoIncrementFileName(string originFileStr, string workPath, string extension = "*.tpkg")
        {
            // originFileStr is a composite format with {0} for the number, so the first candidate
            // uses 1: "pack_{0}.tpkg" gives "pack_1.tpkg".
            var fileName = string.Format(originFileStr, 1);
            // Files go in a folder beside workPath, named after workPath without its extension:
            // "C:\w\job.prj" gives "C:\w\job". The folder is created when missing.
            string targetFolder = Path.Combine(Path.GetDirectoryName(workPath), Path.GetFileNameWithoutExtension(workPath));
            if (Directory.Exists(targetFolder))
            {
                DirectoryInfo dir = new DirectoryInfo(targetFolder);
                // extension is a search pattern, so only matching files count as taken names.
                // Names are compared exactly.
                var tpkgFiles = dir.GetFiles(extension)?.Select(o => o.Name)?.ToList();
                if (tpkgFiles != null && tpkgFiles.Count > 0)
                {
                    // Numbering continues from 2 because candidate 1 was formed above.
                    fileName = GetFileName(2, originFileStr, fileName, tpkgFiles);
                }
            }
            else
            {
                Directory.CreateDirectory(targetFolder);
            }

            fileName = Path.Combine(targetFolder, fileName);
            return fileName;
        }

        /// <summary>
        /// Tries numbers in ascending order until a name is free. With pack_1 and pack_2 present,
        /// it returns pack_3. With pack_1 and pack_3 present, it returns pack_2, because the first
        /// gap wins.
        /// </summary>
        private static string GetFileName(int index, string formatStr, string fileName, List<string> tpkgFiles)
        {
            if (tpkgFiles.Contains(fileName))
            {
                fileName = string.Format(formatStr, index);
                index = index + 1;
                return GetFileName(index, formatStr, fileName, tpkgFiles);
            }
            else
                return fileName;
        }

        /// <summary>
        /// 根据文件路径格式化文件大小
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="decimalPlaces">保留小数位数</param>
        /// <param name="useBinary">true: 使用  KB/MB/GB (1024)，false: 使用 KB/MB/GB (1000)</param>
        /// <returns></returns>
        public static string FormatFileSize(string filePath, int decimalPlaces = 1, bool useBinary = true)
        {
            // Blank paths and missing files throw rather than returning a placeholder string.
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentException("路径不能为空。", nameof(filePath));

            var fi = new FileInfo(filePath);
            if (!fi.Exists)
                throw new FileNotFoundException("文件不存在。", filePath);

            return FormatFileSize(fi.Length, decimalPlaces, useBinary);
        }

        private static readonly string[] Units = { "B", "KB", "MB", "GB", "TB" };

        /// <summary>
        /// 格式化文件大小为可读字符串
        /// </summary>
        /// <param name="bytes">文件大小</param>
        /// <param name="decimalPlaces">保留小数位数</param>
        /// <param name="useBinary">true: 使用   KB/MB/GB (1024)，false: 使用 KB/MB/GB (1000)</param>
        /// <returns></returns>
        public static string FormatFileSize(long bytes, int decimalPlaces = 1, bool useBinary = true)
        {
            if (bytes < 0) throw new ArgumentOutOfRangeException(nameof(bytes));
            if (bytes == 0) return "0 B";

            double factor = useBinary ? 1024.0 : 1000.0;
            double size = bytes;
            int idx = 0;

            // Divides until the value is below one step or TB is reached. For example, 1536 in
            // binary mode gives 1.5 KB, and 5000000 in decimal mode gives 5.0 MB. Larger sizes
            // stay in TB.
            while (size >= factor && idx < Units.Length - 1)
            {
                size /= factor;
                idx++;
            }

            // Zero or negative decimalPlaces prints a whole number. The decimal separator follows
            // the current culture.
            string format = decimalPlaces > 0 ? $"F{decimalPlaces}" : "F0";
            return $"{size.ToString(format)} {Units[idx]}";
        }

        /// <summary>
        /// 打开文件位置
        /// </summary>
        /// <param name="filePath"></param>
        public static void OpenFileLocByExploer(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath)) return;

            try
            {
                // 去除两端空白
                string trimmed = filePath.Trim();

                // 标准化路径（既能处理 Windows 也能处理 Unix 风格），然后获取绝对路径
                string normalized = trimmed.Replace('/', Path.DirectorySeparatorChar);
                // GetFullPath resolves relative input against the current working directory.
                string fullPath = Path.GetFullPath(normalized);

                // 转为 Windows explorer 能识别的反斜杠形式用于参数（仅用于 /select, 参数）
                string explorerPathForSelect = fullPath.Replace('/', '\\');

                // An existing file is shown in Explorer with that file selected.
                if (File.Exists(fullPath))
                {
                    // 选中文件：explorer.exe /select,"C:\path\file.txt"
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = "explorer.exe",
                        Arguments = $"/select,\"{explorerPathForSelect}\"",
                        UseShellExecute = true
                    });
                    return;
                }

                // 如果传入的是目录或其他路径（不是文件也不是有效的目标文件），退回打开其所在目录
                string directory = Path.GetDirectoryName(fullPath);
                // Otherwise the parent of the path is opened, so passing a folder opens the folder
                // that contains it. Nothing happens when that parent does not exist.
                if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
                {
                    // 非选中模式下，使用反斜杠路径打开目录
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = "explorer.exe",
                        Arguments = $"\"{directory.Replace('/', '\\')}\"",
                        UseShellExecute = true
                    });
                }
            }
            catch (Exception exception)
            {
                // Failures, such as an invalid path or a failed launch, are only written to debug
                // output.
                Debug.WriteLine(exception);
            }


        }
    }
}
