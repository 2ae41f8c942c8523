using System;
using System.Collections.Generic;
using System.IO;
using GarneVex.Core;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.ProjectArchive.Classes.DataArchive;

namespace GarneVex.ProjectArchive.Classes
{
    /// <summary>
    /// One packing step of a project archive (layers, project resources, PPT). Each step copies into
    /// ArchiveDir. CheckFile runs before DoArchive, because subclasses gather there the files whose
    /// count DoArchive reports progress against. Stop sets isStop, which subclasses read between files.
    /// </summary>
    public abstract class BaseArchive
    {
        protected bool isStop = false;

        protected BaseArchive(string archiveDir)
        {
            ArchiveDir = archiveDir;
        }

        /// <summary>
        /// 归档目录
        /// </summary>
        public string ArchiveDir { get; private set; }

        /// <summary>
        /// Read from the application's main form on every access, so the form must already exist.
        /// </summary>
        public IFormMain Main
        {
            get
            {
                return VelviVio.Instance.MainForm;
            }
        }

        /// <summary>
        /// The open work space; its WorkPath is the project file being archived.
        /// </summary>
        public IWorkSpace WorkSpace
        {
            get
            {
                return Main.WorkSpaceMgr;
            }
        }

        public event EventHandler<ArchiveArgs> DoArchiveStart;
        public event EventHandler<ArchiveArgs> DoArchiveChanged;
        public event EventHandler DoArchiveEnd;

        public void OnDoArchiveStart(ArchiveArgs archiveStartArgs)
        {
            this.DoArchiveStart?.Invoke(this, archiveStartArgs);
        }

        public void OnDoArchiveChanged(ArchiveArgs archiveChangedArgs)
        {
            this.DoArchiveChanged?.Invoke(this, archiveChangedArgs);
        }

        public void OnDoArchiveEnd()
        {
            this.DoArchiveEnd?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// True only while a subclass's DoArchive is copying.
        /// </summary>
        public bool DoArchiving { get; set; } = false;

        /// <summary>
        /// 检查要打包的文件
        /// </summary>
        public abstract List<CheckFileResult> CheckFile();

        /// <summary>
        /// 归档
        /// </summary>
        public abstract bool DoArchive();

        /// <summary>
        /// 终止归档: a running copy finishes the file it is on and stops before the next.
        /// </summary>
        public virtual void Stop()
        {
            this.isStop = true;
        }
    }

    /// <summary>
    /// One entry per file checked. When IsExist is false, FileSize stays 0.
    /// </summary>
    public class CheckFileResult
    {
        public bool IsExist { get; set; }

        public long FileSize { get; set; }

        /// <summary>
        /// Derived from FilePath, e.g. "C:\a\b.tif" gives "b.tif".
        /// </summary>
        public string FileName
        {
            get
            {
                return Path.GetFileName(this.FilePath);
            }
        }

        public string FilePath { get; set; }
    }

    /// <summary>
    /// Current and Total count steps or files within one packing step. DataArchive is null unless
    /// the event comes from a single layer's data.
    /// </summary>
    public class ArchiveArgs : EventArgs
    {
        /// <summary>
        /// 总个数
        /// </summary>
        public long Total { get; set; }

        /// <summary>
        /// 当前序号
        /// </summary>
        public long Current { get; set; }

        /// <summary>
        /// 当前打包的环节
        /// </summary>
        public string ArchiveName { get; set; }

        /// <summary>
        /// 数据归档参数
        /// </summary>
        public DataArchiveArgs DataArchive { get; set; }
    }
}
