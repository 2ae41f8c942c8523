/*
 * Provides the shared base for archive steps that first check files and then copy them to a target
 * folder, along with the result and progress types those steps report. Subclasses implement
 * CheckFile to build a list of CheckFileResult entries and DoArchive to do the copying. They
 * report progress by raising DoArchiveStart, DoArchiveChanged and DoArchiveEnd through the On*
 * helpers, using ArchiveArgs that carry the step name, the position and optional per-layer
 * DataArchiveArgs. The protected isStop flag, set by Stop, is the signal subclasses poll to end
 * work early, and DoArchiving marks a run in progress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.ProjectArchive.Classes
{
    public abstract class BaseArchive
    {
        /// <summary>
        /// No shown class sets this back to false, so once stopped an instance stays stopped for
        /// later DoArchive calls.
        /// </summary>
        protected bool isStop = false;

        /// <summary>
        /// Looked up through the main form on every access, so it always reflects the form current
        /// at that moment rather than a value captured earlier.
        /// </summary>
        public SceneControl Globe
        {
            get
            {
                return GarneVex.Instance.MainForm.GlobeControl;
            }
        }

        public IFormMain Main
        {
            get
            {
                return GarneVex.Instance.MainForm;
            }
        }


        /// <summary>
        /// Subclasses read RealWorkPath and GlobeLayersConfig from this workspace manager.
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

        /// <summary>
        /// With no subscribers the null-conditional invoke skips the call, so the On* helpers can
        /// be called unconditionally.
        /// </summary>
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
        /// LayerArchive and ProjectResourceArchive set this true while copying and back to false
        /// before returning; Stop reads it to decide whether work is running.
        /// </summary>
        public bool DoArchiving { get; set; } = false;


        /// <summary>
        /// 检查要打包的文件
        /// </summary>
        /// <param name="globeLayers"></param>
        /// <returns></returns>
        public abstract List<CheckFileResult> CheckFile(List<GlobeLayer> globeLayers);


        /// <summary>
        /// 归档
        /// </summary>
        /// <param name="layersConfig"></param>
        /// <param name="globeLayers"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        public abstract bool DoArchive(GlobeLayers layersConfig, List<GlobeLayer> globeLayers, string targetPath);

        /// <summary>
        /// Raises isStop so a running subclass can end at its next check; overrides may also pass
        /// the signal on to the piece of work in progress.
        /// </summary>
        public virtual void Stop()
        {
            this.isStop = true;
            if (this.DoArchiving)
            {
                while (!this.DoArchiving)
                {
                    Thread.Sleep(2000);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// One entry of a pre-archive check: a path, whether it exists and its size in bytes, as filled
    /// in by the CheckFile implementations.
    /// </summary>
    public class CheckFileResult
    {
        public bool IsExist { get; set; }

        public long FileSize { get; set; }

        /// <summary>
        /// Only the name part of FilePath, e.g. C:\data\a.tif gives a.tif.
        /// </summary>
        public string FileName
        {
            get
            {
                return System.IO.Path.GetFileName(this.FilePath);
            }
        }

        public string FilePath { get; set; }

        public bool ChecknavLayerExist()
        {
            return this.IsExist;
        }

        public bool CheckNavocc()
        {
            return this.IsFileInUse(this.FilePath);
        }

        /// <summary>
        /// Opens the file for reading while letting others only read; if another process holds it
        /// for writing, the open throws IOException and the file counts as in use. A missing file
        /// throws FileNotFoundException, which derives from IOException, so it also returns true.
        /// </summary>
        private bool IsFileInUse(string filePath)
        {
            try
            {
                using (FileStream stream = System.IO.File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    stream.Close();
                    return false; // 文件未被打开
                }
            }
            catch (IOException)
            {
                // 文件已被打开
                return true;
            }
        }

        public bool CheckNavread()
        {
            return true;
        }

    }

    /// <summary>
    /// Progress payload for the archive events: Current out of Total steps for the step named
    /// ArchiveName, with DataArchive set when the progress comes from one layer's data copy.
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

    /// <summary>
    /// Per-layer progress forwarded from a data handler: files copied so far out of the total for
    /// LayerName, plus any text in ErrorMesssage.
    /// </summary>
    public class DataArchiveArgs : EventArgs
    {
        /// <summary>
        /// 当前打包文件数量
        /// </summary>
        public long CurrentCount { get; set; }

        /// <summary>
        /// 打包文件总数量
        /// </summary>
        public long TotalFiles { get; set; }

        /// <summary>
        /// 图层名称
        /// </summary>
        public string LayerName { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMesssage { get; set; }
    }
}
