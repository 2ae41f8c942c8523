/*
 * Describes one source to pack: a disk file, a folder tree, a text string or an existing zip,
 * placed under WritePath in the new archive. GetZipEntries turns it into fully loaded _ZipEntry
 * objects, each with name, size, time, CRC and content set, for ZipHelper.ZipFile to write in
 * order. The result is built on the first call and cached. The Crc32 passed in is shared and reset
 * before each entry. For folders, IgnoreFilePath drops exact full paths and consumes each match.
 */
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 存储文件信息
    /// </summary>
    public class _FileInfo
    {
        /// <summary>
        /// The list given to the constructor is kept by reference. Matched paths are removed from
        /// it as they are used, so the caller's list shrinks and a second match for the same path
        /// is not ignored.
        /// </summary>
        public List<string> IgnoreFilePath;
        /// <summary>
        /// 是否保存文件夹目录，
        /// </summary>
        public bool IsHoldDirectory { get; set; } = true;
        /// <summary>
        /// 是否进行加密
        /// </summary>
        public bool IsEncry { get; set; } = false;
        /// <summary>
        /// 写入压缩包的相对路径
        /// </summary>
        public string WritePath { get; set; } = "";
        public _FileInfo(List<string> _ignoreFilePath = null)
        {
            IgnoreFilePath = _ignoreFilePath;
        }

        /// <summary>
        /// 文件类型 
        /// </summary>
        public FileType FileType { get; set; }
        /// <summary>
        /// 如果文件类型为字符串则写入字符串内容
        /// </summary>
        public string ContentString { get; set; }
        /// <summary>
        /// 文件的路径
        /// </summary>
        public string FullPath { get; set; }
        /// <summary>
        /// Null until the first GetZipEntries call, then fixed. Later changes to FullPath,
        /// WritePath or FileType have no effect.
        /// </summary>
        private List<_ZipEntry> ZipEntries { get; set; }
        public List<_ZipEntry> GetZipEntries(Crc32 crc)
        {
            if (ZipEntries == null)
            {
                ZipEntries = new List<_ZipEntry>();
                // A FileType with no case here leaves the list empty, so the source adds nothing
                // to the archive.
                switch (this.FileType)
                {
                    case FileType.Content:
                        {
                            _ZipEntry entry = ContentZipEntry(crc);
                            ZipEntries.Add(entry);
                        }
                        break;
                    case FileType.Dir:
                        {
                            var list = DirZipEntrys(crc);
                            ZipEntries.AddRange(list);
                        }
                        break;
                    case FileType.Zip:
                        {
                            var list = ZipEntrys(crc);
                            ZipEntries.AddRange(list);
                        }
                        break;
                    case FileType.File:
                        {
                            _ZipEntry entry = FileZipEntry(crc);
                            ZipEntries.Add(entry);
                        }
                        break;
                }
            }
            return ZipEntries;
        }
        /// <summary>
        /// 读取压缩文件中的条目
        /// </summary>
        /// <param name="crc"></param>
        private List<_ZipEntry> ZipEntrys(Crc32 crc)
        {
            //打开压缩文件
            List<_ZipEntry> res = new List<_ZipEntry>();
            // The existing archive is read sequentially and every entry is copied into memory.
            using (FileStream inStream = File.OpenRead(FullPath)) //注意路径
            {
                using (ZipInputStream zipInputStream = new ZipInputStream(inStream))
                {
                    ZipEntry theEntry;
                    while ((theEntry = zipInputStream.GetNextEntry()) != null)
                    {
                        // Each entry is placed under WritePath: with WritePath data, the inner
                        // entry a/b.txt becomes data/a/b.txt.
                        _ZipEntry entry = new _ZipEntry(Path.Combine(WritePath, theEntry.Name));
                        // Entries with an empty name are dropped.
                        if (!string.IsNullOrEmpty(theEntry.Name))
                        {
                            //写文件

                            byte[] buffer = new byte[zipInputStream.Length];
                            // The buffer is sized from the current entry's length, and the entry's
                            // data is taken with a single Read call.
                            zipInputStream.Read(buffer, 0, buffer.Length);
                            entry.DateTime = DateTime.Now;
                            entry.Size = buffer.Length;
                            // The CRC is computed from the decompressed bytes for the new
                            // archive's header.
                            crc.Reset();
                            crc.Update(buffer);
                            entry.Crc = crc.Value;
                            entry.ContentArry = buffer;
                            res.Add(entry);
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 保存文件夹目录的压缩文件
        /// </summary>
        /// <param name="crc"></param>
        private List<_ZipEntry> DirZipEntrys(Crc32 crc)
        {
            List<FileInfo> files = new List<FileInfo>();
            // All files in the tree are gathered first, files before subfolders at each level.
            GetPackageFile(FullPath, files);
            List<_ZipEntry> res = new List<_ZipEntry>();
            bool ignore = false;
            foreach (var item in files)
            {
                ignore = false;
                if (IgnoreFilePath != null && IgnoreFilePath.Count > 0)
                {
                    foreach (var IgnoreFile in IgnoreFilePath)
                    {
                        if (item.FullName.Equals(IgnoreFile))
                        {
                            // The break right after Remove ends the inner foreach before it moves
                            // on over the changed list.
                            IgnoreFilePath.Remove(IgnoreFile);
                            ignore = true;
                            break;
                        }
                    }
                    if (ignore) continue;
                }
                // DirectoryInfo gives the absolute form of FullPath, which both naming branches
                // below cut against.
                DirectoryInfo info = new DirectoryInfo(FullPath);
                _ZipEntry entry = null;
                if (IsHoldDirectory)
                {
                    // This keeps the source folder's own name as the first part. For FullPath
                    // C:\data\maps, the file C:\data\maps\a\b.kml becomes maps\a\b.kml under
                    // WritePath (the folder is cut at either separator); the other branch gives a\b.kml.
                    entry = new _ZipEntry(Path.Combine(WritePath, item.FullName.Substring(info.FullName.LastIndexOfAny(new[] { '\\', '/' }) + 1)));
                }
                else
                {
                    // With IsHoldDirectory false, names start below the folder; see
                    // GetRelativePath.
                    entry = new _ZipEntry(Path.Combine(WritePath, GetRelativePath(info.FullName, item.FullName)));
                }
                var fs = item.OpenRead();
                // Each file is read whole into memory with one Read call.
                byte[] content = new byte[fs.Length];
                fs.Read(content, 0, content.Length);

                entry.DateTime = DateTime.Now;
                entry.Size = fs.Length;
                fs.Close();

                crc.Reset();
                crc.Update(content);
                entry.Crc = crc.Value;
                entry.ContentArry = content;
                res.Add(entry);
            }
            return res;
        }
        /// <summary>
        /// 获取相对路径    
        /// </summary>
        /// <param name="basePath"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        private string GetRelativePath(string basePath, string targetPath)
        {
            // Parts split at either separator are compared exactly, with case, and the shared prefix is
            // cut off. Base C:\data\maps and target C:\data\maps\a\b.kml share 3+5+5 = 13
            // characters, leaving a\b.kml.
            string[] basePathArray = basePath.TrimEnd('\\', '/').Split('\\', '/');
            string[] targetPathArray = targetPath.TrimEnd('\\', '/').Split('\\', '/');


            int sharedLength = 0;
            for (int i = 0; i < Math.Min(basePathArray.Length, targetPathArray.Length); i++)
            {
                if (basePathArray[i] != targetPathArray[i])
                    break;
                // The + 1 counts the separator that followed each matching part in targetPath.
                sharedLength += basePathArray[i].Length + 1;
            }


            string relativePath = targetPath.Substring(sharedLength);
            // One leading separator is dropped if it remains, so the result never starts with one.
            if (relativePath.StartsWith("\\") || relativePath.StartsWith("/"))
                relativePath = relativePath.Substring(1);
            return relativePath;
        }
        /// <summary>
        /// 遍历当前文件夹下的所有文件
        /// </summary>
        /// <param name="fullPath"></param>
        /// <param name="fileInfos"></param>
        private void GetPackageFile(string fullPath, List<FileInfo> fileInfos)
        {
            DirectoryInfo baseDir = new DirectoryInfo(fullPath);
            // Files are added before recursing, so each folder's own files come before those of
            // its subfolders.
            foreach (var file in baseDir.GetFiles())
            {
                fileInfos.Add(file);
            }
            foreach (var dir in baseDir.GetDirectories())
            {
                GetPackageFile(dir.FullName, fileInfos);
            }
        }
        /// <summary>
        /// 生成文本文件_ZipEntry
        /// </summary>
        /// <param name="crc"></param>
        /// <returns></returns>
        private _ZipEntry ContentZipEntry(Crc32 crc)
        {
            // The text becomes UTF-8 bytes without a byte order mark; a null ContentString throws.
            byte[] buffer = Encoding.UTF8.GetBytes(ContentString.ToArray());
            // The entry is named WritePath itself, so WritePath must hold the full path and file
            // name inside the archive.
            _ZipEntry entry = new _ZipEntry(WritePath);
            {
                entry.DateTime = DateTime.Now;
                entry.Size = buffer.Length;
                crc.Reset();
                crc.Update(buffer);
                entry.Crc = crc.Value;
                entry.ContentArry = buffer;
            }
            return entry;
        }
        /// <summary>
        /// 生成文件_ZipEntry
        /// </summary>
        /// <param name="crc"></param>
        /// <returns></returns>
        private _ZipEntry FileZipEntry(Crc32 crc)
        {
            // Like ContentZipEntry, the entry's name is WritePath; ZipPhotoFilesAndLayer passes
            // files/ plus the photo's file name.
            FileStream fs = File.OpenRead(FullPath);

            // The whole file is held in ContentArry until the archive is written.
            byte[] content = new byte[fs.Length];
            fs.Read(content, 0, content.Length);
            _ZipEntry entry = new _ZipEntry(WritePath);
            {
                entry.DateTime = DateTime.Now;
                entry.Size = fs.Length;
                fs.Close();

                crc.Reset();
                crc.Update(content);
                entry.Crc = crc.Value;
                entry.ContentArry = content;
            }
            return entry;
        }
    }

}
