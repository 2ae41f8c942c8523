/*
 * Control action that takes a temporary KML file path and archives that file's resources into the
 * file's own folder, overwriting what is there. It then cleans the sibling folder named after the
 * file with a _Resc suffix. Input that is not a string is ignored; RunAction always returns null
 * and Run does nothing.
 */
using System.IO;
using DalnoLin.Core;
using DalnoLin.ProjectArchive.Classes.DataArchive;

namespace DalnoLin.ProjectArchive.CtrlActions
{
    /// <summary>
    /// 拷贝文件到工程包
    /// </summary>
    class OnTempKMLArchiveCtrlAction : _CtrlAction
    {
        public override object RunAction(object obj)
        {
            if (obj != null && obj is string)
            {
                //拷贝文件到工程目录
                var tempPath = obj as string;
                var projectDir = Path.GetDirectoryName(tempPath);

                var isOverWrite = true;
                KmlArchiveAfterSave kmlArchiveAfterSave = new KmlArchiveAfterSave(tempPath);
                kmlArchiveAfterSave.DoArchiveAfterSave(projectDir, isOverWrite);
                // For example, C:\tmp\track.kml gives C:\tmp\track_Resc.
                string cleanpath= Path.Combine(projectDir, Path.GetFileNameWithoutExtension(tempPath) + "_Resc");
                kmlArchiveAfterSave.CleanExtraFiles(cleanpath);


            }

            return null;
        }

        public override void Run(params object[] data)
        {
        }
    }
}
