/*
 * Creates a new empty feature layer file and adds it to the layer tree. Run picks the target node
 * (the passed node, else the focused one) and derives a folder from the workspace path. It picks a
 * file name not already taken there, writes an empty FeatureLayer to that file, and loads it back
 * through Globe.AddData. The loaded layer then becomes the focused node and the destination layer,
 * and rename is started on it.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 创建图层
    /// </summary>
    [ActionAttr("创建图层", "创建KML.KMZ,SHP,LGD图层")]
    public class OnCreateLayerCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Nothing happens when neither data nor the tree gives a node.
        /// </summary>
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITxNode;
            }
            if (node == null) node = TreeView.FocuseNode;
            if (node != null)
            {

                string fileName = "新建图层.tpkg";

                string workPath = Main.WorkSpaceMgr.WorkPath;
                // The folder sits beside the workspace file and is named after it without its
                // extension, so "dir/proj.ext" gives "dir/proj". The folder is created if it is
                // missing.
                string filePath = Path.Combine(Path.GetDirectoryName(workPath), Path.GetFileNameWithoutExtension(workPath));
                if (Directory.Exists(filePath))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(filePath);
                    List<string> fileNames = dirInfo.GetFiles("*.tpkg")?.Select(o => o.Name).ToList();
                    if (fileNames != null && fileNames.Count > 0)
                    {
                        // Only called when the folder already holds .tpkg files. A new folder
                        // keeps the default name.
                        fileName = GetFileName(1, fileName, fileNames);
                    }


                }
                else
                {
                    Directory.CreateDirectory(filePath);
                }
                fileName = Path.Combine(filePath, fileName);

                // The layer is created only when this call with 1 returns true. Otherwise Run does
                // nothing more.
                var isDestLayer = TreeView.IsBeyondMaxLayerCount(1);
                if (isDestLayer)
                {
                    // The empty layer is saved to disk and released first, so the file exists when
                    // Globe.AddData loads it.
                    FeatureLayer layer = new FeatureLayer(fileName);
                    layer.Save();
                    layer.Dispose();


                    // Loaded as a built-in feature layer under the chosen node. If the result is
                    // not a TxFeatureLayer, the focus, destination and rename steps are skipped.
                    var featureLayer = Globe.AddData<TxBuiltInFeatureLayer>(fileName, node) as TxFeatureLayer;
                    if (featureLayer != null)
                    {
                        TreeView.FocuseNode = featureLayer;
                        TreeView.DestLayerNode = featureLayer;
                        featureLayer.Rename();
                    }
                }
            }
        }

        /// <summary>
        /// Tries the numbered names from index upward until one is not in the list. If the default
        /// name and the name numbered 1 both exist, the first call switches to 1 and recurses with
        /// 2. The second call switches to 2 and recurses with 3. The third call finds the name
        /// numbered 2 free and returns it.
        /// </summary>
        private string GetFileName(int index, string fileName, List<string> kmlFiles)
        {
            if (kmlFiles.Contains(fileName))
            {
                fileName = string.Format("新建图层{0}.tpkg", index);
                index++;
                return GetFileName(index, fileName, kmlFiles);
            }
            else
                return fileName;
        }

    }
}
