/*
 * Adds a TIFF layer's sidecar files to its archive. When the layer at FilePath is loaded in the
 * globe control, InitDataFiles looks for files with the same name and the extensions .prj and
 * .tfw, and adds each one that exists to DataFiles. For map.tif that means map.prj and map.tfw. A
 * layer that is not loaded archives only the TIFF.
 */
using System.IO;

using DalnoLin.Scene;

using GarneVex.Core;


namespace GarneVex.ProjectArchive.Classes.DataArchive.LayerArchive
{
    public class TifArchive : BaseDataArchive
    {
        public TifArchive(string filePath) : base(filePath)
        {
        }
        public override void InitDataFiles()
        {
            if (!string.IsNullOrEmpty(FilePath))
            {
                Layer layer = VelviVio.Instance.MainForm.GlobeControl.GetLayerByPath(FilePath);
                if (layer != null)
                {
                    //prj文件
                    string prjPath = Path.ChangeExtension(FilePath, ".prj");
                    string tfwPath = Path.ChangeExtension(FilePath, ".tfw");

                    if (File.Exists(prjPath))
                    {
                        DataFiles.Add(prjPath);
                    }
                    if (File.Exists(tfwPath))
                    {
                        DataFiles.Add(tfwPath);
                    }
                }

            }
        }
    }
}
