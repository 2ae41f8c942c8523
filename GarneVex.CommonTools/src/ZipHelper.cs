/*
 * Packs folders or prepared lists of sources into zip archives, and unpacks archives from a path
 * or from bytes into a folder. Every stage is reported through events rather than return values or
 * exceptions. Folder packing counts the files first, then walks the tree with the recursive zip
 * method on a pool thread. List packing asks each _FileInfo for fully loaded entries and writes
 * them in order. All three unpack methods use IsInsideFolder so entries land only under the target
 * folder, and two of them watch the IsStop flag that Stop sets. The static constructor sets
 * SharpZipLib's name encoding once for the process.
 */
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 压缩解决类,压缩解压都采用异步 ,采用事件通知压缩进程
    /// </summary>
    public class ZipHelper
    {
        /// <summary>
        /// SharpZipLib asks for code page 0 (its default encoding) for every zip stream. Once a feature's html has been
        /// parsed, AngleSharp has registered .NET's code-page encodings, which under Mono cannot give code page 0
        /// (Windows-only kernel32). So that default is taken once here with the registered providers set aside, as in a
        /// run with no html parsed, and kept: entry names stay UTF-8 as before.
        /// </summary>
        static ZipHelper()
        {
            // The field is found by its private name. Where the runtime has no such field,
            // providers is null, each ?. call below is skipped, and UseUnicode is still set.
            FieldInfo providers = typeof(System.Text.EncodingProvider).GetField("s_providers", BindingFlags.NonPublic | BindingFlags.Static);
            object registered = providers?.GetValue(null);
            try
            {
                // The providers are cleared before the setting on purpose. Any exception from this
                // block is swallowed by the empty catch.
                providers?.SetValue(null, null);
                // ZipStrings holds static state, so this one setting applies to every archive read
                // or written in the process, not only those handled by this class.
                ZipStrings.UseUnicode = true;
            }
            catch (Exception) { }
            finally
            {
                // This runs after a failure too, so the code-page encodings registered by html
                // parsing are back in place once the constructor ends.
                providers?.SetValue(null, registered);
            }
        }

        #region 压缩
        /// <summary>
        /// 压缩开始触发事件
        /// </summary>
        public event EventHandler<ZipStatrtArgs> ZipStart;
        /// <summary>
        /// 压缩进度触发事件
        /// </summary>
        public event EventHandler<ZipProcessArgs> ZipProcess;
        /// <summary>
        /// 压缩完成触发事件
        /// </summary>
        public event EventHandler<ZipFinishArgs> ZipFinish;
        /// <summary>
        /// 压缩解压发送异常触发事件
        /// </summary>
        public event EventHandler<ExceptionArgs> ZipException;
        /// <summary>
        /// 压缩文件夹文件
        /// </summary>
        /// <param name="strFile">被压缩的文件夹</param>
        /// <param name="strZip">压缩后保存位置</param>
        /// <param name="sPassWord">密码</param>
        public int ZipFile(string strFile, string strZip = "", string sPassWord = "")
        {
            //如果文件夹不存在，或者被压缩是文件则退出
            if (!Directory.Exists(strFile))
            {
                // TargetPath here is the requested archive path, which may still be the empty
                // default. No ZipStart is raised on this path.
                ZipException?.Invoke(this, new ExceptionArgs
                {
                    Exception = new Exception("未能找到目标文件"),
                    Message = "压缩失败",
                    TargetPath = strZip
                });
                // A return of 0 means the folder was missing. An empty folder also returns 0, but
                // only after ZipStart, because the archive is still written.
                return 0;
            }
            // The count is taken on the calling thread before the task starts. The value returned
            // below is therefore known before the archive exists. Files added to the folder during
            // packing are written but not counted.
            int filescount = GetFilesCount(strFile);
            // TotalCount is a number of files, matching the one ZipProcess event raised per file
            // in zip.
            ZipStart?.Invoke(this, new ZipStatrtArgs
            {
                TotalCount = filescount
            });
            //使用task 来实现异步处理
            Task.Run(() =>
            {
                // Every failure inside the task, including a locked or unreadable file, ends up in
                // ZipException on the pool thread. Nothing is thrown to the caller.
                try
                {
              
                    Stopwatch stopWatch = new Stopwatch();
                    //开始计时
                    stopWatch.Start();
                    ZipOutputStream s;
                    // The default archive sits beside the folder. For C:\data\photos\ the trailing
                    // separator is trimmed, giving C:\data\photos.zip.
                    if (string.IsNullOrEmpty(strZip))
                    {
                        var dir_Info = new DirectoryInfo(strFile);
                        strZip = Path.Combine(dir_Info.FullName.TrimEnd(Path.DirectorySeparatorChar)) + ".zip";
                    }

                    //压缩文件名为文件夹名  
                    if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
                    {

                        // The trailing separator lets zip cut entry names right after the root.
                        // Without it the cut would fall before the folder's own name, and that
                        // name would become the first part of every entry.
                        strFile += Path.DirectorySeparatorChar;
                    }
                    // FileMode.Create empties an existing archive of the same name before writing.
                    s = new ZipOutputStream(File.Open(strZip, FileMode.Create));
                    //设置密码
                    if (!string.IsNullOrEmpty(sPassWord))
                    {
                        // With a password set, every entry written to this stream is encrypted.
                        s.Password = sPassWord;
                    }
                    //压缩质量和压缩速度的平衡点数
                    s.SetLevel(6);
                    //开始压缩
                    zip(strFile, s, strFile);
                    // Finish writes the zip central directory; Close then closes the file stream.
                    // Both must run before ZipFinish, or a listener could open an incomplete
                    // archive.
                    s.Finish();
                    s.Close();
                    //计时完成
                    stopWatch.Stop();
                    //压缩完成后的事件
                    ZipFinish?.Invoke(this, new ZipFinishArgs
                    {
                        FinishCount = filescount,
                        ElapsedMilliseconds = stopWatch.ElapsedMilliseconds,
                        ToPath = strZip
                    });
                }
                catch (Exception ex)
                {
                    //压缩失败后的事件
                    ZipException?.Invoke(this, new ExceptionArgs
                    {
                        Exception = ex,
                        Message = "压缩失败",
                        TargetPath = strZip
                    });
                }
            });
            // Returns while the task is still running. The caller learns of completion only
            // through ZipFinish or ZipException.
            return filescount;
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="s"></param>
        /// <param name="staticFile"></param>
        private void zip(string strFile, ZipOutputStream s, string staticFile)
        {
            //目录路径补全分隔符  
            if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
            {

                // Directories from GetFileSystemEntries come without a trailing separator, so the
                // separator is added on each recursive call as well.
                strFile += Path.DirectorySeparatorChar;
            }
            Crc32 crc = new Crc32();
            // Files and subdirectories come back in one array, told apart by the Directory.Exists
            // check below.
            string[] filenames = Directory.GetFileSystemEntries(strFile);
            //遍历所有的文件和目录  
            foreach (string file in filenames)
            {
                if (Directory.Exists(file))
                //先当作目录处理如果存在这个目录就递归Copy该目录下面的文件  
                {
                    // staticFile is passed through unchanged, so entry names deep in the tree stay
                    // relative to the original root folder.
                    zip(file, s, staticFile);
                }
                //否则直接压缩文件  
                else
                {
                    // Each file is read whole into memory with a single Read call before its entry
                    // is written.
                    FileStream fs = File.OpenRead(file);

                    byte[] content = new byte[fs.Length];
                    fs.Read(content, 0, content.Length);

                    //创建该文件的目录用于压缩  
                    string fileName = file.Substring(staticFile.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    // The cut falls after the root's last separator. With root C:\data\photos\,
                    // the file C:\data\photos\sub\b.jpg is stored as sub\b.jpg.
                    ZipEntry entry = new ZipEntry((fileName));

                    // The entry's time is the moment of packing, not the file's own modification
                    // time.
                    entry.DateTime = DateTime.Now;
                    entry.Size = fs.Length;
                    // The stream is closed here, before the entry is written. fs.Name is still
                    // read later for the progress event.
                    fs.Close();

                    // The CRC and Size are set on the entry before PutNextEntry, so the header
                    // holds final values for the stream to write.
                    crc.Reset();
                    crc.Update(content);
                    entry.Crc = crc.Value;
                    s.PutNextEntry(entry);

                    s.Write(content, 0, content.Length);

                    // Each event stands for one file (FinishCount is 1) and carries the file's
                    // full disk path. A listener sums the events to compare with ZipStart's
                    // TotalCount.
                    ZipProcess?.Invoke(this, new ZipProcessArgs
                    {
                        FileName = fs.Name,
                        FinishCount = 1,
                    });
                }
            }
        }

        /// <summary>
        /// 将文件信息压缩成为KMZ文件
        /// </summary>
        /// <param name="_fileInfos">指定将要压缩的资源信息</param>
        /// <param name="strZip">压缩文件路径</param>
        /// <param name="sPassWord">加密密钥</param>
        public async Task<int> ZipFile(List<_FileInfo> _fileInfos, string strZip, string sPassWord = "")
        {
            // An empty path is reported as an exception event and returns 0 without ZipStart. A
            // null list is not checked here.
            if (string.IsNullOrEmpty(strZip))
            {

                // The path check runs before anything else, so no sources are read when it fails.
                ZipException?.Invoke(this, new ExceptionArgs
                {
                    Exception = new Exception("打包路径不能为空"),
                    Message = "压缩失败",
                    TargetPath = strZip
                });
                // Since the body has no await, this return and everything before it run on the
                // calling thread.
                return 0;
            }
            // One Crc32 is shared by all sources; each entry builder resets it before use.
            Crc32 crc = new Crc32();
            List<_ZipEntry> entrys = new List<_ZipEntry>();
            // All sources are read fully into memory before the archive is opened. A failure here,
            // such as a missing file, is outside the try and faults the returned Task instead of
            // raising ZipException.
            entrys = _fileInfos.SelectMany(o => o.GetZipEntries(crc)).ToList();
            // TotalCount counts archive entries, not sources. A Dir source adds one entry per file
            // it holds.
            ZipStart?.Invoke(this, new ZipStatrtArgs
            {
                TotalCount = entrys.Count
            });
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
   
                //创建压缩流
                ZipOutputStream s = new ZipOutputStream(File.Create(strZip));
                //设置密码
                if (!string.IsNullOrEmpty(sPassWord))
                {
                    s.Password = sPassWord;
                }
                //压缩质量和压缩速度的平衡点数 
                s.SetLevel(6);
                // The counter is post-incremented in the event below. The first event carries 0
                // and the last carries Count - 1, so each value is the number of entries finished
                // before the current one.
                int count = 0;
                foreach (var item in entrys)
                {
                    // The entries already carry Size and Crc from _FileInfo, so the content is
                    // written as is after the header.
                    s.PutNextEntry(item);
                    s.Write(item.ContentArry, 0, item.ContentArry.Length);
                    ZipProcess?.Invoke(this, new ZipProcessArgs
                    {
                        FinishCount = count++,
                        FileName = item.Name
                    });

                }
                // Finish writes the central directory before Close releases the file.
                s.Finish();
                s.Close();

                sw.Stop();
                ZipFinish?.Invoke(this, new ZipFinishArgs
                {
                    FinishCount = entrys.Count,
                    ElapsedMilliseconds = sw.ElapsedMilliseconds,
                    ToPath = strZip
                });
            }
            catch (Exception ex)
            {
                // A failure while writing is reported here. The archive file may be left partly
                // written at strZip.
                ZipException?.Invoke(this, new ExceptionArgs
                {
                    Exception = ex,
                    Message = "压缩失败",
                    TargetPath = strZip
                });
            }
            // The entry count is returned whether writing succeeded or failed.
            return entrys.Count;
        }

        /// <summary>
        /// Packs photos under a files/ folder and the layer file at the archive root. The result
        /// goes only to kmzFilePath and to the events.
        /// </summary>
        public async Task ZipPhotoFilesAndLayer(string[] photoFiles, string layerPath, string kmzFilePath)
        {
            // An empty photo list writes no archive at all, even when the layer exists.
            if (photoFiles.Length == 0)
                return;
            // Thrown before the try, so a missing layer faults the returned Task rather than being
            // swallowed.
            if (!File.Exists(layerPath))
                throw new FileNotFoundException();
            // Any failure below, including one surfacing from Wait as an AggregateException, is
            // discarded.
            try {
                List<_FileInfo> fileInfos = new List<_FileInfo>();
                for (int i = 0; i < photoFiles.Length; i++)
                {
                    //添加需要压缩的相片文件
                    if (File.Exists(photoFiles[i]))
                    {
                        // Photos that do not exist are skipped silently. Only the file name is
                        // kept, placed under files/ inside the archive.
                        fileInfos.Add(new _FileInfo()
                        {
                            FullPath = photoFiles[i],
                            FileType = FileType.File,
                            //需要证明相片保存路径
                            WritePath = @"files/" + Path.GetFileName(photoFiles[i])
                        });
                    }
                }
                //添加图层文件
                fileInfos.Add(new _FileInfo()
                {
                    FullPath = layerPath,
                    FileType = FileType.File,
                    WritePath = Path.GetFileName(layerPath)
                });
                // Wait blocks until ZipFile finishes. Write failures arrive through ZipException,
                // while faults from reading the sources end in the empty catch.
                ZipFile(fileInfos, kmzFilePath).Wait();
            }
            catch (Exception) { }
        }
        #endregion

        #region 解压
        /// <summary>
        /// One flag is shared by UnZipFileAsyn and UnZipDataeAsyn on this instance. Each resets it
        /// to false when it starts, so a Stop called before a run begins has no effect.
        /// </summary>
        private bool IsStop = false;

        /// <summary>
        /// 解压开始触发事件
        /// </summary>
        public event EventHandler<UnZipStartArgs> UnZipStart;
        /// <summary>
        /// 解压进度触发事件
        /// </summary>
        public event EventHandler<UnZipProcessArgs> UnZipProcess;
        /// <summary>
        /// 解压完成触发事件
        /// </summary>
        public event EventHandler<UnZipFinishArgs> UnZipFinish;
        /// <summary>
        /// 解压指定目录
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="strUnPath"></param>
        /// <param name="sPassWord"></param>
        /// <param name="overWrite"></param>
        public async Task<long> UnZipFile(string strFile, string strUnPath = "", string sPassWord = "", bool overWrite = true)
        {
            // A missing archive is reported with TargetPath set to the requested target, which may
            // still be empty. No start event is raised.
            if (!File.Exists(strFile))
            {
                ZipException?.Invoke(this, new ExceptionArgs
                {
                    Exception = new Exception("未能找到压缩文件"),
                    Message = "解压失败",
                    TargetPath = strUnPath
                });
                return 0;
            }
            FileInfo fileinfo = new FileInfo(strFile);
            // The default target is a folder named after the archive, next to it. For
            // C:\data\a.zip the extension text is removed, giving C:\data\a.
            if (string.IsNullOrEmpty(strUnPath)) strUnPath = System.IO.Path.Combine(fileinfo.DirectoryName, fileinfo.Name.Replace(fileinfo.Extension, "")) ?? "";

            // TotalCount here is the archive's size in bytes, not a file count, matching the
            // compressed sizes in UnZipProcess.
            UnZipStart?.Invoke(this, new UnZipStartArgs
            {
                TotalCount = fileinfo.Length,
            });
            // Recorded before anything is created, so the rollback in the catch removes only a
            // folder this call made and never a pre-existing one.
            bool createdUnPath = !Directory.Exists(strUnPath);
            try
            {
                Stopwatch stopWatch = new Stopwatch();
                //开始计时
                stopWatch.Start();
                //判断压缩目录是否存在
                if (!Directory.Exists(strUnPath))
                {
                    Directory.CreateDirectory(strUnPath);
                }

                // ZipFile reads the archive's central directory from this stream; both are
                // disposed before UnZipFinish.
                using (FileStream fs = File.OpenRead(strFile))
                {
                    using (ZipFile inStream = new ZipFile(fs))
                    {
                        if (!string.IsNullOrEmpty(sPassWord))
                        {
                            // The password must be set before any entry's data stream is opened.
                            inStream.Password = sPassWord;
                        }
                        foreach (ZipEntry entry in inStream)
                        {
                            var name = Path.GetFileName(entry.Name);
                            // Directory entries end in a separator and have an empty file name, so
                            // they are skipped. Folders are created from the paths of the file
                            // entries instead.
                            if (string.IsNullOrEmpty(name))
                            {
                                continue;
                            }
                            var fullname = entry.Name;
                            // Both the target file and its folder must resolve under strUnPath.
                            // Names with .. that climb out, and rooted names (which Path.Combine
                            // returns unchanged), fail the check and are skipped without an event.
                            if (!IsInsideFolder(strUnPath, Path.Combine(strUnPath, fullname)) ||
                                !IsInsideFolder(strUnPath, Path.Combine(strUnPath, fullname.Substring(0, fullname.Length - name.Length))))
                            {
                                continue;
                            }
                            //解压文件
                            string newDirectory = Path.Combine(strUnPath, fullname.Substring(0, fullname.Length - name.Length));
                            // Cutting name off the end of fullname leaves the entry's folder part, e.g.
                            // "maps/a.kml" gives "maps/". That folder must exist before
                            // File.Create.
                            if (!Directory.Exists(newDirectory))
                            {
                                Directory.CreateDirectory(newDirectory);
                            }
                            // The entry is written only if the file is absent or overWrite is
                            // true. An existing file kept with overWrite false gets no progress
                            // event.
                            if (!string.IsNullOrWhiteSpace(fullname))
                            {
                                string fileName = Path.Combine(strUnPath, fullname);
                                if ((File.Exists(fileName) & overWrite) || !File.Exists(fileName))
                                {
                                    using (FileStream fsWrite = File.Create(fileName))
                                    {
                                        //写文件
                                        byte[] buffer = new byte[entry.Size];
                                        // The whole entry is decompressed into a buffer sized from
                                        // the header's Size before it is written to disk.
                                        StreamUtils.ReadFully(inStream.GetInputStream(entry), buffer);
                                        fsWrite.Write(buffer, 0, buffer.Length);
                                    }
                                    //解压进行中
                                    UnZipProcess?.Invoke(this, new UnZipProcessArgs
                                    {
                                        FinishLength = entry.CompressedSize,
                                        FileName = name,
                                    });
                                }
                            }
                        }
                    }
                }

                //计时完成
                stopWatch.Stop();
                //解压完成后的事件
                UnZipFinish?.Invoke(this, new UnZipFinishArgs
                {
                    ElapsedMilliseconds = stopWatch.ElapsedMilliseconds,
                    ToPath = strUnPath,
                    FinishLength = fileinfo.Length
                });

            }
            catch (Exception ex)
            {
                //失败回滚
                if (createdUnPath && Directory.Exists(strUnPath))
                    Directory.Delete(strUnPath, true);
                //解压失败后的事件
                ZipException?.Invoke(this, new ExceptionArgs
                {
                    Exception = ex,
                    Message = "解压失败",
                    TargetPath = strUnPath
                });
            }
            // The archive length is returned on success and on failure alike. On failure a
            // target folder created by this call has already been deleted recursively.
            return fileinfo.Length;
        }
        /// <summary>
        /// 解压指定目录
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="strUnPath"></param>
        /// <param name="sPassWord"></param>
        /// <param name="overWrite"></param>
        public Task<long> UnZipFileAsyn(string strFile, string strUnPath = "", string sPassWord = "", bool overWrite = true)
        {
            // The task is created cold and started just before returning, so the caller gets a
            // running task on the default scheduler.
            Task<long> t = new Task<long>(() =>
            {
                // Clearing the flag here makes a Stop meant for an earlier run no longer apply.
                IsStop = false;
                if (!File.Exists(strFile))
                {
                    ZipException?.Invoke(this, new ExceptionArgs
                    {
                        Exception = new Exception("未能找到压缩文件"),
                        Message = "解压失败",
                        TargetPath = strUnPath
                    });
                    return 0;
                }
                FileInfo fileinfo = new FileInfo(strFile);
                // The default folder name is the archive name minus its last extension: a.b.zip
                // gives a.b.
                if (string.IsNullOrEmpty(strUnPath)) strUnPath = System.IO.Path.Combine(fileinfo.DirectoryName, Path.GetFileNameWithoutExtension(fileinfo.Name)) ?? "";

                UnZipStart?.Invoke(this, new UnZipStartArgs
                {
                    TotalCount = fileinfo.Length,
                });
                // Only a folder made by this call is deleted on cancellation. The catch below
                // deletes nothing.
                bool createdUnPath = !Directory.Exists(strUnPath);
                try
                {
                    Stopwatch stopWatch = new Stopwatch();
                    //开始计时
                    stopWatch.Start();
                    //判断压缩目录是否存在
                    if (!Directory.Exists(strUnPath))
                    {
                        Directory.CreateDirectory(strUnPath);
                    }

                    // Here the archive is opened by path, and ZipFile owns the file handle until
                    // disposal.
                    using (ZipFile inStream = new ZipFile(strFile))
                    {
                        if (!string.IsNullOrEmpty(sPassWord))
                        {
                            inStream.Password = sPassWord;
                        }
                        foreach (ZipEntry entry in inStream)
                        {
                            // Stop is checked only between entries, so a file already being
                            // written is finished first.
                            if (IsStop)
                            {
                                break;
                            }
                            var name = Path.GetFileName(entry.Name);
                            if (string.IsNullOrEmpty(name)) continue;
                            var fullname = entry.Name;
                            if (!IsInsideFolder(strUnPath, Path.Combine(strUnPath, fullname)) ||
                                !IsInsideFolder(strUnPath, Path.Combine(strUnPath, fullname.Replace(name, ""))))
                            {
                                continue;
                            }
                            //解压文件
                            string newDirectory = Path.Combine(strUnPath, fullname.Replace(name, ""));
                            if (!Directory.Exists(newDirectory))
                            {
                                Directory.CreateDirectory(newDirectory);
                            }
                            if (!string.IsNullOrWhiteSpace(fullname))
                            {
                                string fileName = Path.Combine(strUnPath, fullname);
                                // An existing file is replaced only when overWrite is true;
                                // otherwise it is left as is and no event is raised.
                                if ((File.Exists(fileName) & overWrite) || !File.Exists(fileName))
                                {
                                    using (FileStream fs = File.Create(fileName))
                                    {
                                        //写文件
                                        byte[] buffer = new byte[entry.Size];
                                        StreamUtils.ReadFully(inStream.GetInputStream(entry), buffer);
                                        fs.Write(buffer, 0, buffer.Length);
                                    }
                                    //解压进行中
                                    UnZipProcess?.Invoke(this, new UnZipProcessArgs
                                    {
                                        FinishLength = entry.CompressedSize,
                                        FileName = name,
                                    });
                                }
                            }
                        }
                    }

                    //计时完成
                    stopWatch.Stop();
                    // On cancellation a target folder created by this call is deleted with
                    // everything in it, 0 is returned, and UnZipFinish is not raised.
                    if (IsStop)
                    {
                        if (createdUnPath && Directory.Exists(strUnPath)) Directory.Delete(strUnPath, true);
                        return 0;
                    }
                    //解压完成后的事件
                    UnZipFinish?.Invoke(this, new UnZipFinishArgs
                    {
                        ElapsedMilliseconds = stopWatch.ElapsedMilliseconds,
                        ToPath = strUnPath,
                        FinishLength = fileinfo.Length
                    });

                }
                catch (Exception ex)
                {
                    //解压失败后的事件
                    ZipException?.Invoke(this, new ExceptionArgs
                    {
                        Exception = ex,
                        Message = "解压失败",
                        TargetPath = strUnPath
                    });
                }
                // After an exception the archive length is still returned, the same value as on
                // success. Only cancellation returns 0.
                return fileinfo.Length;
            });
            t.Start();
            return t;
        }

        /// <summary>
        /// 流文件解压
        /// </summary>
        /// <param name="data"></param>
        /// <param name="strUnPath"></param>
        /// <param name="sPassWord"></param>
        /// <param name="overWrite"></param>
        /// <returns></returns>
        public Task<long> UnZipDataeAsyn(byte[] data, string strUnPath, string sPassWord = "", bool overWrite = true)
        {
            // The data is unpacked from memory, so no archive file is touched. The target path is
            // required, with no default.
            Task<long> t = new Task<long>(() =>
            {
                IsStop = false;
                try
                {
                    Stopwatch stopWatch = new Stopwatch();
                    //开始计时
                    stopWatch.Start();
                    //判断压缩目录是否存在
                    if (!Directory.Exists(strUnPath))
                    {
                        // Whether this folder existed before is not recorded, unlike the other two
                        // unpack methods.
                        Directory.CreateDirectory(strUnPath);
                    }
                    using (var data_steam = new MemoryStream(data))
                    {
                        using (ZipFile inStream = new ZipFile(data_steam))
                        {
                            // Raised only after the archive opens. TotalCount is the number of
                            // entries, directory entries included.
                            UnZipStart?.Invoke(this, new UnZipStartArgs
                            {
                                TotalCount = inStream.Count,
                            });
                            if (!string.IsNullOrEmpty(sPassWord))
                            {
                                inStream.Password = sPassWord;
                            }
                            foreach (ZipEntry entry in inStream)
                            {
                                // Checked before each entry, as in UnZipFileAsyn.
                                if (IsStop)
                                {
                                    break;
                                }
                                var name = Path.GetFileName(entry.Name);
                                if (string.IsNullOrEmpty(name)) continue;
                                var fullname = entry.Name;
                                if (!IsInsideFolder(strUnPath, Path.Combine(strUnPath, fullname)) ||
                                    !IsInsideFolder(strUnPath, Path.Combine(strUnPath, fullname.Replace(name, ""))))
                                {
                                    continue;
                                }
                                //解压文件
                                string newDirectory = Path.Combine(strUnPath, fullname.Replace(name, ""));
                                if (!Directory.Exists(newDirectory))
                                {
                                    Directory.CreateDirectory(newDirectory);
                                }
                                if (!string.IsNullOrWhiteSpace(fullname))
                                {
                                    string fileName = Path.Combine(strUnPath, fullname);
                                    if ((File.Exists(fileName) & overWrite) || !File.Exists(fileName))
                                    {
                                        using (FileStream fs = File.Create(fileName))
                                        {
                                            //写文件
                                            byte[] buffer = new byte[entry.Size];
                                            StreamUtils.ReadFully(inStream.GetInputStream(entry), buffer);
                                            fs.Write(buffer, 0, buffer.Length);
                                        }
                                        //解压进行中
                                        UnZipProcess?.Invoke(this, new UnZipProcessArgs
                                        {
                                            FinishLength = 1,
                                            FileName = name,
                                        });
                                    }
                                }
                            }
                        }
                    }
                    //计时完成
                    stopWatch.Stop();
                    if (IsStop)
                    {
                        // On stop, the target folder is deleted recursively whether or not this
                        // call created it. Then 0 is returned and UnZipFinish is skipped.
                        if (Directory.Exists(strUnPath)) Directory.Delete(strUnPath, true);
                        return 0;
                    }
                    //解压完成后的事件
                    UnZipFinish?.Invoke(this, new UnZipFinishArgs
                    {
                        ElapsedMilliseconds = stopWatch.ElapsedMilliseconds,
                        ToPath = strUnPath,
                        FinishLength = (long)data.Length
                    });
                }
                catch (Exception ex)
                {
                    //解压失败后的事件
                    ZipException?.Invoke(this, new ExceptionArgs
                    {
                        Exception = ex,
                        Message = "解压失败",
                        TargetPath = strUnPath
                    });
                }
                // Returns the byte length of the input both after success and after a reported
                // exception.
                return (long)data.Length;
            });
            t.Start();
            return t;
        }
        #endregion

        #region 公共参数以及方法
        /// <summary>
        /// 获取文件夹目录的文件个数
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public int GetFilesCount(string path)
        {
            // Counts every file in the tree, the same set the folder overload of ZipFile packs.
            return GetFilesCount(new DirectoryInfo(path));
        }
        /// <summary>
        ///  获取文件夹文件个数
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <returns></returns>
        private int GetFilesCount(DirectoryInfo dirInfo)
        {
            int count = 0;
            // Only files add to the count; folders, empty ones included, add nothing.
            count += dirInfo.GetFiles().Length;
            foreach (var item in dirInfo.GetDirectories())
            {
                // Subfolders are counted recursively, with no limit on depth.
                count += GetFilesCount(item);
            }
            return count;
        }
        /// <summary>
        /// 终止压缩解压
        /// </summary>
        public void Stop()
        {
            // Only the two Asyn unpack methods read this flag. Packing and UnZipFile run to the
            // end regardless.
            IsStop = true;
        }

        /// <summary>
        /// Both paths are made absolute and given a trailing separator before the prefix test. With
        /// base C:\out, the path C:\out2\x gives C:\out2\x\, which does not start with C:\out\, so
        /// it is rejected. The base folder itself counts as inside, and case is ignored.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            string sep = Path.DirectorySeparatorChar.ToString();
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(sep)) root += sep;
            string full = Path.GetFullPath(path);
            if (!full.EndsWith(sep)) full += sep;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// 读取插件信息
        /// </summary>
        /// <param name="strFile"></param>
        public List<Assembly> GetDllFileInfo(string strFile)
        {
            //打开压缩文件
            List<Assembly> assemblys = new List<Assembly>();
            // Exceptions from opening or reading the archive are thrown to the caller, since no
            // events are raised here.
            using (ZipFile inStream = new ZipFile(strFile)) //注意路径
            {
                foreach (ZipEntry entry in inStream)
                {
                    var name = Path.GetFileName(entry.Name);
                    // Any entry whose file name contains .dll anywhere is loaded.
                    if (name.Contains(".dll"))
                    {
                        //写文件
                        byte[] buffer = new byte[entry.Size];
                        StreamUtils.ReadFully(inStream.GetInputStream(entry), buffer);
                        // The assembly is loaded from bytes into the reflection-only context: its
                        // types can be inspected, but its code cannot run.
                        Assembly assembly = Assembly.ReflectionOnlyLoad(buffer);
                        assemblys.Add(assembly);

                    }
                }
            }
            return assemblys;
        }

        public List<string> GetFileInfo(string strFile, string fileName)
        {
            //打开压缩文件
            List<string> str = new List<string>();
            // As in GetDllFileInfo, failures are thrown to the caller rather than raised as
            // events.
            using (ZipFile inStream = new ZipFile(strFile)) //注意路径
            {
                foreach (ZipEntry entry in inStream)
                {
                    var name = Path.GetFileName(entry.Name);
                    // The match is exact and case-sensitive on the file name alone. Entries with
                    // that name in different folders each add one string, in archive order.
                    if (name.Equals(fileName))
                    {
                        //写文件
                        byte[] buffer = new byte[entry.Size];
                        StreamUtils.ReadFully(inStream.GetInputStream(entry), buffer);
                        using (MemoryStream tempStream = new MemoryStream(buffer))
                        {
                            // StreamReader detects a byte order mark and otherwise reads the bytes
                            // as UTF-8.
                            StreamReader reader = new StreamReader(tempStream);
                            string content = reader.ReadToEnd();
                            reader.Close();
                            str.Add(content);
                        }
                    }
                }
            }
            return str;
        }
        #endregion
    }

    /// <summary>
    /// 创建压缩开始参数对象
    /// </summary>
    public class ZipInitArgs : EventArgs
    {

    }
    /// <summary>
    /// 创建压缩进度参数对象
    /// </summary>
    public class ZipProcessArgs : EventArgs
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 完成的文件数
        /// </summary>
        public int FinishCount { get; set; }
        /// <summary>
        /// 压缩文件的详细信息
        /// </summary>
        public _FileInfo _ZipFileInfo { get; set; }
    }
    /// <summary>
    /// 创建压缩开始参数对象
    /// </summary>
    public class ZipStatrtArgs : EventArgs
    {
        /// <summary>
        /// 总共的文件数
        /// </summary>
        public int TotalCount { get; set; }
    }
}
