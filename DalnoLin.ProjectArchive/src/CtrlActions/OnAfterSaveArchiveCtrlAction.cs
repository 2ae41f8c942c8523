/*
 * Handles the after-save hook. When the payload is a string, it is treated as a file path, and
 * KmlArchiveAfterSave runs over that file's directory. Any other payload is ignored and null is
 * returned. Run does nothing.
 */
using System.IO;
using DalnoLin.Core;
using DalnoLin.ProjectArchive.Classes.DataArchive;

namespace DalnoLin.ProjectArchive.CtrlActions
{
    /// <summary>
    /// 数据归类保存后处理事件
    /// </summary>
    internal class OnAfterSaveArchiveCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 执行保存后处理归档
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override object RunAction(object obj)
        {
            if (obj != null && obj is string)
            {
                #region
                string filePath = obj as string;
                string folderPath = Path.GetDirectoryName(filePath);
                // isStop is passed by value as false, so this caller never asks the archive to
                // stop.
                bool isStop = false;
                KmlArchiveAfterSave kmlArchiveAfterSave = new KmlArchiveAfterSave(filePath);
                kmlArchiveAfterSave.DoArchiveAfterSave(folderPath, isStop);

                #endregion
            }
            return null;
        }

        public override void Run(params object[] data)
        {
        }
    }
}
