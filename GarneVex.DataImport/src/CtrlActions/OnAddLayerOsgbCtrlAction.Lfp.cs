using System.IO;
using GarneVex.Core;
using DalnoLin.Utility;
using GarneVex.Core.Scene.TxLayer;
using ITxNode = GarneVex.Core.Interface.Control.TreeView.ITxNode;
using Path = System.IO.Path;

namespace GarneVex.DataImport.CtrlActions
{
    // The other half of OnAddLayerOsgbCtrlAction (missing from the tree): the handler that the
    // constructor registers for .lfp index files.
    partial class OnAddLayerOsgbCtrlAction
    {
        /// <summary>
        /// Loads an oblique-model index (.lfp): its 3D-tiles configuration is written beside it
        /// (D:\p\a.lfp gives D:\p\a.json) unless one is there already, then that file is added
        /// under parentNode, located, fused with the terrain and drawn over the other layers.
        /// Nothing is added when no configuration could be written.
        /// </summary>
        public void LfpExcute(string filePath, ITxNode parentNode)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return;
            }
            string jsonPath = Path.ChangeExtension(filePath, ".json");
            if (!File.Exists(jsonPath))
            {
                Toolkit.GeneratePhotogrammetryConfigFile(filePath, jsonPath);
            }
            if (!File.Exists(jsonPath))
            {
                VelviVio.Instance.LogManager.Logger.Error("倾斜模型配置生成失败：" + filePath);
                return;
            }
            ITxNode node = Globe.AddData(jsonPath, parentNode);
            if (node == null)
            {
                return;
            }
            node.Location();
            if (node is TxTxe3DTilesLayer tilesLayer)
            {
                tilesLayer.Fuse = true;
                tilesLayer.SetOverrideLayer();
            }
        }
    }
}
