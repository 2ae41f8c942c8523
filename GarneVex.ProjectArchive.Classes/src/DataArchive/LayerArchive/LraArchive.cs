/*
 * Adds an imagery layer's legend image to the files archived with it. During base construction,
 * InitDataFiles looks up the loaded layer for FilePath in the globe control. When that layer's
 * node has a legend image name, the name is joined to the data file's folder and added to
 * DataFiles. If the layer is not loaded or has no node or no legend name, only the data file is
 * archived.
 */
using System.IO;

using DalnoLin.Scene;

using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.ProjectArchive.Classes.DataArchive.LayerArchive
{
    public class LraArchive : BaseDataArchive
    {
        public LraArchive(string filePath) : base(filePath)
        {

        }

        public override void InitDataFiles()
        {
            if (!string.IsNullOrEmpty(FilePath))
            {
                Layer layer = VelviVio.Instance.MainForm.GlobeControl.GetLayerByPath(FilePath);
                if (layer != null)
                {
                    var txNode = layer.GetNode();
                    if (txNode != null)
                    {
                        TxImageryLayer imageryLayer = txNode as TxImageryLayer;
                        //图例文件
                        if (!string.IsNullOrEmpty(imageryLayer.LegendImageName))
                        {
                            string legendPath = Path.Combine(Path.GetDirectoryName(FilePath), imageryLayer.LegendImageName);
                            DataFiles.Add(legendPath);
                        }
                    }

                }
            }
        }
    }
}
